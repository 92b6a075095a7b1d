/*
 * Accumulates a triangle mesh as parallel lists of position/normal/texture tuples and vertex
 * indices, which subclass constructors fill through the protected helpers. Build picks the
 * subclass from a definition's type tag. GetCircleVector and CreateCap supply the ring and fan
 * geometry the round shapes share. Indices are absolute positions in the vertex list, so shapes
 * write them relative to CurrentVertex before adding the vertices they point at.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using Wpf3D;

namespace WpfPrimitives
{
    public class Primitive
    {
        /// <summary>
        /// Each entry holds one vertex's position, normal and texture coordinate.
        /// </summary>
        public List<Tuple<Point3D, Vector3D, Point>> vertices = new List<Tuple<Point3D, Vector3D, Point>>();
        /// <summary>
        /// Consecutive triples form triangles and index into vertices.
        /// </summary>
        public List<int> indices = new List<int>();
        /// <summary>
        /// Counts AddVertex calls, so it matches vertices.Count as long as vertices are added only
        /// through AddVertex.
        /// </summary>
        public int currentVertex = 0;
        /// <summary>
        /// Subclasses divide texture coordinates by this, so (2,2) squeezes the 0 to 1 range into 0
        /// to 0.5.
        /// </summary>
        public Point textureScale = new Point(1,1);

        public static Primitive Build(PrimitiveDefinition primitiveDefinition)
        {
            // The casts throw InvalidCastException when the tag does not match the definition's
            // runtime type.
            if (primitiveDefinition.primitiveType == PrimitiveType.Box)
            {
                return new Box((BoxDefinition) primitiveDefinition);
            }

            if (primitiveDefinition.primitiveType == PrimitiveType.Cylinder)
            {
                return new Cylinder((CylinderDefinition) primitiveDefinition);
            }

            if (primitiveDefinition.primitiveType == PrimitiveType.Sphere)
            {
                return new Sphere((SphereDefinition)primitiveDefinition);
            }

            if (primitiveDefinition.primitiveType == PrimitiveType.Cone)
            {
                return new Cone((ConeDefinition) primitiveDefinition);
            }

            // Any other tag is treated as a box.
            return new Box((BoxDefinition) primitiveDefinition);
        }

        protected void AddVertex(Point3D position, Vector3D normal)
        {
            // Both coordinates come from normal.X: X of −1 maps to 0, 0 to 0.5 and 1 to 1, each
            // then scaled by textureScale.
            Point texture = new Point(
                (Math.Asin(normal.X) / Math.PI + .5) * textureScale.X,
                (Math.Asin(normal.X) / Math.PI + .5) * textureScale.Y);

            AddVertex(position, normal, texture);
        }

        protected void AddVertex(Point3D position, Vector3D normal, Point textureCoordinate)
        {
            vertices.Add(new Tuple<Point3D, Vector3D, Point>(position, normal, textureCoordinate));
            currentVertex++;
        }


        protected void AddIndex(int index)
        {
            indices.Add(index);
        }

        protected int CurrentVertex
        {
            get {
                return currentVertex;
            }
        }

        protected static Vector3D GetCircleVector(int i, int tessellation)
        {
            // Steps around the full circle in the XZ plane: i = 0 gives (1,0,0), i =
            // tessellation/4 gives (0,0,1), and i = tessellation returns to the start.
            double angle = i * Math.PI * 2 / tessellation;

            double dx = Math.Cos(angle);
            double dz = Math.Sin(angle);

            var normal = new Vector3D(dx, 0, dz);
            normal.Normalize();

            return normal;
        }

        public void CreateCap(int tessellation, double height, double radius, Vector3D normal)
        {
            // Triangles
            for (int i = 0; i < tessellation - 2; i++)
            {
                // Winding is reversed for caps whose normal points down, so the top and bottom
                // caps face opposite ways.
                if (normal.Y > 0)
                {
                    AddIndex(CurrentVertex);
                    AddIndex(CurrentVertex + (i + 1) % tessellation);
                    AddIndex(CurrentVertex + (i + 2) % tessellation);
                }
                else
                {
                    AddIndex(CurrentVertex);
                    AddIndex(CurrentVertex + (i + 2) % tessellation);
                    AddIndex(CurrentVertex + (i + 1) % tessellation);
                }
            }

            // Cap
            Point cap = new Point();
            for (int i = 0; i < tessellation; i++)
            {
                // The ring sits at height along the cap normal, so a negative-Y normal places it
                // below the origin; every cap vertex gets texture (0,0).
                Vector3D vector = GetCircleVector(i, tessellation) * radius + normal * (height);
                Point3D point = Helpers.Vector3DToPoint3D(vector);

                AddVertex(point, normal, cap);
            }
        }

        public static Point Divide(Point v1, Point v2)
        {
            // Works component-wise; a zero in v2 gives infinite or NaN coordinates under double
            // arithmetic.
            return new Point(v1.X / v2.X, v1.Y / v2.Y);
        }
   
    }
}
