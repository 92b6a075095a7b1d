/*
 * A combo box that lets the user switch a CameraKeyed between orbit and free modes, resetting the
 * camera on each change.
 */
using System.Windows;
using System.Windows.Controls;

namespace Wpf3D
{
    /// <summary>
    /// Interaction logic for WpfCameraControl.xaml
    /// </summary>
    public partial class WpfCameraControl : UserControl
    {
        public CameraKeyed camera;

        public WpfCameraControl()
        {
            InitializeComponent();
            comboBox1.SelectionChanged += new SelectionChangedEventHandler(comboBox1_SelectionChanged);
            comboBox1.Items.Add("Orbit");
            comboBox1.Items.Add("Free");
            // Disabling the box around the initial selection makes the handler skip it, so no
            // camera is needed while constructing.
            comboBox1.IsEnabled = false;
            comboBox1.SelectedIndex = 2;
            comboBox1.IsEnabled = true;
        }

        void comboBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboBox1.IsEnabled)
            {
                // The owner must assign camera before the user changes the selection. Any other
                // item still resets the camera but keeps its mode.
                camera.ResetCamera();
                if ((string)comboBox1.SelectedItem == "Orbit")
                {
                    camera.currentCameraMode = CameraKeyed.CameraMode.orbit;
                }
                else if ((string)comboBox1.SelectedItem == "Free")
                {
                    camera.currentCameraMode = CameraKeyed.CameraMode.free;
                }
            }
        }
    }
}
