/*
 * Edits an orientation with three UpDown children for yaw, pitch and roll, and re-raises each
 * child's Changed as this control's own event. Value and Data both use the order yaw, pitch, roll
 * when packing and unpacking. After wiring the handlers, the constructor sets each child's
 * NamedDouble step size to 5.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ParameterControls;
using Wpf3D;

namespace WpfControls
{
    /// <summary>
    /// Interaction logic for YawPitchRollControl.xaml
    /// </summary>
    public partial class YawPitchRollControl : UserControl
    {
        /// <summary>
        /// The no-op delegate lets the forwarding handlers call Changed() unconditionally.
        /// </summary>
        public event Action Changed = delegate { };
        public YawPitchRollControl()
        {
            InitializeComponent();
            upDownYaw.Changed +=upDownYaw_Changed;
            upDownPitch.Changed += upDownPitch_Changed;
            upDownRoll.Changed += upDownRoll_Changed;
            // This runs after InitializeComponent, so it replaces any step size the children
            // received while the XAML was loaded.
            upDownYaw.NamedDouble.stepSize = 5;
            upDownPitch.NamedDouble.stepSize = 5;
            upDownRoll.NamedDouble.stepSize = 5;
        }

        public UpDown UpDownYaw { get { return upDownYaw; } }
        public UpDown UpDownPitch { get { return upDownPitch; } }
        public UpDown UpDownRoll { get { return upDownRoll; } }

        void upDownRoll_Changed()
        {
            Changed();
        }

        void upDownPitch_Changed()
        {
            Changed();
        }

        void upDownYaw_Changed()
        {
            Changed();
        }

        public YawPitchRoll Value
        {
            get
            {
                // Arguments are passed as yaw, pitch, roll, which is the same order Data uses for
                // its array.
                return new YawPitchRoll(upDownYaw.Value, upDownPitch.Value, upDownRoll.Value);
            }
            set
            {
                upDownYaw.Value = value.Yaw;
                upDownPitch.Value = value.Pitch;
                upDownRoll.Value = value.Roll;
            }
        }

        public NamedNumber[] Data
        {
            get
            {
                return new NamedNumber[] { upDownYaw.Data ,upDownPitch.Data, upDownRoll.Data};
            }
            set
            {
                // Index 0 is yaw, 1 is pitch and 2 is roll, matching the getter's order; an array
                // shorter than three throws after the earlier angles are already set.
                upDownYaw.Data = value[0];
                upDownPitch.Data = value[1];
                upDownRoll.Data = value[2];
            }
        }


        
    }
}
