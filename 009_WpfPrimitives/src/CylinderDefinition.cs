/*
 * Holds serializable cylinder settings (height, diameter and segment count, defaulting to 1, 1 and
 * 64) and reports the radius of a sphere around the centred cylinder.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace WpfPrimitives
{
    [Serializable]
    public class CylinderDefinition : PrimitiveDefinition
    {
        public double height = 1;
        public double diameter = 1;
        public int tessellation = 64;

        public CylinderDefinition()
        {            
            primitiveType = PrimitiveType.Cylinder;
        }

        public CylinderDefinition(double inHeight, double inDiameter)
        {
            height = inHeight;
            diameter = inDiameter;
            primitiveType = PrimitiveType.Cylinder;
        }

        public CylinderDefinition(double inHeight, double inDiameter, int inTesselation)
        {
            height = inHeight;
            diameter = inDiameter;
            // Not range-checked here; the Cylinder constructor throws for values below 3.
            tessellation = inTesselation;
            primitiveType = PrimitiveType.Cylinder;
        }

        public override double BoundingSphereRadius
        {
            get
            {
                double radius = diameter / 2;
                double halfHeight = height / 2;
                // Distance from the centre to a point on either end's rim: height 1 and diameter 1
                // give √(0.25 + 0.25) ≈ 0.707.
                return Math.Sqrt(halfHeight * halfHeight + radius * radius);
            }
        }
    }
}
