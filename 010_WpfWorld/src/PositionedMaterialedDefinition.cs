using System.Collections.Generic;
using Wpf3D;

namespace WpfWorld
{
	// Describes how to put a primitive in the world.
	// Uses the names of the parts, but is not the part.
	public class PositionedMaterialedDefinition
	{
		public string primitiveName; // The name of a known primitive
		public string materialName; // The name of a known material

		public PositionAttitude positionAttitude = new PositionAttitude();

		public string name;

		/// <summary>
		/// Linear search by exact name; the first match wins on duplicates, and null means no such
		/// material.
		/// </summary>
		public static MaterialInstantiable NameToMaterial(List<MaterialInstantiable> material3s, string name)
		{
			for (int i = 0; i < material3s.Count; i++)
			{
				if (material3s[i].name == name)
				{
					return material3s[i];
				}
			}

			return null;
        }

        /// <summary>
        /// Linear search by exact name; the first match wins on duplicates, and null means no such
        /// primitive.
        /// </summary>
        public static PrimitiveInstantiable NameToPrimitive(List<PrimitiveInstantiable> primitiveInstantiables, string name)
        {
            for (int i = 0; i < primitiveInstantiables.Count; i++)
            {
                if (primitiveInstantiables[i].name == name)
                {
                    return primitiveInstantiables[i];
                }
            }

            return null;
        }
	}
}
