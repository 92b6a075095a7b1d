/*
 * Window that hosts an EditMaterialsControl and exposes it through a read-only property, so
 * callers can give it a material list.
 */
using System.Windows;
using System.Windows.Controls;

namespace ColorPicker3D
{
    /// <summary>
    /// Interaction logic for EditMaterialsWindow.xaml
    /// </summary>
    public partial class EditMaterialsWindow : Window
    {
        public EditMaterialsWindow()
        {
            InitializeComponent();
        }

        public EditMaterialsControl EditMaterialsControl1
        {
            get
            {
                return materialsControl1;
            }
        }
    }
}
