/*
 * Edits a cone's height, diameter and tessellation count through three up-down fields and packs
 * them into a ConeDefinition. The constructor subscribes to the fields only after
 * InitializeComponent, which creates them. Any field's change re-raises the single Changed event,
 * and listeners then read Value.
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
    /// Interaction logic for ConeControl.xaml
    /// </summary>
    public partial class ConeControl : System.Windows.Controls.UserControl
    {
        public ConeControl()
        {
            InitializeComponent();

            this.upDownHeight.Changed += upDownHeight_Changed;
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

        void upDownHeight_Changed()
        {
            Changed?.Invoke();
        }

        public ConeDefinition Value
        {
            get
            {
                // A new definition is built on every read, so edits to the returned object never
                // reach the fields.
                ConeDefinition coneDefinition = new ConeDefinition();
                coneDefinition.height = upDownHeight.Value;
                coneDefinition.diameter = upDownDiameter.Value;
                // Tessellation is read through IntegerValue while height and diameter use Value;
                // the setter writes it back through Value.
                coneDefinition.tessellation = upDownTesselations.IntegerValue;

                return coneDefinition;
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
