/*
 * Turns a shape definition or a built Primitive into a WPF MeshGeometry3D. A definition goes
 * through Primitive.Build, and the primitive's lists are copied to arrays. The last overload
 * copies positions, normals and texture coordinates in parallel, then copies the triangle indices
 * unchanged.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;

namespace WpfPrimitives
{
    public class PrimitiveToWpfMeshGeometry3D
    {
        public static MeshGeometry3D Build(PrimitiveDefinition primitiveDefinition)
        {
            var geometricPrimitive = Primitive.Build(primitiveDefinition);
            return Build(geometricPrimitive);
        }

        public static MeshGeometry3D Build(Primitive geometricPrimitive)
        {
            return Build(geometricPrimitive.vertices.ToArray(), geometricPrimitive.indices.ToArray());
        }

        public static MeshGeometry3D Build(Tuple<Point3D, Vector3D, Point>[] positionNormalTextures, int[] indices)
        {
            var meshGeometry3D = new MeshGeometry3D();

            // Index i in all three collections describes the same vertex, which the triangle
            // indices rely on.
            for (int i = 0; i < positionNormalTextures.Length; i++)
            {
                meshGeometry3D.Positions.Add(positionNormalTextures[i].Item1);
                meshGeometry3D.Normals.Add(positionNormalTextures[i].Item2);
                meshGeometry3D.TextureCoordinates.Add(positionNormalTextures[i].Item3);
            }

            for (int i = 0; i < indices.Length; i++)
            {
                // Indices are copied as they are, so the order within each triple decides which
                // side WPF treats as the front.
                meshGeometry3D.TriangleIndices.Add(indices[i]);
            }
            
            return meshGeometry3D;
        }
    }
}
