/*
 * Holds three attitude angles and converts them between radians and degrees, from a direction
 * vector or a quaternion, and into a WPF rotation transform. FromVector and the quaternion helpers
 * produce radians, while YawPitchRollToMatrix feeds the values to WPF rotations that take degrees,
 * so a RadiansToDegrees call is needed between them. The operators work on each angle separately.
 */
using System;
using System.Windows.Media.Media3D;
using System.Windows;

namespace Wpf3D
{
    [Serializable]
    public struct YawPitchRoll
    {
        public double Yaw;
        public double Pitch;
        public double Roll;

        public YawPitchRoll(double inYaw, double inPitch, double inRoll)
        {
            Yaw = inYaw;
            Pitch = inPitch;
            Roll = inRoll;
        }

        /// <summary>
        /// Roll is left at 0. Yaw is measured from the -Z direction and pitch is the elevation
        /// above the XZ plane. For example, (-1,0,0) gives yaw π/2 and pitch 0, and (1,1,0) gives
        /// yaw -π/2 and pitch π/4.
        /// </summary>
        public static YawPitchRoll FromVector(Vector3D inVector)
        {
            YawPitchRoll tmp = new YawPitchRoll();

                tmp.Yaw = Math.Atan2(-inVector.X, -inVector.Z);
                Vector v = new Vector(inVector.X, inVector.Z);
                tmp.Pitch = Math.Atan2(inVector.Y, v.Length);

            return tmp;
        }

        public static YawPitchRoll DegreesToRadians(YawPitchRoll inYawPitchRoll)
        {
            return new YawPitchRoll {
Yaw = DegreesToRadians(inYawPitchRoll.Yaw),
Pitch = DegreesToRadians(inYawPitchRoll.Pitch),
Roll = DegreesToRadians(inYawPitchRoll.Roll) };
        }

        /// <summary>
        /// Example: 180 gives 180/360*2π = π.
        /// </summary>
        public static double DegreesToRadians(double inDegrees)
        {
            return (inDegrees / 360) * 2 * Math.PI;
        }

        public static YawPitchRoll RadiansToDegrees(YawPitchRoll inYawPitchRoll)
        {
            return new YawPitchRoll
            {
                Yaw = RadiansToDegrees(inYawPitchRoll.Yaw),
                Pitch = RadiansToDegrees(inYawPitchRoll.Pitch),
                Roll = RadiansToDegrees(inYawPitchRoll.Roll)
            };
        }

        /// <summary>
        /// Inverse of DegreesToRadians: π gives π/2π*360 = 180.
        /// </summary>
        public static double RadiansToDegrees(double inRadians)
        {
            return (inRadians / (Math.PI * 2)) * 360;
        }

        /// <summary>
        /// Applies roll about -Z, then pitch about X, then yaw about -Y, in that child order. The
        /// negative axes make positive roll and yaw turn opposite to right-handed rotations about
        /// +Z and +Y.
        /// </summary>
        public static Transform3D YawPitchRollToMatrix(YawPitchRoll inYawPitchRoll)
        {
            AxisAngleRotation3D rollRotation = new AxisAngleRotation3D(new Vector3D(0, 0, -1), inYawPitchRoll.Roll);
            AxisAngleRotation3D pitchRotation = new AxisAngleRotation3D(new Vector3D(1, 0, 0), inYawPitchRoll.Pitch);
            AxisAngleRotation3D yawRotation = new AxisAngleRotation3D(new Vector3D(0, -1, 0), inYawPitchRoll.Yaw);
            RotateTransform3D rollRotate = new RotateTransform3D(rollRotation);
            RotateTransform3D pitchRotate = new RotateTransform3D(pitchRotation);
            RotateTransform3D yawRotate = new RotateTransform3D(yawRotation);
            Transform3DGroup rotations = new Transform3DGroup();
            rotations.Children.Add(rollRotate);
            rotations.Children.Add(pitchRotate);
            rotations.Children.Add(yawRotate);
            return rotations;
        }

        /// <summary>
        /// The three Get methods convert quaternion components to angles in radians; for the
        /// identity (0,0,0,1) all three return 0.
        /// </summary>
        public static double GetPitch(double x, double y, double z, double w)
        {
            return System.Math.Atan2(2 * (y * z + w * x), w * w - x * x - y * y + z * z);
        }

        public static double GetYaw(double x, double y, double z, double w)
        {
            // Math.Asin returns NaN when its argument leaves [-1,1], which a non-unit quaternion
            // can cause.
            return System.Math.Asin(-2.0 * (x * z - w * y));
        }

        public static double GetRoll(double x, double y, double z, double w)
        {
            return System.Math.Atan2(2 * (x * y + w * z), w * w + x * x - y * y - z * z);
        }

        /// <summary>
        /// Reads the components of a WPF Quaternion; the result is in radians.
        /// </summary>
        public static YawPitchRoll QuaternionToYawPitchRoll(System.Windows.Media.Media3D.Quaternion quaternion)
        {
            return new YawPitchRoll
            {
                Yaw = YawPitchRoll.GetYaw(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W),
                Pitch = YawPitchRoll.GetPitch(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W),
                Roll = YawPitchRoll.GetRoll(quaternion.X, quaternion.Y, quaternion.Z, quaternion.W)
            };
        }

        /// <summary>
        /// Divides each element of the YawPitchRoll by the given value
        /// </summary>
        /// <param name="yawPitchRoll">YawPitchRoll</param>
        /// <param name="divideByMe">The divisor applied to yaw, pitch and roll</param>
        /// <returns>YawPitchRoll</returns>
        public static YawPitchRoll operator /(YawPitchRoll yawPitchRoll, double divideByMe)
        {
            // A zero divisor gives infinities or NaN under double arithmetic, not an exception.
            return new YawPitchRoll
            {
                Yaw = yawPitchRoll.Yaw / divideByMe,
                Pitch = yawPitchRoll.Pitch / divideByMe,
                Roll = yawPitchRoll.Roll / divideByMe
            };
        }

        public static YawPitchRoll operator *(YawPitchRoll yawPitchRoll, double multiplyByMe)
        {
            return new YawPitchRoll
            {
                Yaw = yawPitchRoll.Yaw * multiplyByMe,
                Pitch = yawPitchRoll.Pitch * multiplyByMe,
                Roll = yawPitchRoll.Roll * multiplyByMe
            };
        }

        /// <summary>
        /// Adds angles pairwise without wrapping, so 350 plus 20 degrees stays 370.
        /// </summary>
        public static YawPitchRoll operator +(YawPitchRoll yawPitchRoll1, YawPitchRoll yawPitchRoll2)
        {
            return new YawPitchRoll
            {
                Yaw = yawPitchRoll1.Yaw + yawPitchRoll2.Yaw,
                Pitch = yawPitchRoll1.Pitch + yawPitchRoll2.Pitch,
                Roll = yawPitchRoll1.Roll + yawPitchRoll2.Roll
            };
        }
    }
}
