/*
 * Builds a cone along the Y axis from a ring of apex/rim vertex pairs with sloped normals, closed
 * by an inherited base cap. By default the origin sits a third of the height above the base,
 * putting the apex at 2/3 height; otherwise the base lies at the origin. Side vertices come first,
 * then side indices, and CreateCap then appends its own indices and vertices after them.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using Wpf3D;

namespace WpfPrimitives
{
    public class Cone : Primitive
    {
        public Cone (ConeDefinition definition) :
            this(definition.height, definition.diameter, definition.tessellation, definition.textureScale)
        {

        }
       

        public Cone(double height, double diameter, int tessellation, Point inTextureScale,
            bool centerOfGravityPosition = true)
        {
            textureScale = inTextureScale;

            // Fewer than three segments cannot enclose an area, so the mesh is refused.
            if (tessellation < 3) throw new ArgumentOutOfRangeException("tessellation");

            double heightTop;
            double heightBottom;

            if (centerOfGravityPosition)
            {
                heightTop = height * 2 / 3;
                heightBottom = height * 1 / 3;
            }
            else
            {
                heightTop = height;
                heightBottom = 0;
            }

            double radius = diameter / 2;


            // Top and bottom
            Point texture = new Point();
            // Runs tessellation+1 times, so the first and last pairs share a position but carry
            // texture X of 0 and 1, closing the seam.
            for (int i = 0; i <= tessellation; i++)
            {
                Vector3D outerNormal = GetCircleVector(i, tessellation);
                Vector3D normalUp = outerNormal;
                // Angles in radians; for a unit radial part the side normal rises radius/height.
                double angleFromAxis = Math.Atan(height / radius);
                double angletoCenterOfCircle = Math.PI / 2 - angleFromAxis;
                // Height 1 and diameter 1 give atan(2) ≈ 1.107, π/2 − 1.107 ≈ 0.464 and tan ≈ 0.5,
                // so the radial normal gets Y 0.5 before normalizing.
                double circleXYRadius = Math.Tan(angletoCenterOfCircle);
                normalUp.Y = circleXYRadius;
                normalUp.Normalize();

                texture.X = (double) i/tessellation;
                texture.Y = 0;
                // Even indices hold the apex, repeated for each segment with that segment's
                // normal; odd indices hold the rim point.
                AddVertex(Helpers.Vector3DToPoint3D(outerNormal * 0 + new Vector3D(0, 1, 0)*heightTop), normalUp,
                    Divide(texture, textureScale));
                texture.Y = 1;
                AddVertex(Helpers.Vector3DToPoint3D(outerNormal * radius + new Vector3D(0, -1, 0)*heightBottom), normalUp,
                    Divide(texture, textureScale));
            }

            // Tube
            for (int i = 0; i < tessellation; i++)
            {
                // One triangle per segment: rim i, rim i+1, then the apex copy stored with pair
                // i+1.
                AddIndex(i*2 + 1);
                AddIndex(i*2 + 3);
                AddIndex(i*2 + 2);
            }

            // Cap
            CreateCap(tessellation, heightBottom, radius, new Vector3D(0, -1, 0));
        }
    }
}
