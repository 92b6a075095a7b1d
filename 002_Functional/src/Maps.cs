/*
 * Builds new arrays and lists in several ways: from a count of freshly generated values, from one
 * wrapped item, as a copy of a sequence, or by transforming elements. A transform can take one
 * fixed extra argument or the same-index element of a second sequence. Every method allocates its
 * own output, sized from the count or from the first input, and fills it in index order. The
 * methods themselves only read their inputs.
 */
using System.Collections.Generic;

namespace Functional
{
    public class Maps
    {
        public static T[] Map<T>(int totalGenerations)
            where T : new()
        {
            // A negative count throws OverflowException at allocation, and zero gives an empty
            // array.
            T[] output = new T[totalGenerations];
            for (int c = 0; c < totalGenerations; c++)
            {
                // The parameterless constructor runs once per slot, so each element is a separate
                // instance.
                output[c] = new T();
            }

            return output;
        }

        public static T[] Map<T>(int totalGenerations, System.Func<T> generationFunction)
        {
            T[] output = new T[totalGenerations];
            for (int c = 0; c < totalGenerations; c++)
            {
                // The generator is called once per slot in index order. For example, a generator
                // returning ++n from n = 0 fills a count of 3 as {1,2,3}.
                output[c] = generationFunction();
            }

            return output;
        }

        public static T2[] Map<T1, T2>(T1 in1,int totalGenerations, System.Func<T1,T2> generationFunction)
        {
            T2[] output = new T2[totalGenerations];
            for (int c = 0; c < totalGenerations; c++)
            {
                // The same argument goes to every call, so outputs differ only if the function
                // keeps its own state.
                output[c] = generationFunction(in1);
            }

            return output;
        }

        public static T3[] Map<T1, T2, T3>(T1 in1, T2 in2,int totalGenerations, System.Func<T1, T2, T3> generationFunction)
        {
            T3[] output = new T3[totalGenerations];
            for (int c = 0; c < totalGenerations; c++)
            {
                output[c] = generationFunction(in1,in2);
            }

            return output;
        }

        //Maps a single item to an array
        public static T[] Map<T>(T input)
        {
            // Wraps the value in a one-element array, so 5 becomes {5}.
            T[] passMe1 = new T[1];
            passMe1[0] = input;
            return passMe1;
        }

        //Maps an array to an array
        public static T[] Map<T>(T[] inputs)
        {
            T[] output = new T[inputs.Length];
            // CopyTo copies element values, so for reference types the new array holds the same
            // objects as inputs.
            inputs.CopyTo(output, 0);
            return output;
        }

        //Map an list to an list
        public static List<T> Map<T>(List<T> inputs)
        {
            // The result is a new list object, so adding to or removing from one list leaves the
            // other's membership unchanged.
            List<T> outList = new List<T>();
            for (var c = 0; c < inputs.Count; c++)
            {
                outList.Add(inputs[c]);
            }

            return outList;
        }

        //Maps an array to an array with an added function
        public static TOut[] Map<TIn, TOut>(TIn[] inputs, System.Func<TIn, TOut> mapFunction)
        {
            TOut[] output = new TOut[inputs.Length];
            for (var c = 0; c < inputs.Length; c++)
            {
                output[c] = mapFunction(inputs[c]);
            }
            return output;
        }

        public static TOut[] Map<TIn1, TIn2, TOut>(TIn1[] inputs, TIn2 input, System.Func<TIn1, TIn2, TOut> mapFunction)
        {
            TOut[] output = new TOut[inputs.Length];
            for (var c = 0; c < inputs.Length; c++)
            {
                output[c] = mapFunction(inputs[c], input);
            }

            return output;
        }

        public static TOut[] Map<TIn1, TIn2, TOut>(TIn1[] inputs1, TIn2[] inputs2, System.Func<TIn1, TIn2, TOut> mapFunction)
        {
            // Output length is taken from inputs1, so a shorter inputs2 throws
            // IndexOutOfRangeException. This overload and MapTwoArrays behave the same.
            TOut[] output = new TOut[inputs1.Length];
            for (var c = 0; c < inputs1.Length; c++)
            {
                output[c] = mapFunction(inputs1[c], inputs2[c]);
            }

            return output;
        }

        public static TOut[] MapTwoArrays<TIn1, TIn2, TOut>(TIn1[] inputs1, TIn2[] inputs2, System.Func<TIn1, TIn2, TOut> mapFunction)
        {
            TOut[] output = new TOut[inputs1.Length];
            for (var c = 0; c < inputs1.Length; c++)
            {
                output[c] = mapFunction(inputs1[c], inputs2[c]);
            }

            return output;
        }

        //Maps an list to an list with an added function
        public static List<T2> Map<T1, T2>(List<T1> inList, System.Func<T1, T2> function)
        {
            List<T2> outList = new List<T2>();
            for (var c = 0; c < inList.Count; c++)
            {
                T2 outMe = function(inList[c]);
                outList.Add(outMe);
            }

            return outList;
        }

        public static List<T3> Map<T1, T2, T3>(List<T1> inList1, T2 t, System.Func<T1, T2, T3> function)
        {
            List<T3> outList = new List<T3>();
            for (var c = 0; c < inList1.Count; c++)
            {
                var inList1Element = inList1[c];
                T3 outMe = function(inList1Element, t);
                outList.Add(outMe);
            }

            return outList;
        }

        public static List<T3> Map<T1, T2, T3>(List<T1> inList1, List<T2> inList2, System.Func<T1, T2, T3> function)
        {
            List<T3> outList = new List<T3>();
            // The count comes from inList1. A shorter inList2 throws ArgumentOutOfRangeException,
            // and its extra items are ignored.
            for (var c = 0; c < inList1.Count; c++)
            {
                T3 outMe = function(inList1[c], inList2[c]);
                outList.Add(outMe);
            }

            return outList;
        }

        public static List<T3> MapTwoArrays<T1, T2, T3>(List<T1> inList1, List<T2> inList2, System.Func<T1, T2, T3> function)
        {
            List<T3> outList = new List<T3>();
            for (var c = 0; c < inList1.Count; c++)
            {
                T3 outMe = function(inList1[c], inList2[c]);
                outList.Add(outMe);
            }

            return outList;
        }
    }
}
