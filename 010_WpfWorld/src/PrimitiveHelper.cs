/*
 * Converts a primitive definition into a WPF mesh, with Primitive.Build generating the vertices
 * and indices that are then copied into a MeshGeometry3D.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;
using WpfPrimitives;

namespace WpfWorld
{
	public class PrimitiveHelper
    {
		public static MeshGeometry3D Build(PrimitiveDefinition primitiveDefinition)
		{
			Primitive geometricPrimitive = Primitive.Build(primitiveDefinition);
			return Build(geometricPrimitive);
		}

		public static MeshGeometry3D Build(Primitive geometricPrimitive)
		{
			return Build(geometricPrimitive.vertices.ToArray(), geometricPrimitive.indices.ToArray());
		}

        /// <summary>
        /// Each tuple holds a position, a normal and a texture coordinate, added together so the
        /// three collections stay index-aligned, and the indices are copied unchanged with each
        /// three naming one triangle's vertices.
        /// </summary>
        public static MeshGeometry3D Build(Tuple<Point3D, Vector3D, Point>[] positionNormalTextures, int[] indices)
        {
            MeshGeometry3D meshGeometry = new MeshGeometry3D();

            for (int i = 0; i < positionNormalTextures.Length; i++)
            {
                meshGeometry.Positions.Add(positionNormalTextures[i].Item1);
                meshGeometry.Normals.Add(positionNormalTextures[i].Item2);
                meshGeometry.TextureCoordinates.Add(positionNormalTextures[i].Item3);
            }

            for (int i = 0; i < indices.Length; i++)
            {
                meshGeometry.TriangleIndices.Add(indices[i]);
            }

            return meshGeometry;
        }
    }
}
