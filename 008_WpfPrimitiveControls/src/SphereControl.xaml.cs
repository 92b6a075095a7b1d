/*
 * Edits a sphere's diameter and tessellation count through two up-down fields and packs them into
 * a SphereDefinition. A change in either field re-raises the control's Changed event, after which
 * listeners read Value to get a newly built definition.
 */
using ParameterControls;
using System;
using System.Windows;
using System.Windows.Controls;
using WpfPrimitives;

namespace WpfPrimitiveControls
{
    /// <summary>
    /// Interaction logic for SphereControl.xaml
    /// </summary>
    public partial class SphereControl : System.Windows.Controls.UserControl
    {
        public SphereControl()
        {
            InitializeComponent();

            this.upDownDiameter.Changed += upDownDiameter_Changed;
            this.upDownTesselations.Changed += upDownTesselations_Changed;
        }

        public event Action Changed;

        void upDownTesselations_Changed()
        {
            Changed?.Invoke();
        }

        void upDownDiameter_Changed()
        {
            Changed?.Invoke();
        }

        public SphereDefinition Value
        {
            get
            {
                SphereDefinition sphereDefinition = new SphereDefinition();
                sphereDefinition.diameter = upDownDiameter.Value;
                // Tessellation comes from IntegerValue, while the setter writes it back through
                // Value; diameter uses Value both ways.
                sphereDefinition.tessellation = upDownTesselations.IntegerValue;

                return sphereDefinition;
            }
            set
            {
                upDownDiameter.Value = value.diameter;
                upDownTesselations.Value = value.tessellation;
            }
        }
    }
}
