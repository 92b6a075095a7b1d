/*
 * A WPF control for editing a material's ambient, diffuse and specular colors, its diffuse and
 * specular textures, and its specular exponent. Pointer moves over the 3D picker are forwarded to
 * colorPickerCore, whose ColorChanged handler stores the color in tempColor. A mouse down on the
 * picker then commits tempColor through ColorClicked to the slot named by activeColor. The radio
 * and button handlers switch the right pane between the picker and an image preview, set
 * activeColor or activeTexture, and write the chosen mode or path into material3. They and
 * ColorClicked end with InterfaceHasChanged, which raises InterfaceChanged and rebuilds the
 * preview sphere. material3 must be assigned before DataToInterface or DrawSphere runs, since both
 * read it without a null check.
 */
namespace ColorPicker3D
{
    using FileHelper;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;
    using System.Windows.Media.Media3D;
    using Wpf3D;
    using WpfPrimitives;
    using WpfWorld;

    public partial class EditMaterialControl : UserControl
    {
        /// <summary>
        /// The material being edited. It is null until the owner assigns it, and the handlers that
        /// check it show a message box and return while it is still null.
        /// </summary>
        public WpfWorld.MaterialInstantiable material3;
        public Wpf3DControl wpf3Dcontrol = new Wpf3DControl();
        public Image imageControl = new Image();
        /// <summary>
        /// Names the slot that ColorClicked writes. It starts as Ambient, and DataToInterface
        /// resets it to Diffuse.
        /// </summary>
        public ActiveColor activeColor = ActiveColor.Ambient;
        /// <summary>
        /// Names the texture path that ShowTexture previews. Left unset, it holds Diffuse, the
        /// enum's first member.
        /// </summary>
        public ActiveTexture activeTexture;
        /// <summary>
        /// Holds the color most recently reported by the picker. It is committed only when the
        /// picker receives a mouse down.
        /// </summary>
        public Color tempColor = Colors.Gray;
        public ColorPickerCore colorPickerCore = new ColorPickerCore();
        /// <summary>
        /// Holds the sphere mesh. DrawSphere builds it on its first call and reuses it afterwards,
        /// so only the material changes between redraws.
        /// </summary>
        private MeshGeometry3D mesh = null;

        /// <summary>
        /// Initializes the picker core and loads its cubes into wpf3Dcontrol. It then routes
        /// viewport pointer moves to the core and commits a color on each mouse down. The picker
        /// camera orbits at distance 4, and the sphere preview starts with rendering skipped and
        /// its camera in model-rotation mode.
        /// </summary>
        public EditMaterialControl()
        {
            this.InitializeComponent();
            this.colorPickerCore.Initialize();
            this.wpf3Dcontrol.ResetModel(colorPickerCore.cubes);
            this.colorPickerCore.ColorChanged += new ColorChangedDelegate(this.ColorPickerCore_ColorChanged);
            this.wpf3Dcontrol.viewport3D1.MouseMove += new MouseEventHandler(this.Viewport3D1_MouseMove);
            this.wpf3Dcontrol.cameraKeyed.currentCameraMode = CameraKeyed.CameraMode.orbit;
            this.wpf3Dcontrol.cameraKeyed.orbitalDistance = 4.0;
            this.sphereVisualizer.skipRendering = true;
            this.sphereVisualizer.cameraKeyed.currentCameraMode = CameraKeyed.CameraMode.rotateModel;
            this.txtSpecularPower.GotFocus += new RoutedEventHandler(this.TxtSpecularPower_GotFocus);
            this.wpf3Dcontrol.MouseDown += new MouseButtonEventHandler(this.Wpf3Dcontrol_MouseDown);
        }

        /// <summary>
        /// Commits the color from the last hover report, not a color read at the click point.
        /// </summary>
        private void Wpf3Dcontrol_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.ColorClicked(this.tempColor);
        }

        /// <summary>
        /// Focusing the exponent box highlights the specular group, so the highlight follows
        /// keyboard focus as well as clicks.
        /// </summary>
        private void TxtSpecularPower_GotFocus(object sender, RoutedEventArgs e)
        {
            this.SetSpecularBorder();
        }

