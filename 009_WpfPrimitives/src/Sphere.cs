/*
 * Builds a UV sphere centred on the origin. It adds a bottom pole vertex at index 0, then
 * tessellation+1 latitude rings of 2·tessellation+1 vertices each, then a top pole vertex. It then
 * emits two triangles for each quad between neighbouring rings. Ring i, column j sits at index 1 +
 * i·(horizontalSegments+1) + j, which the index loops reproduce.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using Wpf3D;

namespace WpfPrimitives
{
    public class Sphere : Primitive
    {
        public Sphere (SphereDefinition definition) :
            this(definition.diameter, definition.tessellation, definition.textureScale)
        {

        }

        public Sphere(double diameter, int tessellation, Point inTextureScale)
        {
            textureScale = inTextureScale;

            // Below three segments the rings cannot form a closed surface.
            if (tessellation < 3) throw new ArgumentOutOfRangeException("tessellation");

            int verticalSegments = tessellation;
            // There are twice as many longitude steps as latitude steps, since longitude spans 2π
            // and latitude π. Tessellation 3 gives 4 rings of 7 vertices, 30 vertices in all and
            // 36 triangles.
            int horizontalSegments = tessellation*2;

            double radius = diameter/2;

            // Start with a single vertex at the bottom of the sphere.
            Point texture = new Point(1,1);
            AddVertex(Helpers.Vector3DToPoint3D(new Vector3D(0, -1, 0) * radius), new Vector3D(0, -1, 0), Divide(texture,textureScale));

            // Create rings of vertices at progressively higher latitudes.
            for (int i = 0; i <= verticalSegments; i++)
            {
                // Runs from −π/2 at i = 0 to π/2 at i = verticalSegments, so the first and last
                // rings collapse onto the poles.
                double latitude = ((i*Math.PI)/verticalSegments) - Math.PI/2;
                double dy = Math.Sin(latitude);
                double dxz = Math.Cos(latitude);

                // Create a single ring of vertices at this latitude.
                for (int j = 0; j <= horizontalSegments; j++)
                {
                    // j = horizontalSegments repeats j = 0 in position but with texture X 1,
                    // closing the seam.
                    double longitude = j*Math.PI*2/horizontalSegments;
                    double dx = Math.Cos(longitude)*dxz;
                    double dz = Math.Sin(longitude)*dxz;

                    Vector3D normal = new Vector3D(dx, dy, dz);
                    // Texture Y falls from 0 on the bottom ring to −1 on the top ring before the
                    // scale is applied.
                    texture = new Point((double)j / horizontalSegments, -(double)i / verticalSegments);

                    // On a sphere the unit normal is also the direction to the surface point, so
                    // scaling it by the radius gives the position.
                    AddVertex(Helpers.Vector3DToPoint3D(normal * radius), normal, Divide(texture,textureScale));
                }
            }

            // Finalize the top off with a single vertex at the top.
            texture = new Point(0, 0);
            AddVertex(Helpers.Vector3DToPoint3D(new Vector3D(0, 1, 0) * radius), new Vector3D(0, 1, 0),
                Divide(texture, textureScale));

            // Fill the sphere body with triangles joining each pair of latitude rings.
            for (int i = 0; i < verticalSegments; i++)
            {
                for (int j = 0; j < horizontalSegments; j++)
                {
                    int nextI = i + 1;
                    int nextJ = j + 1;

                    // With horizontalSegments 6, i 0 and j 0, this quad emits 2, 8, 1 and then 9,
                    // 8, 2.
                    AddIndex(1 + (i * (horizontalSegments + 1)) + nextJ);
                    AddIndex(1 + (nextI * (horizontalSegments + 1)) + j);
                    AddIndex(1 + (i * (horizontalSegments + 1)) + j);

                    AddIndex(1 + (nextI * (horizontalSegments + 1)) + nextJ);
                    AddIndex(1 + (nextI * (horizontalSegments + 1)) + j);
                    AddIndex(1 + (i * (horizontalSegments + 1)) + nextJ);

                }
            }
        }
    }
}
