/*
 * Holds the editable, serializable settings of one named material and turns them into a
 * MaterialGroup on demand. The diffuse and specular layers each use either a color or a texture
 * file. Texture brushes are cached and built lazily, and setting a texture path clears its cache
 * so the next build reloads the file. The brushes and the built group are not serialized, so after
 * loading, BuildMaterialGroup must run before materialGroup is read.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Media3D;

namespace WpfWorld
{
    [Serializable]
    public enum MaterialType
    {
        Color,
        Texture
    }

    [Serializable]
    // Material will be used to keep material parameters on disk
	// and carry parameters for the GUI.
    public class MaterialInstantiable
    {
        public String name = "";
        public Color ambientColor = Colors.Gray;

        public MaterialType diffuseType = MaterialType.Color;
        public Color diffuseColor = Colors.Gray;
        /// <summary>
        /// This is a public backing field, and assigning it directly skips the cache reset done by
        /// the property setter.
        /// </summary>
        public string _diffuseTexturePath = "";

        public string diffuseTexturePath
        {
            set
            {
                diffuseTexture = null; // Make it so you have to re-build the texture.
                _diffuseTexturePath = value;
            }
            get
            {
                return _diffuseTexturePath;
            }
        }

        /// <summary>
        /// Cached brush for the diffuse texture, which stays null until BuiltDiffuseImageBrush runs
        /// and again after the path changes.
        /// </summary>
        [NonSerialized]
        public ImageBrush diffuseTexture = null;

        public MaterialType specularType = MaterialType.Color;
        public Color specularColor = Colors.Gray;
        public string _specularTexturePath = "";

        public string specularTexturePath
        {
            set
            {
                specularTexture = null; // Make it so you have to re-build the texture.
                _specularTexturePath = value;
            }
            get
            {
                return _specularTexturePath;
            }
        }

        [NonSerialized]
        public ImageBrush specularTexture = null;
        public double specularExponent = 5;

        /// <summary>
        /// Null until BuildMaterialGroup runs, and each call replaces it with a new group.
        /// </summary>
        [NonSerialized]
        public MaterialGroup materialGroup = null;

        /// <summary>
        /// The ambient color goes only on the diffuse layer, and a texture layer whose path is
        /// empty gets a null brush.
        /// </summary>
        public void BuildMaterialGroup()
        {
			DiffuseMaterial diffuseMaterial = new DiffuseMaterial();
			diffuseMaterial.AmbientColor = ambientColor;
			if (diffuseType == MaterialType.Color)
            {
                diffuseMaterial.Brush = new SolidColorBrush(diffuseColor);
            }
            else if (diffuseType == MaterialType.Texture)
            {
                diffuseMaterial.Brush = BuiltDiffuseImageBrush();
            }

            SpecularMaterial specularMaterial = new SpecularMaterial();
            if (specularType == MaterialType.Color)
            {
                specularMaterial.Brush = new SolidColorBrush(specularColor);
            }
            else if (specularType == MaterialType.Texture)
            {
                specularMaterial.Brush = BuiltSpecularImageBrush();
            }
            // The exponent applies whatever the specular type is.
            specularMaterial.SpecularPower = specularExponent;

            materialGroup = new MaterialGroup();
            materialGroup.Children.Add(diffuseMaterial);
            materialGroup.Children.Add(specularMaterial);
        }

        public ImageBrush BuiltDiffuseImageBrush()
        {
            // An empty or null path gives no brush, and nothing is cached.
            if ((diffuseTexturePath == "") || (diffuseTexturePath == null)) return null;
            if (diffuseTexture == null)
            {
                ImageBrush newBrush = new ImageBrush();
                newBrush.TileMode = TileMode.Tile;
                newBrush.ViewportUnits = BrushMappingMode.Absolute;
                // The path must be absolute for the Uri constructor, and the image is loaded once
                // and reused until the path is set again.
                newBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(diffuseTexturePath));
                diffuseTexture = newBrush;
            }

            return diffuseTexture;
        }

        public ImageBrush BuiltSpecularImageBrush()
        {
            if ((specularTexturePath == "") || (specularTexturePath == null)) return null;
            if (specularTexture == null)
            {
                ImageBrush ib = new ImageBrush();
                ib.TileMode = TileMode.Tile;
                ib.ViewportUnits = BrushMappingMode.Absolute;
                ib.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new Uri(specularTexturePath));
                specularTexture = ib;
            }
            return specularTexture;
        }
    }
}