        /// <summary>
        /// Copies material3 into the labels, radios and buttons. A diffuse or specular type that is
        /// neither Color nor Texture leaves its controls as they were. Afterwards diffuse becomes
        /// the active color and texture, the sphere is redrawn, the diffuse texture is previewed
        /// and the diffuse group is highlighted.
        /// </summary>
        public void DataToInterface()
        {
            this.lblAmbient.Content = material3.ambientColor.ToString();
            this.lblDiffuseColor.Content = material3.diffuseColor.ToString();
            this.lblSpecularColor.Content = material3.specularColor.ToString();
            // A null path gives a null file name, so the label shows nothing.
            this.lblDiffuseTexture.Content = System.IO.Path.GetFileName(material3.diffuseTexturePath);
            this.lblSpecularTexture.Content = System.IO.Path.GetFileName(material3.specularTexturePath);

            if (material3.diffuseType == WpfWorld.MaterialType.Color)
            {
                this.radioDiffuseColor.IsChecked = true;
                this.radioDiffuseTexture.IsChecked = false;
                this.btnDiffuseColor.IsEnabled = true;
                this.btnDiffuseTexture.IsEnabled = false;
                this.rightPaneContentControl.Content = this.wpf3Dcontrol;
                this.wpf3Dcontrol.skipRendering = false;
                this.btnDiffuseColor.BorderThickness = new Thickness(3.0);
                this.btnDiffuseTexture.BorderThickness = new Thickness(1.0);
            }

            if (material3.diffuseType == WpfWorld.MaterialType.Texture)
            {
                this.radioDiffuseColor.IsChecked = false;
                this.radioDiffuseTexture.IsChecked = true;
                this.btnDiffuseColor.IsEnabled = false;
                this.btnDiffuseTexture.IsEnabled = true;
                this.rightPaneContentControl.Content = this.imageControl;
                this.btnDiffuseColor.BorderThickness = new Thickness(1.0);
                this.btnDiffuseTexture.BorderThickness = new Thickness(3.0);
            }

            if (material3.specularType == WpfWorld.MaterialType.Color)
            {
                this.radioSpecularColor.IsChecked = true;
                this.radioSpecularTexture.IsChecked = false;
                this.btnSpecularColor.IsEnabled = true;
                this.btnSpecularTexture.IsEnabled = false;
            }

            if (material3.specularType == WpfWorld.MaterialType.Texture)
            {
                this.radioSpecularColor.IsChecked = false;
                this.radioSpecularTexture.IsChecked = true;
                this.btnSpecularColor.IsEnabled = false;
                this.btnSpecularTexture.IsEnabled = true;
            }

            this.txtSpecularPower.Text = material3.specularExponent.ToString();
            this.activeColor = ActiveColor.Diffuse;
            this.activeTexture = ActiveTexture.Diffuse;
            this.DrawSphere();
            this.ShowTexture();
            this.SetDiffuseBorder();
        }

        /// <summary>
        /// Passes each pointer move to the core, then calls Update, both against the picker's own
        /// viewport.
        /// </summary>
        private void Viewport3D1_MouseMove(object sender, MouseEventArgs e)
        {
            this.colorPickerCore.MouseMove(e, this.wpf3Dcontrol.viewport3D1);
            this.colorPickerCore.Update(this.wpf3Dcontrol.viewport3D1);
        }

        /// <summary>
        /// Shows the hovered color as a swatch and keeps it for the next mouse down.
        /// </summary>
        private void ColorPickerCore_ColorChanged(Color color)
        {
            this.lblTempColor.Background = new SolidColorBrush(color);
            this.tempColor = color;
        }

        /// <summary>
        /// Writes the color to the label and the material field chosen by activeColor, then
        /// notifies listeners and redraws. For example, with activeColor set to Specular and
        /// Colors.Red, lblSpecularColor shows "#FFFF0000" and material3.specularColor becomes red.
        /// </summary>
        public void ColorClicked(Color color)
        {
            if (this.activeColor == ActiveColor.Ambient)
            {
                this.lblAmbient.Content = color.ToString();
                material3.ambientColor = color;
            }
            else if (this.activeColor == ActiveColor.Diffuse)
            {
                this.lblDiffuseColor.Content = color.ToString();
                material3.diffuseColor = color;
            }
            else if (this.activeColor == ActiveColor.Specular)
            {
                this.lblSpecularColor.Content = color.ToString();
                material3.specularColor = color;
            }
            this.InterfaceHasChanged();
        }

