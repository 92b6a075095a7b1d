/*
 * Holds a box's serializable size, a unit cube by default, with constructors for a uniform edge, a
 * vector or three edges, each tagging the definition as a box.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;

namespace WpfPrimitives
{
    [Serializable]
    public class BoxDefinition : PrimitiveDefinition
    {
        public Vector3D size = new Vector3D(1,1,1);

        public BoxDefinition()
        {

            primitiveType = PrimitiveType.Box;
        }

        public BoxDefinition(double inSize)
        {
            primitiveType = PrimitiveType.Box;
            size = new Vector3D(inSize, inSize, inSize);
        }

        public BoxDefinition(Vector3D inSize)
        {
            primitiveType = PrimitiveType.Box;
            size = inSize;
        }

        public BoxDefinition(double inX, double inY, double inZ)
        {
            primitiveType = PrimitiveType.Box;
            size = new Vector3D(inX, inY, inZ);
        }

        public override double BoundingSphereRadius
        {
            get
            {
                // Half the diagonal reaches the farthest corner from the centre: size (2,2,2)
                // gives the length of (1,1,1), about 1.732.
                return (size / 2).Length;
            }
        }
    }
}
