/*
 * Edits a 3D point with three UpDown children, one per axis, and re-raises any child's Changed as
 * this control's parameterless Changed event. Value builds a new Point3D from the three child
 * values each time it is read, and writes X, Y and Z back to the children in that order. Data does
 * the same with the children's NamedNumber objects, as a fresh array ordered X, Y, Z.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Wpf3D;
using ParameterControls;

namespace WpfControls
{
    /// <summary>
    /// Interaction logic for Point3DControl.xaml
    /// </summary>
    public partial class Point3DControl : UserControl
    {
        /// <summary>
        /// Starts with an empty handler so the forwarding methods can call Changed() without a null
        /// check, even when nobody has subscribed.
        /// </summary>
        public event Action Changed = delegate { };

        public Point3DControl()
        {
            InitializeComponent();
            upDownX.Changed += upDownX_Changed;
            upDownY.Changed += upDownY_Changed;
            // The subscriptions come after InitializeComponent because that call is what creates
            // the upDown fields from the XAML.
            upDownZ.Changed += upDownZ_Changed;
        }

        public UpDown UpDownX { get { return upDownX; } }
        public UpDown UpDownY { get { return upDownY; } }
        public UpDown UpDownZ { get { return upDownZ; } }

        void upDownZ_Changed()
        {
            Changed();
        }

        void upDownY_Changed()
        {
            Changed();
        }

        void upDownX_Changed()
        {
            Changed();
        }

        public System.Windows.Media.Media3D.Point3D Value
        {
            get
            {
                // Point3D is a struct, so callers get a snapshot; changing its X does not reach
                // the control, and Value must be assigned again instead.
                return new System.Windows.Media.Media3D.Point3D(upDownX.Value, upDownY.Value, upDownZ.Value);
            }
            set
            {
                upDownX.Value = value.X;
                upDownY.Value = value.Y;
                upDownZ.Value = value.Z;
            }
        }

        public NamedNumber[] Data
        {
            get
            {
                return new NamedNumber[] {upDownX.Data, upDownY.Data, upDownZ.Data};
            }
            set
            {
                // Needs at least three elements, in X, Y, Z order; a shorter array throws partway
                // through, after the earlier axes have already been assigned.
                upDownX.Data = value[0];
                upDownY.Data = value[1];
                upDownZ.Data = value[2];
            }
        }
    }
}
