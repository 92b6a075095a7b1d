using System;

namespace ParameterControls
    {
    public sealed class RoundToStepSize
        {
        /// <summary>
        /// Nearest multiple of stepSize: 0.27 with step 0.1 is 3 steps, about 0.3, carrying any
        /// binary error of the product. A step of 0 gives NaN.
        /// </summary>
        public static double Round(double roundMe, double stepSize)
            {
            double divided = roundMe / stepSize;
            double roundedToInteger = Math.Round(divided);
            double byStepSize = roundedToInteger * stepSize;

            return byStepSize;
            }

        /// <summary>
        /// returns 2 if the value is 0.21
        /// </summary>
        public static int NumberOfDecimalPlaces(double inDouble)
            {
            // Uses the current culture; where the decimal separator is not '.', or the text is in
            // exponent form, the count is 0.
            string asString = System.Convert.ToString(inDouble);

            //count the number of characters to the left of the decimal point
            int index = asString.IndexOf(".");

            if(index > 0) //if a . was found in the string
                {
                string afterPoint = asString.Substring(index + 1);
                return afterPoint.Length;
                }

                    return 0;

            }
        }
    }
