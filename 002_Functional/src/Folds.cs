/*
 * Reduces arrays either to one value or to the results of adjacent pairs, and tests boolean arrays
 * for any or all true or false. Each method is a standalone loop with no shared state.
 */
using System.Collections.Generic;

namespace Functional
{
    public class Folds
    {
        public static T Fold<T>(T[] inputs, System.Func<T, T, T> foldFunction)
        {
            // The first element seeds the accumulator, so an empty array throws
            // IndexOutOfRangeException and a one-element array comes back unchanged. For example,
            // summing {1,2,3} gives (1+2)+3 = 6.
            T res = inputs[0];
            int c;
            for (c = 1; c < inputs.Length; c++)
            {
                res = foldFunction(res, inputs[c]);
            }
            return res;
        }

        public static T2[] FoldToSegments<T1, T2>(T1[] inputs, System.Func<T1, T1, T2> foldFunction)
        {
            List<T2> outList = new List<T2>();
            // The loop stops one before the end, so n inputs give n-1 results and zero or one
            // input gives an empty array. For example, {1,4,9} with (a,b)=>b-a gives {3,5}.
            for (var c = 0; c < inputs.Length - 1; c++)
            {
                T2 res = foldFunction(inputs[c], inputs[c + 1]);
                outList.Add(res);
            }

            return outList.ToArray();
        }

        public static bool AnyTrue(bool[] inList)
        {
            if (inList.Length == 0) return false;
            for (var c = 0; c < inList.Length; c++)
            {
                if (inList[c]) return true;
            }

            return false;
        }

        public static bool AllTrue(bool[] inList)
        {
            // An empty array returns false in all four tests, so AllTrue and AllFalse are both
            // false for it.
            if (inList.Length == 0) return false;
            for (var c = 0; c < inList.Length; c++)
            {
                if (!inList[c]) return false;
            }

            return true;
        }

        public static bool AnyFalse(bool[] inList)
        {
            if (inList.Length == 0) return false;
            for (var c = 0; c < inList.Length; c++)
            {
                if (!inList[c]) return true;
            }

            return false;
        }

        public static bool AllFalse(bool[] inList)
        {
            if (inList.Length == 0) return false;
            for (var c = 0; c < inList.Length; c++)
            {
                if (inList[c]) return false;
            }

            return true;
        }
    }
}
