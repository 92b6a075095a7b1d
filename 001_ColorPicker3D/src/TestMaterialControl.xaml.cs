/*
 * Test window that owns one material list and opens an editor and a viewer over it. Both windows
 * receive the same List instance, so materials added, renamed or deleted in the editor appear when
 * the viewer is opened next. A click in the viewer reports the chosen index in a message box.
 */
using System.Collections.Generic;
using System.Windows;
using WpfWorld;

namespace ColorPicker3D
{
    /// <summary>
    /// Interaction logic for TestMaterialControl.xaml
    /// </summary>
    public partial class TestMaterialControl : Window
    {
        public List<MaterialInstantiable> materials = new List<MaterialInstantiable>();
        public TestMaterialControl()
        {
            InitializeComponent();
        }

        EditMaterialsWindow editMaterialsWindow;
        ViewMaterialsWindow viewMaterialsWindow;
        private void btnEdit_Click(object sender, RoutedEventArgs e)
        {
            editMaterialsWindow = new EditMaterialsWindow();
            // Each click makes a new editor; the list is assigned before ResetComboBox so that the
            // combo shows these names.
            editMaterialsWindow.materialsControl1.material3s = materials;
            editMaterialsWindow.materialsControl1.ResetComboBox();

            editMaterialsWindow.Show();
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            viewMaterialsWindow = new ViewMaterialsWindow();
            // The window is shown before SetImages, which sizes each preview from the control's
            // ActualHeight, a value WPF keeps at 0 until the control has been laid out.
            viewMaterialsWindow.Show();
            viewMaterialsWindow.viewMaterialsControl1.material3s = materials;
            viewMaterialsWindow.viewMaterialsControl1.SetImages();

            viewMaterialsWindow.viewMaterialsControl1.MaterialSelected += ViewMaterialsControl1_MaterialSelected;
        }

        private void ViewMaterialsControl1_MaterialSelected(int obj)
        {
            MessageBox.Show(obj.ToString());
        }
    }
}
