/*
 * Applies a function to every cell of a two-dimensional grid and returns a new grid of the
 * results. Grids can be rectangular arrays or lists of rows. Each variant passes the cell alone,
 * the cell plus one fixed scalar, or the cells at the same position in two grids. Dimensions are
 * always taken from the first grid. Rows are walked in the outer loop and columns in the inner
 * one, so the function sees cells in row-major order.
 */
using System.Collections.Generic;

namespace Functional
{
    public class MatrixMaps
    {
        public static T3[,] Map<T1, T2, T3>(T1[,] inMatrix, T2 inScalar, System.Func<T1, T2, T3> inFunction)
        {
            // GetUpperBound plus one is the length of a zero-based dimension; for example, a 3x4
            // array gives xLen 3 and yLen 4.
            var xLen = inMatrix.GetUpperBound(0) + 1;
            var yLen = inMatrix.GetUpperBound(1) + 1;
            T3[,] outMatrix = new T3[xLen, yLen];
            for (int c = 0; c < xLen; c++)
            {
                int d = 0;
                while (d < yLen)
                {
                    outMatrix[c, d] = inFunction(inMatrix[c, d], inScalar);
                    d++;
                }
            }

            return outMatrix;
        }

        public static T3[,] Map<T1, T2, T3>(T1[,] inMatrix1, T2[,] inMatrix2, System.Func<T1, T2, T3> inFunction)
        {
            var xLen = inMatrix1.GetUpperBound(0) + 1;
            var yLen = inMatrix1.GetUpperBound(1) + 1;
            T3[,] outMatrix = new T3[xLen, yLen];
            for (int c = 0; c < xLen; c++)
            {
                int d = 0;
                while (d < yLen)
                {
                    // inMatrix2 must be at least as large in both dimensions, or indexing throws
                    // IndexOutOfRangeException. Any extra cells in it are ignored.
                    outMatrix[c, d] = inFunction(inMatrix1[c, d], inMatrix2[c, d]);
                    d++;
                }
            }

            return outMatrix;
        }

        public static T2[,] Map<T1, T2>(T1[,] inMatrix, System.Func<T1, T2> inFunction)
        {
            var xLen = inMatrix.GetUpperBound(0) + 1;
            var yLen = inMatrix.GetUpperBound(1) + 1;
            T2[,] outMatrix = new T2[xLen, yLen];
            for (int c = 0; c < xLen; c++)
            {
                int d = 0;
                while (d < yLen)
                {
                    outMatrix[c, d] = inFunction(inMatrix[c, d]);
                    d++;
                }
            }

            return outMatrix;
        }

        public static List<List<T2>> Map<T1, T2>(List<List<T1>> inMatrix, System.Func<T1, T2> inFunction)
        {
            var xLen = inMatrix.Count;
            // The column count is read from row 0 only. An empty outer list throws
            // ArgumentOutOfRangeException, a shorter later row throws it too, and a longer row is
            // cut to row 0's length.
            var yLen = inMatrix[0].Count;
            List<List<T2>> outMatrix = new List<List<T2>>();
            for (int c = 0; c < xLen; c++)
            {
                // Each output row is a new list, so the result shares no row lists with the input.
                List<T2> thisRow = new List<T2>();
                List<T1> inRow = inMatrix[c];
                for (int d = 0; d < yLen; d++)
                {
                    thisRow.Add(inFunction(inRow[d]));
                }

                outMatrix.Add(thisRow);
            }

            return outMatrix;
        }

        public static List<List<T3>> Map<T1, T2, T3>(List<List<T1>> inMatrix, T2 inScalar, System.Func<T1, T2, T3> inFunction)
        {
            var xLen = inMatrix.Count;
            var yLen = inMatrix[0].Count;
            List<List<T3>> outMatrix = new List<List<T3>>();
            for (int c = 0; c < xLen; c++)
            {
                List<T3> thisRow = new List<T3>();
                List<T1> inRow = inMatrix[c];
                for (int d = 0; d < yLen; d++)
                {
                    thisRow.Add(inFunction(inRow[d], inScalar));
                }

                outMatrix.Add(thisRow);
            }

            return outMatrix;
        }

        public static List<List<T3>> Map<T1, T2, T3>(List<List<T1>> inMatrix1, List<List<T2>> inMatrix2, System.Func<T1, T2, T3> inFunction)
        {
            var xLen = inMatrix1.Count;
            var yLen = inMatrix1[0].Count;
            List<List<T3>> outMatrix = new List<List<T3>>();
            for (int c = 0; c < xLen; c++)
            {
                List<T3> thisRow = new List<T3>();
                List<T1> inRow1 = inMatrix1[c];
                // Rows are paired by index, so inMatrix2 needs at least as many rows, each at
                // least yLen long.
                List<T2> inRow2 = inMatrix2[c];
                for (int d = 0; d < yLen; d++)
                {
                    thisRow.Add(inFunction(inRow1[d], inRow2[d]));
                }

                outMatrix.Add(thisRow);
            }

            return outMatrix;
        }
    }
}
