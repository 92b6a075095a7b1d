/*
 * Drives a WPF PerspectiveCamera from keyboard state polled once per frame, in one of three
 * movement modes plus an off mode. The owner calls Update with the seconds since the last frame.
 * Update reads the held keys, advances the yaw, pitch, distance or position stored for the current
 * mode, and writes the result to camera, or in rotateModel mode to modelRotation and modelForward.
 * ResetCamera returns every mode's state and the camera to a start pose, but leaves
 * currentCameraMode as it is. All angles are kept in degrees, as the WPF rotation types expect.
 */
using System;
using System.Windows.Media.Media3D;
using System.Windows.Input;
using System.Windows.Media;

namespace Wpf3D
{
    [Serializable]
    public class CameraKeyed
    {
        /// <summary>
        /// Each mode keeps its own angle and distance fields, so switching modes without
        /// ResetCamera resumes the other mode where it was left.
        /// </summary>
        public enum CameraMode
        {
            free,
            orbit,
            rotateModel,
            off
        };

        /// <summary>
        /// Initialized before the constructor body runs, so ResetCamera can already write its
        /// position and directions.
        /// </summary>
        [NonSerialized]
        public PerspectiveCamera camera = CreateDefaultCamera();

        public CameraMode currentCameraMode = CameraMode.orbit;
        double orbitalYaw = 0;
        double orbitalPitch = 0;
        public double orbitalDistance = 5;
        public double rotationDistance = 5;

        double freeYaw = 0;
        double rotationYaw = 0;
        double rotationPitch = 0;

        public double freeDistance = 5;
        public double orbitalDistanceIncrement = 5.0;
        public double rotationDistanceIncrement = 5.0;

        Point3D freePosition;
        private double speed = 1;

        /// <summary>
        /// Degrees per second for yaw and pitch; a frame with elapsed 0.05 turns by 1 degree.
        /// </summary>
        public double attitudeIncrement =20.0; //20 degs/sec

        /// <summary>
        /// Replaced on every rotateModel update and read by the hosting control each frame as the
        /// world transform; other modes leave it at its last value.
        /// </summary>
        [NonSerialized]
        public Transform3D modelRotation = new RotateTransform3D();
        Vector3D modelForward;
        /// <summary>
        /// In orbit mode this is the camera look vector, whose length after Update equals
        /// orbitalDistance rather than 1. In rotateModel mode it is the model-rotated -Z axis. Free
        /// and off modes give the fixed vector (-1,-1,-1).
        /// </summary>
        public Vector3D Forward
        {
            get
            {
                if (currentCameraMode == CameraMode.orbit)
                {
                    return camera.LookDirection;
                }
                else if (currentCameraMode == CameraMode.rotateModel)
                {
                    return modelForward;
                }
                else return new Vector3D(-1, -1, -1);
            }
        }

        public CameraKeyed()
        {
            ResetCamera();
        }

        public void ResetCamera()
        {
            orbitalYaw = 0;
            orbitalPitch= 0;
            rotationYaw=0;
            rotationPitch=0;
            freeYaw=0;
            modelRotation = Transform3D.Identity;
            Vector3D v = new Vector3D(0, 0, -1);
            modelForward = modelRotation.Transform(v);
            orbitalDistance = 5;
            rotationDistance = 5;
            freeDistance = 5;
            freePosition = new Point3D(0, 0, freeDistance);
            orbitalDistanceIncrement = 5;
            rotationDistanceIncrement = 5;
            // The camera starts 5 units out on +Z looking at the origin, overriding the 20 units
            // set by CreateDefaultCamera.
            camera.Position = new Point3D(0, 0, rotationDistance);
            camera.LookDirection = new Vector3D(0, 0, -1);
            camera.UpDirection = new Vector3D(0, 1, 0);
        }

