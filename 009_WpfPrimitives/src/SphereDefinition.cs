/*
 * Holds serializable sphere settings, a diameter of 1 and 64 segments by default, and tags itself
 * as a sphere in every constructor.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace WpfPrimitives
{
    [Serializable]    
    public class SphereDefinition : PrimitiveDefinition
    {
        public double diameter = 1;
        public int tessellation = 64;

        public SphereDefinition()
        {
            primitiveType = PrimitiveType.Sphere;
        }

        public SphereDefinition(double inDiameter)
        {
            primitiveType = PrimitiveType.Sphere;
            diameter = inDiameter;
        }

        public SphereDefinition(double inDiameter, int inTessellation)
        {
            tessellation = inTessellation;
            primitiveType = PrimitiveType.Sphere;
            diameter = inDiameter;
        }

        public override double BoundingSphereRadius
        {
            get
            {
                // The sphere is centred on the origin, so its own radius bounds it: diameter 2
                // gives 1.
                return diameter / 2;
            }
        }
    }
}
