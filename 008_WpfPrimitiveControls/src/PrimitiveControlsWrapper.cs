/*
 * Holds one instance of each of the four primitive editors and routes writes, reads and control
 * selection by PrimitiveType. SetValue loads a definition into the matching editor and records its
 * kind. GetValue later reads from the editor named by that recorded kind, so SetValue must run
 * first for a read to reach the intended editor. Each editor's Changed event is relayed as its own
 * kind-specific event.
 */
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using WpfPrimitives;

namespace WpfPrimitiveControls
{
    public class PrimitiveControlsWrapper
    {
        // Expose Controls
        public BoxControl boxControl = new BoxControl();
        public CylinderControl cylinderControl = new CylinderControl();
        public SphereControl sphereControl = new SphereControl();
        public ConeControl coneControl = new ConeControl();

        // Expose Changed events
        public event Action BoxChanged;
        public event Action CylinderChanged;
        public event Action SphereChanged;
        public event Action ConeChanged;

        // PrimitiveType
        public PrimitiveType primitiveType;

        /// <summary>
        /// All four editors are subscribed once, so changes are relayed even from editors whose
        /// kind is not the recorded one.
        /// </summary>
        public PrimitiveControlsWrapper()
        {
            coneControl.Changed += coneControl_Changed;
            boxControl.Changed += boxControl_Changed;
            cylinderControl.Changed += cylinderControl_Changed;
            sphereControl.Changed += sphereControl_Changed;
        }

        public void SetValue(PrimitiveType inPrimitiveType, PrimitiveDefinition primitiveDefinition)
        {
            // The definition must be the class matching inPrimitiveType; a mismatched one makes
            // the cast throw InvalidCastException before primitiveType is updated, so the previous
            // kind stays recorded.
            if (inPrimitiveType == PrimitiveType.Box)
            {
                boxControl.Value = (BoxDefinition)primitiveDefinition;
            }
            else if (inPrimitiveType == PrimitiveType.Cylinder)
            {
                cylinderControl.Value = (CylinderDefinition)primitiveDefinition;
            }
            else if (inPrimitiveType == PrimitiveType.Sphere)
            {
                sphereControl.Value = (SphereDefinition)primitiveDefinition;
            }
            else if (inPrimitiveType == PrimitiveType.Cone)
            {
                coneControl.Value = (ConeDefinition)primitiveDefinition;
            }

            // Recorded even when inPrimitiveType matches none of the four kinds; then no editor is
            // touched and GetValue() returns null.
            this.primitiveType = inPrimitiveType;
        }

        public PrimitiveDefinition GetValue()
        {
            if (primitiveType == PrimitiveType.Box)
            {
                return this.boxControl.Value;
            }
            else if (primitiveType == PrimitiveType.Cylinder)
            {
                return this.cylinderControl.Value;
            }
            else if (primitiveType == PrimitiveType.Sphere)
            {
                return this.sphereControl.Value;
            }
            else if (primitiveType == PrimitiveType.Cone)
            {
                return this.coneControl.Value;
            }

            return null;
        }

        public PrimitiveDefinition GetValue(string name, Point textureScale)
        {
            // Each editor builds a fresh definition on every read, so setting name and
            // textureScale here leaves the editors unchanged; this expects primitiveType to name
            // one of the four kinds, since otherwise GetValue() yields null.
            PrimitiveDefinition primitiveDefinition = GetValue();
            primitiveDefinition.name = name;
            primitiveDefinition.textureScale = textureScale;
            return primitiveDefinition;
        }

        /// <summary>
        /// The parameter hides the primitiveType field, so choosing a control neither reads nor
        /// changes the recorded kind; an unmatched kind returns null.
        /// </summary>
        public System.Windows.Controls.UserControl SelectControl(PrimitiveType primitiveType)
        {
            if (primitiveType == PrimitiveType.Box)
            {
                return this.boxControl;
            }
            else if (primitiveType == PrimitiveType.Cylinder)
            {
                return this.cylinderControl;
            }
            else if (primitiveType == PrimitiveType.Sphere)
            {
                return this.sphereControl;
            }
            else if (primitiveType == PrimitiveType.Cone)
            {
                return this.coneControl;
            }

            return null;
        }

        void sphereControl_Changed()
        {
            SphereChanged?.Invoke();
        }

        void cylinderControl_Changed()
        {
            CylinderChanged?.Invoke();
        }

        void boxControl_Changed()
        {
            BoxChanged?.Invoke();
        }

        void coneControl_Changed()
        {
            ConeChanged?.Invoke();
        }
    }
}
