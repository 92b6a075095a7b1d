/*
 * Builds a cylinder centred on the origin along Y. A seam-duplicated ring of top/bottom vertex
 * pairs with radial normals forms the tube, and two inherited caps with flat normals close the
 * ends. Tube indices refer to the first 2·(tessellation+1) vertices, and each cap appends its
 * indices and vertices after them.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using Wpf3D;

namespace WpfPrimitives
{
    public class Cylinder : Primitive
    {
        public Cylinder (CylinderDefinition definition) :
            this(definition.height, definition.diameter, definition.tessellation, definition.textureScale)
        {

        }

        public Cylinder(double height, double diameter, int tessellation, Point inTextureScale)
        {
            textureScale = inTextureScale;

            if (tessellation < 3) throw new ArgumentOutOfRangeException("tessellation");

            // Halved so the ends sit at ±height/2; the caps receive this half height too.
            height /= 2;
            double radius = diameter / 2;

            // Top and bottom
            Point texture = new Point();
            // Even vertex indices lie on the top rim and odd ones on the bottom; tessellation 64
            // adds 130 vertices, the last pair repeating the first position with texture X 1.
            for (int i = 0; i <= tessellation; i++)
            {
                Vector3D normal = GetCircleVector(i, tessellation);

                texture.X = (double) i/tessellation;
                texture.Y = 0;
                AddVertex(Helpers.Vector3DToPoint3D(normal * radius + new Vector3D(0, 1, 0) * height),
                    normal, Divide(texture, textureScale));
                texture.Y = 1;
                AddVertex(Helpers.Vector3DToPoint3D(normal * radius + new Vector3D(0, -1, 0) * height),
                    normal, Divide(texture, textureScale));
            }

            // Tube
            for (int i = 0; i < tessellation; i++)
            {
                // Two triangles per segment: top i, bottom i, top i+1, and then bottom i, bottom
                // i+1, top i+1.
                AddIndex(i*2);
                AddIndex(i*2 + 1);
                AddIndex(i*2 + 2);

                AddIndex(i*2 + 1);
                AddIndex(i*2 + 3);
                AddIndex(i*2 + 2);
            }

            // The caps get their own vertices rather than sharing the rim's, so their normals
            // point along Y instead of outward.
            CreateCap(tessellation, height, radius, new Vector3D(0, 1, 0));
            CreateCap(tessellation, height, radius, new Vector3D(0, -1, 0));
        }
    }
}
