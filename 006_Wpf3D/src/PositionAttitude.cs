/*
 * Pairs a point with a yaw/pitch/roll attitude and turns the pair into one WPF transform for
 * placing an object.
 */
using System;
using System.Windows.Media.Media3D;

namespace Wpf3D
{
    [Serializable]
    public class PositionAttitude
    {
        public Point3D position;
        public YawPitchRoll attitude;

        public PositionAttitude()
        {
            position = new Point3D();
            attitude = new YawPitchRoll();
        }

        public PositionAttitude(Point3D inPosition, YawPitchRoll inAttitude)
        {
            position = inPosition;
            attitude = inAttitude;
        }

        /// <summary>
        /// Transform3DGroup applies its children in order, so the object is rotated about its own
        /// origin first and then moved to position. The attitude angles are read as degrees.
        /// </summary>
        public static Transform3D PositionAttitudeToMatrix(PositionAttitude positionAttitude)
        {
            TranslateTransform3D trans = new TranslateTransform3D(positionAttitude.position.X, positionAttitude.position.Y, positionAttitude.position.Z);
            Transform3D rotation = YawPitchRoll.YawPitchRollToMatrix(positionAttitude.attitude);
            Transform3DGroup group = new Transform3DGroup();
            group.Children.Add(rotation);
            group.Children.Add(trans);
            return group;
        }


    }
}
