/*
 * Copies coordinates between WPF points and vectors, keeping X, Y and Z unchanged in either
 * direction.
 */
using System.Windows.Media.Media3D;

namespace Wpf3D
{
    public class Helpers
    {
        public static Point3D Vector3DToPoint3D(Vector3D inV)
        {
            return new Point3D(inV.X, inV.Y, inV.Z);
        }

        public static Vector3D Point3DToVector3D(Point3D inP)
        {
            return new Vector3D(inP.X, inP.Y, inP.Z);
        }
    }
}
