/*
 * Wraps a two-dimensional tensor as a matrix indexed by row and column, with dimension 0 as rows
 * and dimension 1 as columns. The static helpers either fill a new matrix cell by cell from an
 * index function or hand element-wise mapping to Tensor.Map and wrap the resulting tensor.
 * InterpolateMatrix builds a grid of coordinate pairs from two interpolators.
 */
using System;

namespace Tensors
{
  public class Matrix<T>
  {
    public Tensor<T> tensor;

    public Matrix(int inTotalRows, int inTotalColumns)
    {
      tensor = new Tensor<T>(new int[] { inTotalRows,inTotalColumns});
    }

    public Matrix(Tensor<T> inTensor)
    {
      tensor = inTensor;
    }

    /// <summary>
    /// Leaves tensor null, so it must be assigned before any accessor or size property is used.
    /// </summary>
    public Matrix()
    {

    }

    public T GetComponent(int rowIndex, int colIndex)
    {
      return tensor.GetComponent(IndexesToArray(rowIndex, colIndex));
    }

    public int GetIndex(int rowIndex, int colIndex)
    {
      // Rows are stored one after another: index = row * TotalColumns + column, so (2,1) in a 3 by
      // 4 matrix is 9.
      return Tensor.ComponentIndex(new int[] { rowIndex, colIndex }, tensor.componentsPerDimension);
    }

    public void SetComponent(int rowIndex, int colIndex, T component)
    {
      tensor.SetComponent(IndexesToArray(rowIndex,colIndex), component);
    }

    public int[] IndexesToArray(int totalRows, int totalColumns)
    {
      return new int[] { totalRows, totalColumns };
    }

    public T[] Components { get { return tensor.components; } }
    public int TotalRows { get { return tensor.componentsPerDimension[0]; } }
    public int TotalColumns { get { return tensor.componentsPerDimension[1]; } }
  }

  /// <summary>
  /// Helper class for operations on matrix objects.
  /// using row and columns for indexing.
  /// </summary>
  public class Matrix
  {
    private static void Map(int totalU, int totalV, Action<int, int> mapFunction)
    {
      for (int u = 0; u < totalU; u++)
      {
        for (int v = 0; v < totalV; v++)
        {
          mapFunction(u, v);
        }
      }
    }

    /// <summary>
    /// Fills a Matrix with values from a mapping function.
    /// </summary>
    /// <typeparam name="T">Matrix type.</typeparam>
    /// <param name="totalU">The total rows for the output matrix.</param>
    /// <param name="totalV">The total columns for the ouput matrix.</param>
    /// <param name="mapFunction">Maps</param>
    /// <returns></returns>
    public static Matrix<T> Map<T>(int totalU, int totalV, Func<int, int, T> mapFunction)
    {
      Matrix<T> lOut = new Matrix<T>(totalU, totalV);
      // Rows form the outer loop and columns the inner, so mapFunction is called in the same order
      // the components are stored.
      Map(totalU,totalV, (u,v) => lOut.SetComponent(u,v,mapFunction(u,v)));
      return lOut;
    }

    public static Matrix<TOut> Map<TIn, TOut>(Matrix<TIn> inputs, Func<TIn, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = Tensor.Map(inputs.tensor, mapFunction);
      return new Matrix<TOut>(outputTensor);
    }

    public static Matrix<TOut> Map<TIn1, TIn2, TOut>(Matrix<TIn1> inputs1, TIn2 input2, Func<TIn1, TIn2, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = Tensor.Map(inputs1.tensor, input2, mapFunction);
      return new Matrix<TOut>(outputTensor);
    }

    public static Matrix<TOut> Map<TIn1, TIn2, TOut>(Matrix<TIn1> inputs1, Matrix<TIn2> inputs2, Func<TIn1, TIn2, TOut> mapFunction)
    {
      // The result's shape comes from inputs1 only; inputs2 contributes only its components.
      Tensor<TOut> outputTensor = Tensor.Map(inputs1.tensor, inputs2.tensor, mapFunction);
      return new Matrix<TOut>(outputTensor);
    }

    public static Matrix<double[]> InterpolateMatrix(Interpolator interpolatorU, Interpolator interpolatorV)
    {
      Interpolator[] interpolators = new Interpolator[] { interpolatorU, interpolatorV };
      // Cell (u,v) holds [U value u, V value v]; for U with 2 segments over 0 to 1 and V with 1
      // segment over 0 to 1, the matrix is 3 by 2 and cell (2,1) is [1,1].
      Tensor<double[]> tensor = Interpolator.InterpolateTensor( interpolators);
      return new Matrix<double[]>(tensor);
    }
  }
}