        /// <summary>
        /// Puts diffuse into color mode and shows the picker with rendering resumed. The texture
        /// radio is unchecked explicitly so that only one mode appears selected.
        /// </summary>
        private void radioDiffuseColor_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            this.material3.diffuseType = MaterialType.Color;
            this.rightPaneContentControl.Content = this.wpf3Dcontrol;
            this.wpf3Dcontrol.skipRendering = false;
            this.activeColor = ActiveColor.Diffuse;
            this.btnDiffuseColor.IsEnabled = true;
            this.btnDiffuseTexture.IsEnabled = false;
            this.radioDiffuseTexture.IsChecked = false;
            this.InterfaceHasChanged();
            this.SetDiffuseBorder();
            // A thickness of 3 marks the button that the next pick or load will affect; the others
            // are reset to 1.
            this.btnDiffuseColor.BorderThickness = new Thickness(3.0);
            this.btnDiffuseTexture.BorderThickness = new Thickness(1.0);
            this.btnAmbientColor.BorderThickness = new Thickness(1.0);
        }

        private void btnDiffuseColor_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            this.activeColor = ActiveColor.Diffuse;
            this.rightPaneContentControl.Content = this.wpf3Dcontrol;
            this.wpf3Dcontrol.skipRendering = false;
            this.InterfaceHasChanged();
            this.SetDiffuseBorder();
            this.btnDiffuseColor.BorderThickness = new Thickness(3.0);
            this.btnDiffuseTexture.BorderThickness = new Thickness(1.0);
            this.btnAmbientColor.BorderThickness = new Thickness(1.0);
        }

        /// <summary>
        /// Puts diffuse into texture mode and swaps the picker for the image preview. It pauses
        /// picker rendering while the picker is hidden and previews the diffuse path.
        /// </summary>
        private void radioDiffuseTexture_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            this.material3.diffuseType = MaterialType.Texture;
            this.rightPaneContentControl.Content = this.imageControl;
            this.wpf3Dcontrol.skipRendering = true;
            this.btnDiffuseColor.IsEnabled = false;
            this.btnDiffuseTexture.IsEnabled = true;
            this.radioDiffuseColor.IsChecked = false;
            this.activeTexture = ActiveTexture.Diffuse;
            this.ShowTexture();
            this.InterfaceHasChanged();
            this.SetDiffuseBorder();
            this.btnDiffuseColor.BorderThickness = new Thickness(1.0);
            this.btnDiffuseTexture.BorderThickness = new Thickness(3.0);
            this.btnAmbientColor.BorderThickness = new Thickness(1.0);
        }

        private void btnDiffuseTexture_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            // The returned path is stored as is; ShowTexture loads it only if the file exists.
            string path = FileImage.GetOpenPath();
            this.material3.diffuseTexturePath = path;
            this.lblDiffuseTexture.Content = System.IO.Path.GetFileName(path);
            this.activeTexture = ActiveTexture.Diffuse;
            this.ShowTexture();
            this.InterfaceHasChanged();
            this.SetDiffuseBorder();
            this.btnDiffuseColor.BorderThickness = new Thickness(1.0);
            this.btnDiffuseTexture.BorderThickness = new Thickness(3.0);
            this.btnAmbientColor.BorderThickness = new Thickness(1.0);
        }

        /// <summary>
        /// Ambient has only a color, so this targets the picker. It highlights the diffuse group
        /// rather than a separate ambient group.
        /// </summary>
        private void btnAmbientColor_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            this.rightPaneContentControl.Content = this.wpf3Dcontrol;
            this.wpf3Dcontrol.skipRendering = false;
            this.activeColor = ActiveColor.Ambient;
            this.InterfaceHasChanged();
            this.SetDiffuseBorder();
            this.btnDiffuseColor.BorderThickness = new Thickness(1.0);
            this.btnDiffuseTexture.BorderThickness = new Thickness(1.0);
            this.btnAmbientColor.BorderThickness = new Thickness(3.0);
        }

        /// <summary>
        /// The specular counterpart of radioDiffuseColor_Click: specular switches to color mode,
        /// and picks go to the specular color.
        /// </summary>
        private void radioSpecularColor_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            this.material3.specularType = MaterialType.Color;
            this.rightPaneContentControl.Content = this.wpf3Dcontrol;
            this.wpf3Dcontrol.skipRendering = false;
            this.activeColor = ActiveColor.Specular;
            this.btnSpecularColor.IsEnabled = true;
            this.btnSpecularTexture.IsEnabled = false;
            this.radioSpecularTexture.IsChecked = false;
            this.InterfaceHasChanged();
            this.SetSpecularBorder();
            this.btnSpecularColor.BorderThickness = new Thickness(3.0);
            this.btnSpecularTexture.BorderThickness = new Thickness(1.0);
        }

        private void btnSpecularColor_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            this.activeColor = ActiveColor.Specular;
            this.rightPaneContentControl.Content = this.wpf3Dcontrol;
            this.wpf3Dcontrol.skipRendering = false;
            this.InterfaceHasChanged();
            this.SetSpecularBorder();
            this.btnSpecularColor.BorderThickness = new Thickness(3.0);
            this.btnSpecularTexture.BorderThickness = new Thickness(1.0);
        }

        /// <summary>
        /// Puts specular into texture mode, pauses the picker, and previews the specular path in
        /// the image control.
        /// </summary>
        private void radioSpecularTexture_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            this.material3.specularType = MaterialType.Texture;
            this.rightPaneContentControl.Content = this.imageControl;
            this.wpf3Dcontrol.skipRendering = true;
            this.btnSpecularColor.IsEnabled = false;
            this.btnSpecularTexture.IsEnabled = true;
            this.radioSpecularColor.IsChecked = false;
            this.activeTexture = ActiveTexture.Specular;
            this.ShowTexture();
            this.InterfaceHasChanged();
            this.SetSpecularBorder();
            this.btnSpecularColor.BorderThickness = new Thickness(1.0);
            this.btnSpecularTexture.BorderThickness = new Thickness(3.0);
        }

        private void btnSpecularTexture_Click(object sender, RoutedEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }
            // As with the diffuse texture, the path is saved without a check, and the preview
            // skips files that do not exist.
            string path = FileImage.GetOpenPath();
            this.material3.specularTexturePath = path;
            this.lblSpecularTexture.Content = System.IO.Path.GetFileName(path);
            this.activeTexture = ActiveTexture.Specular;
            this.ShowTexture();
            this.InterfaceHasChanged();
            this.SetSpecularBorder();
            this.btnSpecularColor.BorderThickness = new Thickness(1.0);
            this.btnSpecularTexture.BorderThickness = new Thickness(3.0);
        }

        private void txtSpecularPower_KeyUp(object sender, KeyEventArgs e)
        {
            if (this.material3 == null)
            {
                MessageBox.Show("You have to create a material.");
                return;
            }

            if (e.Key == Key.Return)
            {
                try
                {
                    double specularExponent = Convert.ToDouble(this.txtSpecularPower.Text);
                    this.material3.specularExponent = specularExponent;
                }
                catch
                {
                    MessageBox.Show("You have to enter a number for the specular power.");
                }

            }

            this.InterfaceHasChanged();
        }

        /// <summary>
        /// Raises InterfaceChanged before redrawing, so listeners see material3 already updated.
        /// The null check skips raising when nothing is subscribed.
        /// </summary>
        public void InterfaceHasChanged()
        {
            if (this.InterfaceChanged != null)
            {
                this.InterfaceChanged();
            }

            this.DrawSphere();
        }

        /// <summary>
        /// Chooses the diffuse or specular path by activeTexture. A null, empty or missing path
        /// fails File.Exists, which leaves the previous image in place.
        /// </summary>
        public void ShowTexture()
        {
            string fileName = "";
            if (this.activeTexture == ActiveTexture.Diffuse)
            {
                fileName = this.material3.diffuseTexturePath;
            }
            else if (this.activeTexture == ActiveTexture.Specular)
            {
                fileName = this.material3.specularTexturePath;
            }
            if (System.IO.File.Exists(fileName))
            {
                this.imageControl.Source = new BitmapImage(new Uri(fileName));
            }
        }

        /// <summary>
        /// Rebuilds the material group from material3 on every call and wraps the shared mesh in a
        /// new model. That model replaces the sphere visualizer's contents.
        /// </summary>
        public void DrawSphere()
        {
            this.material3.BuildMaterialGroup();
            MaterialGroup materialGroup = this.material3.materialGroup;
            if (mesh == null)
            {
                // The mesh is built only on the first call and reused for every later redraw.
                SphereDefinition definition = new SphereDefinition(5.0);
                mesh = PrimitiveHelper.Build(definition);
            }
            GeometryModel3D model = MaterialHelper.CreateBackMaterialedModel(mesh, materialGroup);
            this.sphereVisualizer.ResetModel(model);
        }

        /// <summary>
        /// Marks diffuse as the focused group with a thick border and reverts specular to thin.
        /// </summary>
        public void SetDiffuseBorder()
        {
            this.grpDiffuse.BorderThickness = new Thickness(3.0);
            this.grpSpecular.BorderThickness = new Thickness(1.0);
        }

        /// <summary>
        /// Marks specular as the focused group with a thick border and reverts diffuse to thin.
        /// </summary>
        public void SetSpecularBorder()
        {
            this.grpDiffuse.BorderThickness = new Thickness(1.0);
            this.grpSpecular.BorderThickness = new Thickness(3.0);
        }

        /// <summary>
        /// Raised by InterfaceHasChanged after each edit that goes through it, before the preview
        /// sphere is rebuilt.
        /// </summary>
        public event Action InterfaceChanged;
        /// <summary>
        /// Selects which of material3's three colors ColorClicked overwrites.
        /// </summary>
        public enum ActiveColor
        {
            Ambient,
            Diffuse,
            Specular
        }

        /// <summary>
        /// Selects which of material3's two texture paths ShowTexture loads into the image preview.
        /// </summary>
        public enum ActiveTexture
        {
            Diffuse,
            Specular
        }
    }
}
