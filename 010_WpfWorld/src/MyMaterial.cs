/*
 * Serializable single-layer material that is either a solid color or a texture file, where the two
 * setters switch the type and leave the other value in place.
 */
using System;
using System.Windows.Media;

namespace WpfWorld
{
	[Serializable]
	public class MyMaterial
	{
		public String name = "";

		public MaterialType materialType = MaterialType.Color;

		public Boolean IsTransparent = false;

		public String textureFileName = "";
		public Color color = Colors.Gray;

		public void SetToTexture(String inFileName)
		{
			textureFileName = inFileName;
			materialType = MaterialType.Texture;
		}

		public void SetToColor(Color inColor)
		{
			materialType = MaterialType.Color;
			color = inColor;
		}
	}
}
