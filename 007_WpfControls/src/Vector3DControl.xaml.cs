/*
 * Edits a 3D vector with three UpDown children for X, Y and Z, and re-raises each child's Changed
 * as this control's own event. Value converts between the children and a Vector3D, and Data
 * converts between them and an array of the children's NamedNumber objects. Both always use the
 * order X, Y, Z. The UpDownX/Y/Z properties expose the children so that callers can configure them
 * directly.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ParameterControls;
using Wpf3D;

namespace WpfControls
{
    /// <summary>
    /// Interaction logic for Vector3DControl.xaml
    /// </summary>
    public partial class Vector3DControl : UserControl
    {
        /// <summary>
        /// Initialised with a no-op delegate, so raising it never needs a null check.
        /// </summary>
        public event Action Changed = delegate { };

        public Vector3DControl()
        {
            InitializeComponent();
            upDownX.Changed += upDownX_Changed;
            upDownY.Changed += upDownY_Changed;
            upDownZ.Changed += upDownZ_Changed;
        }

        public UpDown UpDownX {  get { return upDownX; } }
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

        public System.Windows.Media.Media3D.Vector3D Value
        {
            get
            {
                // Vector3D is a value type, so this returns a copy; editing the copy leaves the
                // control unchanged.
                return new System.Windows.Media.Media3D.Vector3D(upDownX.Value, upDownY.Value, upDownZ.Value);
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
                // A new array is built on every read, so replacing its elements does not swap the
                // children's NamedNumber objects.
                return new NamedNumber[] {upDownX.Data, upDownY.Data, upDownZ.Data} ;
            }
            set
            {
                // Reads indices 0 to 2 only; fewer than three elements throws once a missing index
                // is reached, with the earlier axes already assigned.
                upDownX.Data = value[0];
                upDownY.Data = value[1];
                upDownZ.Data = value[2];
            }
        }
    }
}
