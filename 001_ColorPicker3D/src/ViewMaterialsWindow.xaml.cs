/*
 * Window that hosts a ViewMaterialsControl and exposes it through a read-only property, so callers
 * can fill it and subscribe to its events.
 */
using System.Windows;
using System.Windows.Controls;

namespace ColorPicker3D
{
    /// <summary>
    /// Interaction logic for ViewMaterialsWindow.xaml
    /// </summary>
    public partial class ViewMaterialsWindow : Window
    {
        public ViewMaterialsWindow()
        {
            InitializeComponent();
        }

        public ViewMaterialsControl ViewMaterialsControl1
        {
            get
            {
                return viewMaterialsControl1;
            }
        }
    }
}
