/*
 * Hosts a Viewport3D whose camera is driven by a CameraKeyed instance once per rendered frame.
 * Each frame raises Rendering for the owner, feeds the measured frame time to the camera, and
 * copies the camera's model rotation onto the world visual. PrepViewport rebuilds the viewport and
 * world. ResetModel and ResetViewport put a model or visual into a fresh world alongside two
 * default lights.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.Windows.Media.Effects;
using System.ComponentModel;

namespace Wpf3D
{
    /// <summary>
    /// Interaction logic for Wpf3DControl.xaml
    /// </summary>
    public partial class Wpf3DControl : UserControl
    {
        public CameraKeyed cameraKeyed=new CameraKeyed();
        public ModelVisual3D world = new ModelVisual3D();
        public bool mouseIsInControl = false;

        private ElapsedTime elapsedTime = new ElapsedTime();
        public Viewport3D viewport3D1 = new Viewport3D();

        public bool skipRendering = false;
        public event Action Rendering;

        public Wpf3DControl()
        {
            // InitializeComponent must run first, because PrepViewport places the viewport into
            // the XAML-defined container.
            InitializeComponent();

            // The per-frame hook is skipped in the designer, so no camera or keyboard polling runs
            // there; elsewhere it runs only while the control is loaded, so a removed control is
            // released.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                Loaded += delegate
                {
                    // Removing before adding keeps a single subscription when Loaded fires more
                    // than once.
                    CompositionTarget.Rendering -= new EventHandler(CompositionTarget_Rendering);
                    CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
                };
                Unloaded += delegate { CompositionTarget.Rendering -= new EventHandler(CompositionTarget_Rendering); };
            }
            PrepViewport();
        }

        void CompositionTarget_Rendering(object sender, EventArgs e)
        {
            if (skipRendering)
            {
                return;
            }

            // Subscribers run before the camera update, so they see last frame's camera and
            // transform.
            if (Rendering != null)
            {
                Rendering();
            }
            double elapsed = elapsedTime.Elapsed;

            cameraKeyed.Update(elapsed);
            // Reads the world field each frame, so a world replaced by a reset picks up the
            // rotation on the next frame.
            world.Transform = cameraKeyed.modelRotation;
        }
        /// <summary>
        /// Unlike ResetViewport, this keeps the current viewport and its camera, clearing and
        /// refilling its children.
        /// </summary>
        public void ResetModel(Model3D inModel)
        {

            world = new ModelVisual3D();
            world.Content = inModel;
            viewport3D1.Children.Clear();
            viewport3D1.Children.Add(CreateDefaultDirectionalLightModel());
            viewport3D1.Children.Add(CreateDefaultAmbientLightModel());
            viewport3D1.Children.Add(world);
        }

        public void ResetViewport(Model3D inModel)
        {
            PrepViewport();
            world.Content = inModel;
            viewport3D1.Children.Add(world);
        }

        public void ResetViewport(Visual3D inVisual)
        {
            PrepViewport();
            world.Children.Add(inVisual);
            viewport3D1.Children.Add(world);
        }
        /// <summary>
        /// Leaves the new world detached; callers add it to the viewport after filling it.
        /// </summary>
        public void PrepViewport()
        {
            viewport3D1 = new Viewport3D();
            viewPortContainer.Child = viewport3D1;
            viewport3D1.Children.Add(CreateDefaultDirectionalLightModel());
            viewport3D1.Children.Add(CreateDefaultAmbientLightModel());
            viewport3D1.Camera = cameraKeyed.camera;
            world = new ModelVisual3D();
        }
        public static ModelVisual3D CreateDefaultDirectionalLightModel()
        {
            ModelVisual3D retVal = new ModelVisual3D();
            DirectionalLight dl = new DirectionalLight();
            dl.Color = Colors.White;
            // White light shining along (1,1,1), paired with a dim gray ambient light so unlit
            // faces stay visible.
            dl.Direction = new Vector3D(1, 1, 1);
            retVal.Content = dl;
            return retVal;
        }

        public static ModelVisual3D CreateDefaultAmbientLightModel()
        {
            ModelVisual3D retVal = new ModelVisual3D();
            AmbientLight al = new AmbientLight();
            al.Color = Colors.DimGray;
            retVal.Content = al;
            return retVal;
        }

    }
}
