/*
 * Shows a cube-shaped grid of small coloured cubes in a 3D view and reports the colour under the
 * mouse. ColorPickerCore places the cubes and takes each cube's colour from a matching grid over 0
 * to 1. On every mouse move it hit-tests the viewport at the stored mouse position and raises
 * ColorChanged with the colour of the cube that was hit. MainWindow wires these together: hovering
 * paints a swatch and remembers the colour, and a double click writes that colour as text into the
 * status label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using Tensors;
using WpfPrimitives;
using WpfWorld;

namespace ColorPicker3D
{
    public class ColorPickerCore
    {
        #region Fields
        /// <summary>
        /// Edge length of each cube, kept small next to the -1 to 1 span of the cube centres so
        /// that neighbouring cubes stay apart.
        /// </summary>
        public double cubeSize = .075;
        public int cubesPerSide = 8;

        public Color selectedWpfColor = Colors.CornflowerBlue;
        public Color scrolledWpfColor = Colors.CornflowerBlue;
        public string tenSpaces = "          ";
        public string cameraKeys = "Camera Keys=A,W,S,D,I,K          Double Click To Select";
        #endregion

        #region Public Properties
        public Box box;
        public Voxels<Vector3D> voxelCenters;
        public Voxels<Vector3D> voxelColors;
        public Model3DGroup cubes = new Model3DGroup();
        public Sphere sphere;

        public Vector3D selectedVectorColor;
        public Vector3D scrolledVectorColor;
        #endregion

        #region Public Events
        public event Action UpdateEvent;
        public event ColorChangedDelegate ColorChanged;
        #endregion

        #region Public Methods
        public void Initialize()
        {
            // Positions and colours come from grids built with the same count argument, so
            // component i of voxelCenters and component i of voxelColors describe the same cube;
            // centres use the range -1 to 1 and colour channels 0 to 1.
            Interpolator inter1 = new Interpolator(-1, 1, cubesPerSide - 1);
            Voxels<double[]> voxels = Voxels.InterpolateVoxels(inter1, inter1, inter1);
            voxelCenters = Voxels.Map(voxels, DoublesToVector3);

            Interpolator inter2 = new Interpolator(0, 1, cubesPerSide - 1);
            Voxels<double[]> voxels2 = Voxels.InterpolateVoxels(inter2, inter2, inter2);
            voxelColors = Voxels.Map(voxels2, DoublesToVector3);

            // m is half the cube's diagonal: with cubeSize .075, s = .0375 and m = .0375 × √3 ≈
            // .065, so the sphere definition gets about .13.
            double s = cubeSize / 2;
            Vector3D v = new Vector3D(s, s, s);
            double m = v.Length;

            SphereDefinition sphereDefinition = new SphereDefinition(m * 2);
            sphere = new Sphere(sphereDefinition);

            PrimitiveDefinition cubeDefinition = new BoxDefinition(cubeSize);            
            // Cubes are added in component order, so a cube's index in cubes.Children equals its
            // voxel index. Update relies on this to find the cube's colour, so nothing else should
            // be added to this group or reordered in it.
            for (int i = 0; i < voxelCenters.tensor.TotalComponents; i++)
            {
                TranslateTransform3D translate = new TranslateTransform3D(voxelCenters.Components[i]);
                Vector3D voxelColor = voxelColors.Components[i];
                Color wpfColor = VectorToWpfColor(voxelColor);
                MeshGeometry3D box = PrimitiveHelper.Build(cubeDefinition);
                Model3D model3D = MaterialHelper.CreateBackMaterialedModel(box, wpfColor);
                model3D.Transform = translate;
                cubes.Children.Add(model3D);
            }
        }

        /// <summary>
        /// Channels are expected in 0 to 1. Convert.ToByte rounds the scaled value, so 0.5 gives
        /// 127.5 and then 128, and a product outside 0 to 255 throws OverflowException.
        /// </summary>
        public static Color VectorToWpfColor(Vector3D inColor)
        {
            Color wpfColor = Color.FromRgb(Convert.ToByte(inColor.X * 255), Convert.ToByte(inColor.Y * 255), Convert.ToByte(inColor.Z * 255));
            return wpfColor;
        }

        public Vector3D DoublesToVector3(double[] inDoubles)
        {
            return new Vector3D((float)(inDoubles[0]), (float)(inDoubles[1]), (float)(inDoubles[2]));
        }

        /// <summary>
        /// Uses the position stored by MouseMove, so MouseMove must run first for the result to
        /// follow the cursor. Returns without raising anything when nothing is hit or when the hit
        /// model is not one of the cubes; otherwise it maps the cube's index to its voxel colour.
        /// </summary>
        public void Update(Viewport3D viewport3D)
        {
            RayMeshGeometry3DHitTestResult rayMeshGeometry3DHitTestResult = VisualTreeHelper.HitTest(viewport3D, mousePosition) as RayMeshGeometry3DHitTestResult;
            if (rayMeshGeometry3DHitTestResult == null)
            {
                return;
            }

            int modelHitIndex = cubes.Children.IndexOf(rayMeshGeometry3DHitTestResult.ModelHit);
            if (modelHitIndex < 0)
            {
                return;
            }

            Vector3D voxelColor = voxelColors.Components[modelHitIndex];
            Color wpfColor = VectorToWpfColor(voxelColor);
            ColorChanged(wpfColor);
        }

        /// <summary>
        /// Last cursor position relative to the viewport, written by MouseMove and read by Update.
        /// </summary>
        Point mousePosition = new Point();
        public void MouseMove(System.Windows.Input.MouseEventArgs e, Viewport3D viewPort)
        {
            mousePosition = e.GetPosition(viewPort);
        }

        /// <summary>
        /// Builds the status text from the camera help, WPF's own colour string, decimal R,G,B,A
        /// and a six-digit hex RGB without alpha.
        /// </summary>
        public string ColorToString(Color inColor)
        {
            string colorString = inColor.R.ToString() + "," + inColor.G.ToString() + "," + inColor.B.ToString() + "," + inColor.A.ToString(); // "255,0,0,128"

            string hexValueR = inColor.R.ToString("X");
            string hexValueG = inColor.G.ToString("X");
            string hexValueB = inColor.B.ToString("X");

            if (hexValueR == "")
            {
                hexValueR = "00";
            }

            if (hexValueG == "")
            {
                hexValueG = "00";
            }

            if (hexValueB == "")
            {
                hexValueB = "00";
            }

            // Each hex byte is padded to two digits, so R = 10 gives "A" and then "0A", and the
            // colour (10, 255, 0) ends as hex=0AFF00.
            if (hexValueR.Length == 1)
            {
                hexValueR = "0" + hexValueR;
            }

            if (hexValueG.Length == 1)
            {
                hexValueG = "0" + hexValueG;
            }

            if (hexValueB.Length == 1)
            {
                hexValueB = "0" + hexValueB;
            }

            return cameraKeys + tenSpaces + inColor.ToString() + tenSpaces + colorString + tenSpaces + "hex=" + hexValueR + hexValueG + hexValueB;
        }
        #endregion
    }
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {

        #region Private Properties

        ColorPickerCore colorPickerCore = new ColorPickerCore();

        /// <summary>
        /// Last colour reported under the mouse; stays white until a cube is hovered.
        /// </summary>
        Color dropColor = Colors.White;

        public MainWindow()
        {
            InitializeComponent();

            // Initialize fills cubes before the group is handed to the 3D control.
            colorPickerCore.Initialize();
            wpfControl1.ResetModel(colorPickerCore.cubes);
            wpfControl1.Rendering += WpfControl1_Rendering;
            colorPickerCore.ColorChanged += ColorPickerCore_ColorChanged;
            wpfControl1.viewport3D1.MouseMove += Viewport3D1_MouseMove;
            lbl1.Text = colorPickerCore.cameraKeys;



            // Orbit mode at distance 5 keeps the camera outside the grid, whose centres lie within
            // -1 to 1.
            wpfControl1.cameraKeyed.currentCameraMode = Wpf3D.CameraKeyed.CameraMode.orbit;
            wpfControl1.cameraKeyed.orbitalDistance = 5;
            wpfControl1.MouseDoubleClick += WpfControl1_MouseDoubleClick;
            
        }

        private void WpfControl1_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Shows the last hovered colour, because dropColor is set by ColorChanged on mouse
            // move and not by the double click.
            lbl1.Text = colorPickerCore.ColorToString(dropColor);
        }

        private void Viewport3D1_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The mouse position must be stored before Update runs, because Update hit-tests at
            // that stored position.
            colorPickerCore.MouseMove(e, wpfControl1.viewport3D1);
            colorPickerCore.Update(wpfControl1.viewport3D1);
        }

        private void ColorPickerCore_ColorChanged(Color color)
        {
            dropColor = color;
            lbl2.Background = new SolidColorBrush(color);
        }


        private void WpfControl1_Rendering()
        {
        }


        #endregion

        private void btnTorviLin_Click(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.vendor-site.example");
        }
    }
}
