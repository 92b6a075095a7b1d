/*
 * Two-dimensional counterpart of the axis editors. Two UpDown children for X and Y back a
 * System.Windows.Vector through Value and a two-element NamedNumber array through Data. A change
 * in either child is re-raised as this control's Changed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ParameterControls;

namespace WpfControls
{
    /// <summary>
    /// Interaction logic for VectorControl.xaml
    /// </summary>
    public partial class VectorControl : UserControl
    {
        /// <summary>
        /// The empty delegate means Changed() is safe to invoke before any subscriber attaches.
        /// </summary>
        public event Action Changed = delegate { };

        public VectorControl()
        {
            InitializeComponent();
            upDownX.Changed += upDownX_Changed;
            upDownY.Changed += upDownY_Changed;
        }

        void upDownY_Changed()
        {
            Changed();
        }

        void upDownX_Changed()
        {
            Changed();
        }

        public UpDown UpDownX { get { return upDownX; } }
        public UpDown UpDownY { get { return upDownY; } }

        public Vector Value
        {
            get
            {
                // Returns a new Vector struct each time, so changes to it must be assigned back
                // through Value.
                return new Vector (upDownX.Value,upDownY.Value);
            }
            set
            {
                upDownX.Value = value.X;
                upDownY.Value = value.Y;
            }
        }
        public NamedNumber[] Data
        {
            get
            {
                return new NamedNumber[] {upDownX.Data, upDownY.Data};
            }
            set
            {
                // Only elements 0 and 1 are read; extra elements are ignored, and an array of
                // fewer than two throws.
                upDownX.Data = value[0];
                upDownY.Data = value[1];
            }
        }
    }
}
