/*
 * Combines a position editor and a rotation editor into one control. Its Value is a
 * PositionAttitude, and its Changed fires whenever either editor reports a change. Data pairs the
 * two editors' NamedNumber arrays in a Tuple, with position as Item1 and rotation as Item2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ParameterControls;
using Wpf3D;

namespace WpfControls
{
    /// <summary>
    /// Interaction logic for PositionAttitudeControl.xaml
    /// </summary>
    public partial class PositionAttitudeControl : UserControl
    {
        /// <summary>
        /// The empty default handler lets both forwarding methods raise Changed with no subscribers
        /// attached.
        /// </summary>
        public event Action Changed = delegate { };

        public PositionAttitudeControl()
        {
            InitializeComponent();
            positionSelectedControl.Changed += positionSelectedControl_Changed;
            rotateSelectedControl.Changed += rotateSelectedControl_Changed;
        }

        private void rotateSelectedControl_Changed()
        {
            Changed();
        }

        private void positionSelectedControl_Changed()
        {
            Changed();
        }

        public PositionAttitude Value
        {
            get
            {
                // Both editors are read at call time, so the returned object is a snapshot that
                // later edits do not update.
                return new PositionAttitude(positionSelectedControl.Value, rotateSelectedControl.Value);
            }
            set
            {
                // Position is written before attitude, so any handlers tied to the child editors
                // run in that order.
                positionSelectedControl.Value = value.position;
                rotateSelectedControl.Value = value.attitude;
            }
        }

        public Tuple<NamedNumber[], NamedNumber[]> Data
        {
            get
            {
                return new Tuple<NamedNumber[], NamedNumber[]>(positionSelectedControl.Data, rotateSelectedControl.Data);
            }
            set
            {
                // A null Tuple throws here, before either editor is touched.
                positionSelectedControl.Data = value.Item1;
                rotateSelectedControl.Data = value.Item2;
            }
        }
    }
}
