/*
 * Shows each material as a small 3D sphere preview labelled with its name, arranged in a panel,
 * and raises MaterialSelected with that material's list index when its preview is clicked.
 */
using Wpf3D;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using System;
using WpfPrimitives;
using System.Windows.Input;
using WpfWorld;

namespace ColorPicker3D
{
    /// <summary>
    /// Interaction logic for ViewMaterialsControl.xaml
    /// </summary>
    public partial class ViewMaterialsControl : UserControl
    {
        public event Action<int> MaterialSelected;
        public ViewMaterialsControl()
        {
            InitializeComponent();
        }

        public List<MaterialInstantiable> material3s = new List<MaterialInstantiable>();
        public void SetImages()
        {
            stackPanel1.Children.Clear();
            // Previews are rebuilt from scratch on each call. Tag holds the list index so the
            // click handler can report which material was chosen, which stays correct only while
            // the list keeps the order it had here.
            for (int i = 0; i < material3s.Count; i++)
            {
                Wpf3DControl wpf3DControl = new Wpf3DControl();
                wpf3DControl.cameraKeyed.currentCameraMode = Wpf3D.CameraKeyed.CameraMode.rotateModel;
                wpf3DControl.skipRendering = true;
                // Each preview is square and 20 smaller than the control's height, so a height of
                // 120 gives 100 by 100.
                wpf3DControl.Width = this.ActualHeight - 20;
                wpf3DControl.Height = this.ActualHeight - 20;
                wpf3DControl.Tag = i;
                wpf3DControl.MouseDown += Wpf3Dcontrol_MouseDown;

                Model3D sphere = BuildSphere(material3s[i]);
                wpf3DControl.ResetModel(sphere);

                Grid grid = new Grid();
                Label label = new Label();
                label.Content = material3s[i].name;
                // The label shares the grid cell with the preview and sits over its top edge, 30
                // high.
                label.Height = 30;
                label.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                grid.Children.Add(wpf3DControl);
                grid.Children.Add(label);

                stackPanel1.Children.Add(grid);
            }
        }

        private void Wpf3Dcontrol_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Reads back the list index stored in Tag; with no subscriber the click does nothing.
            int index = (int)((Wpf3DControl)sender).Tag;
            if (MaterialSelected != null) 
            { 
                MaterialSelected(index);
            }
        }

        public GeometryModel3D BuildSphere(MaterialInstantiable material3)
        {
            // BuildMaterialGroup is called before materialGroup is read, so the sphere gets the
            // group built from the material as it is at this moment.
            material3.BuildMaterialGroup();
            MaterialGroup materialGroup = material3.materialGroup;

            SphereDefinition sphereDefinition = new SphereDefinition(5);
            MeshGeometry3D mesh = PrimitiveHelper.Build(sphereDefinition);
            return MaterialHelper.CreateBackMaterialedModel(mesh, materialGroup);
        }
    }
}
