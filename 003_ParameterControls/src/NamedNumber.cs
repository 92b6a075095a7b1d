/*
 * Plain holders for control settings. NamedNumber carries a number's name, value, step size, drag
 * speed, rounding and number type, and NamedString pairs a name with a text parameter.
 */
using System;

namespace ParameterControls
    {
    public enum enumNumberType { Double, Integer, }

    public sealed class NamedNumber
        {
        /// <summary>
        /// numberType is not set here, so it keeps the enum default, Double, which is the member
        /// with value 0.
        /// </summary>
        public NamedNumber(string inName, double inValue, double inStepSize, double inDragSpeed, int inDecimalsToRoundTo)
            {
            name = inName;
            value = inValue;
            stepSize = inStepSize;
            dragSpeed = inDragSpeed;
            decimalsToRoundTo = inDecimalsToRoundTo;
            }

        public NamedNumber()
            {
            // These defaults give a Double that steps by 0.1, drags at speed 0.1 and rounds to 2
            // decimals.
            this.name = "";
            value = 0F;
            stepSize = 0.1;
            dragSpeed = 0.1;
            decimalsToRoundTo = 2;
            numberType = enumNumberType.Double;
            }

        public string name { get; set; }
        public double value { get; set; }
        public double stepSize { get; set; }
        public int decimalsToRoundTo { get; set; }
        public double dragSpeed { get; set; }
        public enumNumberType numberType { get; set; }
        }

    public sealed class NamedString
        {
        public NamedString(string inName, string inParameter)
            {
            name = inName;
            parameter = inParameter;
            }

        public string name { get; set; }
        public string parameter { get; set; }
        }
    }
