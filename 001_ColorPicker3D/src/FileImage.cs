using Microsoft.Win32;

namespace FileHelper
{
    /// <summary>
    /// Asks the user for an image file, for the material textures.
    /// </summary>
    public class FileImage
    {
        /// <summary>
        /// Shows the open-file dialog for an image and returns its full path, or "" when the
        /// dialog is cancelled.
        /// </summary>
        public static string GetOpenPath()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Image files|*.bmp;*.gif;*.jpg;*.jpeg;*.png;*.tif;*.tiff|All files|*.*";
            if (openFileDialog.ShowDialog() == true)
            {
                return openFileDialog.FileName;
            }

            return "";
        }
    }
}
