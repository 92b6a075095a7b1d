/*
 * Edits a box's three sizes through three up-down fields and turns them into a BoxDefinition on
 * request. Each field's Changed handler re-raises the control's single Changed event, so a
 * listener learns that some size moved but not which axis, and reads Value to get the new size.
 */
using ParameterControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Media3D;
using WpfPrimitives;

namespace WpfPrimitiveControls
{
    /// <summary>
    /// Interaction logic for BoxControl.xaml
    /// </summary>
    public partial class BoxControl : System.Windows.Controls.UserControl
    {
        public BoxControl()
        {
            InitializeComponent();
            this.upDownX.Changed += upDownX_Changed;
            this.upDownY.Changed += upDownY_Changed;
            this.upDownZ.Changed += upDownZ_Changed;
        }

        /// <summary>
        /// Raised with no arguments after any one of the three fields reports a change; nothing is
        /// invoked when there are no subscribers.
        /// </summary>
        public event Action Changed;

        void upDownZ_Changed() 
        {
            Changed?.Invoke();
        }

        void upDownY_Changed()
        {
            Changed?.Invoke();
        }

        void upDownX_Changed()
        {
            Changed?.Invoke();
        }

        /// <summary>
        /// The getter builds a fresh BoxDefinition on each read, so changing the returned object
        /// does not update the fields.
        /// </summary>
        public BoxDefinition Value
        {
            get
            {
                BoxDefinition boxDefinition = new BoxDefinition();
                boxDefinition.size = new Vector3D(upDownX.Value, upDownY.Value, upDownZ.Value);
                return boxDefinition;
            }
            set
            {
                // Only the size vector is copied out; X, Y and Z go to upDownX, upDownY and
                // upDownZ in that order, matching how the getter builds the vector.
                this.upDownX.Value = value.size.X;
                this.upDownY.Value = value.size.Y;
                this.upDownZ.Value = value.size.Z;
            }
        }

    }
}
