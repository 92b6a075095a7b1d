/*
 * Builds an axis-aligned box centred on the origin as six separate four-vertex faces, so each face
 * keeps its own flat normal and texture corners. The constructor walks six unit normals and
 * derives two in-plane axes for each face. It writes a face's two triangles of indices before its
 * four corners, using the inherited vertex counter as the offset. A size of (2,2,2) puts every
 * corner at ±1 on each axis, for 24 vertices and 36 indices.
 */
using System.Windows;
using System.Windows.Media.Media3D;
using Wpf3D;

namespace WpfPrimitives
{
    public class Box : Primitive
    {
        public Box (BoxDefinition definition) :
            this(definition.size, definition.textureScale)
        {

        }

        public Box(Vector3D size, Point textureScale)
        {
            this.textureScale = textureScale;
            var normals = new[]
            {
                new Vector3D(0,0,1),
                new Vector3D(0,0,-1),
                new Vector3D(1,0,0),
                new Vector3D(-1,0,0),
                new Vector3D(0,1,0),
                new Vector3D(0,-1,0)
            };

            

            foreach (var normal in normals)
            {
                // Rotating the normal's components gives an axis perpendicular to it: (0,0,1)
                // yields side1 (0,1,0), and the cross product then yields side2 (-1,0,0).
                var side1 = new Vector3D(normal.Y, normal.Z, normal.X);
                var side2 = Vector3D.CrossProduct(normal, side1);

                // Indices are added before this face's vertices, so CurrentVertex still equals the
                // index the first corner will get; the quad 0-1-2-3 becomes triangles 0,1,2 and
                // 0,2,3.
                AddIndex(CurrentVertex + 0);
                AddIndex(CurrentVertex + 1);
                AddIndex(CurrentVertex + 2);
                AddIndex(CurrentVertex + 0);
                AddIndex(CurrentVertex + 2);
                AddIndex(CurrentVertex + 3);

                // Each corner is normal ± side1 ± side2, scaled per axis by size and halved, so
                // the face sits half the size out along its normal; texture corners span 0 to
                // 1/textureScale.
                AddVertex(Helpers.Vector3DToPoint3D(Multiply((normal - side1 - side2), size) / 2),
                    normal, new Point(1/textureScale.X,1/textureScale.Y));
                AddVertex(Helpers.Vector3DToPoint3D(Multiply((normal - side1 + side2), size) / 2),
                    normal, new Point(0, 1 / textureScale.Y));
                AddVertex(Helpers.Vector3DToPoint3D(Multiply((normal + side1 + side2), size) / 2),
                    normal, new Point(0, 0));
                AddVertex(Helpers.Vector3DToPoint3D(Multiply((normal + side1 - side2), size) / 2),
                    normal, new Point(1 / textureScale.X, 0));
            }
        }

        /// <summary>
        /// Component-wise product, used to stretch the unit-cube corners to the box size on each
        /// axis.
        /// </summary>
        public static Vector3D Multiply(Vector3D v1, Vector3D v2)
        {
            return new Vector3D(v1.X*v2.X, v1.Y*v2.Y, v1.Z*v2.Z);
        }
    }
}
