/*
 * Wraps a three-dimensional tensor as a voxel grid indexed by x, y and z, which map to tensor
 * dimensions 0, 1 and 2. The static helpers either fill a new grid from an index function in
 * storage order or hand element-wise mapping to Tensor.Map and wrap the result. InterpolateVoxels
 * builds a grid of coordinate triples from three interpolators.
 */
using System;

namespace Tensors
{
  ///<summary>
  ///Three dimensional tensor.
  ///</summary>
  public class Voxels<T>
  {
    public Tensor<T> tensor;

    public Voxels(int inTotalX, int inTotalY, int inTotalZ)
    {
      tensor = new Tensor<T>(new int[] { inTotalX,inTotalY,inTotalZ});
    }

    public Voxels(Tensor<T> inTensor)
    {
      tensor = inTensor;
    }

    /// <summary>
    /// Leaves tensor null, so it must be assigned before any accessor, index or size property is
    /// used.
    /// </summary>
    public Voxels()
    {

    }

    public T GetComponent(int xIndex, int yIndex, int zIndex)
    {
      return tensor.GetComponent(IndexesToArray(xIndex, yIndex, zIndex));
    }

    public int GetIndex(int xIndex, int yIndex, int zIndex)
    {
      // z varies fastest: index = (x * TotalY + y) * TotalZ + z, so (1,2,3) in a 2 by 3 by 4 grid
      // gives 23, the last component.
      return Tensor.ComponentIndex(new int[] { xIndex, yIndex, zIndex }, tensor.componentsPerDimension);
    }

    public void SetComponent(int xIndex,int yIndex,int zIndex,T component)
    {
      tensor.SetComponent(IndexesToArray(xIndex, yIndex, zIndex), component);
    }

    public int[] IndexesToArray(int xIndex, int yIndex, int zIndex)
    {
      return new int[] { xIndex, yIndex, zIndex };
    }

    public T[] Components { get { return tensor.components; } }
    public int TotalX { get { return tensor.componentsPerDimension[0]; } }
    public int TotalY { get { return tensor.componentsPerDimension[1]; } }
    public int TotalZ { get { return tensor.componentsPerDimension[2]; } }
  }

  /// <summary>
  /// Helper class for operations on voxel objects.
  /// </summary>
  public class Voxels
  {
    private static void Map(int totalU, int totalV,int totalW, Action<int, int,int> mapFunction)
    {
      for (int u = 0; u < totalU; u++)
      {
        for (int v = 0; v < totalV; v++)
        {
          // w is the innermost loop, matching the order in which components are stored, so the
          // calls run through storage in order.
          for (int w = 0; w < totalW; w++)
          {
            mapFunction(u, v, w);
          }
        }
      }
    }

    /// <summary>
    /// Fills a voxel grid with values from a mapping function over all indexes below totalU, totalV, totalW.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="totalU"></param>
    /// <param name="totalV"></param>
    /// <param name="totalW"></param>
    /// <param name="mapFunction"></param>
    /// <returns></returns>
    public static Voxels<T> Map<T>(int totalU, int totalV,int totalW , Func<int,int,int,T> mapFunction)
    {
      Voxels<T> lOut = new Voxels<T>(totalU, totalV,totalW);
      // The grid is sized before filling, and mapFunction is called once for each (u,v,w), with
      // its result stored in that cell.
      Map(totalU, totalV,totalW, (u,v,w) => lOut.SetComponent(u, v,w, mapFunction(u,v,w)));
      return lOut;
    }

    public static Voxels<TOut> Map<TIn,TOut>(Voxels<TIn> inputs, Func<TIn, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = Tensor.Map(inputs.tensor, mapFunction);
      return new Voxels<TOut>(outputTensor);
    }

    public static Voxels<TOut> Map<TIn1, TIn2, TOut>(Voxels<TIn1> inputs1, TIn2 input2, Func<TIn1, TIn2, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = Tensor.Map(inputs1.tensor, input2, mapFunction);
      return new Voxels<TOut>(outputTensor);
    }

    /// <summary>
    /// The result's shape comes from inputs1 only; inputs2 contributes only its components.
    /// </summary>
    public static Voxels<TOut> Map<TIn1, TIn2, TOut>(Voxels<TIn1> inputs1, Voxels<TIn2> inputs2, Func<TIn1, TIn2, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = Tensor.Map(inputs1.tensor, inputs2.tensor, mapFunction);
      return new Voxels<TOut>(outputTensor);
    }
    
    public static Voxels<double[]> InterpolateVoxels(Interpolator interpolatorU, Interpolator interpolatorV, Interpolator interpolatorW)
    {
      Interpolator[] interpolators = new Interpolator[] { interpolatorU, interpolatorV ,interpolatorW};
      // Voxel (x,y,z) holds [U value x, V value y, W value z]; each axis has its interpolator's
      // TotalPoints cells, so segments 4, 2 and 0 give a 5 by 3 by 1 grid.
      Tensor<double[]> tensor = Interpolator.InterpolateTensor(interpolators);
      return new Voxels<double[]>(tensor);
    }
  }
}
