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
        /// The farther of the apex, 2/3 of the height above the origin, and the rim, a third of the
        /// height below it. For example, height 1 and diameter 1 give 2/3.
        /// </summary>
        public override double BoundingSphereRadius
        {
            get
            {
                double radius = diameter/2;
                double thirdHeight = height/3;
                return Math.Max(2*thirdHeight, Math.Sqrt(thirdHeight*thirdHeight + radius*radius));
            }
        }
    }
}
