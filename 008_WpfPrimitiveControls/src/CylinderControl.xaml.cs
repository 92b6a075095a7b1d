/*
 * Edits a cylinder's height, diameter and tessellation count through three up-down fields and
 * converts them to and from a CylinderDefinition. A change in any of the three fields is forwarded
 * as one argument-less Changed event, so subscribers must read Value to learn what the new
 * parameters are.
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
    /// Interaction logic for CylinderControl.xaml
    /// </summary>
    public partial class CylinderControl : System.Windows.Controls.UserControl
    {
        public CylinderControl()
        {
            InitializeComponent();

            this.upDownHeight.Changed += upDownHeight_Changed;
            this.upDownDiameter.Changed += upDownDiameter_Changed;
            this.upDownTesselations.Changed += upDownTesselations_Changed;
        }

        /// <summary>
        /// Fired by whichever of the three field handlers runs; the null-conditional call skips it
        /// when no handler is attached.
        /// </summary>
        public event Action Changed;

        void upDownTesselations_Changed()
        {
            Changed?.Invoke();
        }

        void upDownDiameter_Changed()
        {
            Changed?.Invoke();
        }

        void upDownHeight_Changed()
        {
            Changed?.Invoke();
        }

        public CylinderDefinition Value
        {
            get
            {
                CylinderDefinition cylinderDefinition = new CylinderDefinition();
                cylinderDefinition.height = upDownHeight.Value;
                cylinderDefinition.diameter = upDownDiameter.Value;
                // Only tessellation goes through IntegerValue; on the way back in, the setter
                // assigns it to the field's Value like the other two.
                cylinderDefinition.tessellation = upDownTesselations.IntegerValue;

                return cylinderDefinition;
            }
            set
            {
                upDownHeight.Value = value.height;
                upDownDiameter.Value = value.diameter;
                upDownTesselations.Value = value.tessellation;
            }
        }
    }
}
