/*
 * Builds WPF 3D materials and models from colors, brushes, texture files and MyMaterial settings.
 * Each material it makes is a MaterialGroup with a diffuse layer followed by a specular layer.
 * Each model it makes uses the same material on both faces. The MyMaterial overload picks either
 * the color path or the texture path, and both feed the color and Material overloads. ImageToBytes
 * separately encodes a bitmap as BMP bytes.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using System.IO;
using System.Windows.Media.Imaging;

namespace WpfWorld
{
    public class MaterialHelper
    {
        public static GeometryModel3D CreateBackMaterialedModel(MeshGeometry3D geometry3D, Color color)
        {
            Material material = ColorToMaterial(color);
            GeometryModel3D geom = new GeometryModel3D(geometry3D, material);
            // Setting the back material as well makes triangles visible from both sides, so
            // winding order or viewing from inside a mesh does not hide them.
            geom.BackMaterial = material;
            return geom;
        }

        public static GeometryModel3D CreateBackMaterialedModel(MeshGeometry3D geometry3D, Material material)
        {
            GeometryModel3D geom = new GeometryModel3D(geometry3D, material);
            geom.BackMaterial = material;
            return geom;
        }

        public static GeometryModel3D CreateBackMaterialedModel(MeshGeometry3D geometry3D, MyMaterial material)
        {
            if (material.materialType == MaterialType.Color)
            {
                return CreateBackMaterialedModel(geometry3D, material.color);
            }
            else if (material.materialType == MaterialType.Texture)
            {
                MaterialGroup materialGroup = TextureToMaterial(material.textureFileName);
                return CreateBackMaterialedModel(geometry3D, materialGroup);
            }
            // Reached only when materialType is neither Color nor Texture, in which case the
            // caller gets null instead of a model.
            return null;
        }

        public static MaterialGroup BrushToMaterial(Brush brush, Color color)
        {
            DiffuseMaterial diffuseMaterial = new DiffuseMaterial(new SolidColorBrush(color));
            diffuseMaterial.AmbientColor = color;
            // The passed brush replaces the solid color brush set above, so color survives only as
            // the ambient color and in the specular highlight.
            diffuseMaterial.Brush = brush;

            // A specular power of 50 gives a tighter highlight than MaterialInstantiable's default
            // exponent of 5.
            SpecularMaterial specularMaterial = new SpecularMaterial(new SolidColorBrush(color), 50);

            MaterialGroup materialGroup = new MaterialGroup();
            materialGroup.Children.Add(diffuseMaterial);
            materialGroup.Children.Add(specularMaterial);

            return materialGroup;
        }

        public static MaterialGroup ColorToMaterial(Color color)
        {
            DiffuseMaterial diffuseMaterial = new DiffuseMaterial(new SolidColorBrush(color));
            diffuseMaterial.AmbientColor = color;

            SpecularMaterial specularMaterial = new SpecularMaterial(new SolidColorBrush(color), 50);

            MaterialGroup materialGroup = new MaterialGroup();
            materialGroup.Children.Add(diffuseMaterial);
            materialGroup.Children.Add(specularMaterial);

            return materialGroup;
        }

        public static MaterialGroup TextureToMaterial(string path)
        {
			var imageBrush = new ImageBrush();
			imageBrush.TileMode = TileMode.Tile;
			// Tiling with absolute viewport units repeats the image across texture coordinates
			// instead of stretching one copy over the mesh.
			imageBrush.ViewportUnits = BrushMappingMode.Absolute;
			// The Uri constructor needs an absolute path, and a relative string throws.
			imageBrush.ImageSource = new BitmapImage(new Uri(path));

            DiffuseMaterial diffuseMaterial = new DiffuseMaterial(imageBrush);
            SpecularMaterial specularMaterial = new SpecularMaterial(imageBrush, 50);

            MaterialGroup materialGroup = new MaterialGroup();
            materialGroup.Children.Add(diffuseMaterial);
            materialGroup.Children.Add(specularMaterial);

            return materialGroup;
        }

        public static byte[] ImageToBytes(BitmapImage bitmapImage)
        {
            using (var ms = new MemoryStream())
            {
                var encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapImage));
                encoder.Save(ms);
                return ms.ToArray();
            }
        }
    }
}
