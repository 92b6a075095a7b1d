using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace WpfPrimitives
{
    /// <summary>
    /// Serializable cone settings. The defaults are height 1 and diameter 1 with 64 segments.
    /// </summary>
    [Serializable]
    public class ConeDefinition : PrimitiveDefinition
    {
        public double height = 1;
        public double diameter = 1;
        public int tessellation = 64;

        public ConeDefinition()
        {
            primitiveType = PrimitiveType.Cone;
        }

        public ConeDefinition(double inHeight, double inDiameter)
        {
            height = inHeight;
            diameter = inDiameter;
            primitiveType = PrimitiveType.Cone;
        }

        public ConeDefinition(double inHeight, double inDiameter, int inTessellation)
        {
            tessellation = inTessellation;
            height = inHeight;
            diameter = inDiameter;
            primitiveType = PrimitiveType.Cone;
        }


        /// <summary>
        /// Combines half the height with the base radius. For example, height 1 and diameter 1 give
        /// sqrt(0.25+0.25) ≈ 0.707.
        /// </summary>
        public override double BoundingSphereRadius
        {
            get
            {
                double halfRadius = diameter/2;
                double halfHeight = height/2;
                return Math.Sqrt(halfHeight*halfHeight + halfRadius*halfRadius);
            }
        }
    }
}