        public void Update(double elapsed)
        {
            if (currentCameraMode == CameraMode.off)
            {
                return;
            }


            if(currentCameraMode == CameraMode.orbit)
            {
                if (Keyboard.IsKeyDown(Key.D))
                {
                    orbitalYaw += attitudeIncrement * elapsed;
                }
                if (Keyboard.IsKeyDown(Key.A))
                {
                    orbitalYaw -= attitudeIncrement * elapsed;
                }
                if (Keyboard.IsKeyDown(Key.W))
                {
                    orbitalPitch -= attitudeIncrement * elapsed;
                }
                if (Keyboard.IsKeyDown(Key.S))
                {
                    orbitalPitch += attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.K))                
                {
                    orbitalDistance += orbitalDistanceIncrement*elapsed;
                }
                if (Keyboard.IsKeyDown(Key.I))
                {
                    orbitalDistance-= orbitalDistanceIncrement*elapsed;
                    if (orbitalDistance < 0.1)
                    {
                        orbitalDistance = 0.1f;
                    }
                }
                // The offset (0,0,-d) is pitched about X, then yawed about Y, and the camera is
                // placed at its negation so it always looks at the origin from distance d.
                // Example: yaw 90, pitch 0, d 5 gives look (-5,0,0) and position (5,0,0).
                RotateTransform3D pitch = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(1, 0, 0), orbitalPitch));
                RotateTransform3D yaw = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), orbitalYaw));
                Vector3D lookAt = new Vector3D(0, 0, -orbitalDistance);
                lookAt = pitch.Transform(lookAt);
                lookAt = yaw.Transform(lookAt);
                camera.LookDirection = lookAt;
                camera.Position = new Point3D(-lookAt.X, -lookAt.Y, -lookAt.Z);
            }

            if (currentCameraMode == CameraMode.free)
            {
                // Free mode turns only about Y, so the view stays level; A increases yaw here, the
                // reverse of orbit.
                if (Keyboard.IsKeyDown(Key.A))
                {
                    freeYaw += attitudeIncrement * elapsed;
                }
                if (Keyboard.IsKeyDown(Key.D))
                {
                    freeYaw -= attitudeIncrement * elapsed;
                }


                RotateTransform3D q = new RotateTransform3D(new AxisAngleRotation3D(new Vector3D(0, 1, 0), freeYaw));
                Vector3D L = new Vector3D(0, 0, -1);
                L = q.Transform(L);
                camera.LookDirection = L;

                if (Keyboard.IsKeyDown(Key.I))
                {
                    freePosition.Y += speed * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.K))
                {
                    freePosition.Y -= speed * elapsed;
                }

                Vector3D lookDir = L;
                // S scales L itself, not the vector W already scaled, so holding both cancels.
                if (Keyboard.IsKeyDown(Key.W))
                {
                    
                    lookDir *= speed * elapsed;
                    freePosition += lookDir;
                }

                if (Keyboard.IsKeyDown(Key.S))
                {
                    lookDir = L * -speed * elapsed;
                    freePosition += lookDir;
                }

                // freePosition holds the camera position between frames, so movement accumulates
                // until ResetCamera puts it back at (0,0,5).
                camera.Position = freePosition;
            }

            //Rotate the view model
            if (currentCameraMode == CameraMode.rotateModel)
            {
                // rotateModel uses the same keys as orbit, but they turn the model and set its
                // distance while the camera keeps its direction.
                if (Keyboard.IsKeyDown(Key.D))
                {
                    rotationYaw += attitudeIncrement * elapsed;
                }
                if (Keyboard.IsKeyDown(Key.A))
                {
                    rotationYaw -= attitudeIncrement * elapsed;
                }
                if (Keyboard.IsKeyDown(Key.W))
                {
                    rotationPitch -= attitudeIncrement * elapsed;
                }
                if (Keyboard.IsKeyDown(Key.S))
                {
                    rotationPitch += attitudeIncrement * elapsed;
                }

                if (Keyboard.IsKeyDown(Key.K))
                {
                    rotationDistance+= rotationDistanceIncrement*elapsed;
                }
                if (Keyboard.IsKeyDown(Key.I))
                {
                    rotationDistance-= rotationDistanceIncrement*elapsed;
                    if (rotationDistance < 0.1)
                    {
                        rotationDistance = 0.1f;
                    }
                }

                // Matrix3D.Rotate appends, so points are yawed about Y first and then pitched
                // about the fixed X axis.
                Matrix3D modelMatrix = Matrix3D.Identity;
                modelMatrix.Rotate(new Quaternion(new Vector3D(0, 1, 0), rotationYaw));
                modelMatrix.Rotate(new Quaternion(new Vector3D(1, 0, 0), rotationPitch));
                MatrixTransform3D modelTransform = new MatrixTransform3D(modelMatrix);
                
                modelRotation= modelTransform;
                Vector3D forward = new Vector3D(0, 0, -1);
                modelForward = modelRotation.Transform(forward);

                // Only the distance on +Z changes; LookDirection is not touched here, so it keeps
                // whatever the last reset or mode left.
                camera.Position = new Point3D(0, 0, rotationDistance);
            }
        }

        /// <summary>
        /// Builds the camera given to the field initializer: 20 units out on +Z looking down -Z, a
        /// 70 degree field of view, and clipping from 0.1 to 10000.
        /// </summary>
        public static PerspectiveCamera CreateDefaultCamera()
        {
            //Define PerspectiveCamera
            PerspectiveCamera PC = new PerspectiveCamera();
            Point3D newPos = new Point3D();
            newPos.X = 0;
            newPos.Y = 0;
            newPos.Z = 20;
            Vector3D newLookDir = new Vector3D();
            newLookDir.X = 0;
            newLookDir.Y = 0;
            newLookDir.Z = -1;
            PC.Position = newPos;
            PC.LookDirection = newLookDir;
            PC.FarPlaneDistance = 10000.0f;
            PC.UpDirection = new Vector3D(0, 1, 0);

            PC.NearPlaneDistance = .1;
            PC.FieldOfView = 70.0f;

            return PC;
        }
    }
}
