using Functional;
using System.Linq;

namespace Tensors
{
  ///<summary>
  /// An object composed of the product of N dimensions.
  ///</summary>
  public class Tensor<T>
  {
    /// <summary>
    /// Flat storage in row-major order, where the last dimension varies fastest.
    /// </summary>
    public T[] components;
    public int[] componentsPerDimension;

    public Tensor()
    {

    }

    /// <summary>
    /// Array of components per dimension
    /// if inComponentsPerDimension = [2,3,4] 
    /// And we make a tensor like this:
    /// Tensor outTen
    /// outTen.GetComponent(0,0,0) -> set value A
    /// outTen.GetComponent(1,0,0) -> set value B
    /// This indicates that moving by 1 index in D0 goes from A to B
    /// 
    /// outTen.GetComponent(0,1,0) -> set value C
    /// Moving by one index in D1 goes from A to C
    /// 
    /// outTen.GetComponent(0,0,1) -> set value D
    /// Moving by one index in D2 goes from A to D
    /// </summary>
    /// <param name="inComponentsPerDimension"></param>
    public Tensor(int[] inComponentsPerDimension)
    {
      // The sizes are copied through Maps.Map, so later changes to the caller's array do not
      // resize this tensor.
      componentsPerDimension = Maps.Map(inComponentsPerDimension);
      // With sizes [2,3,4] this holds 24 components, and an empty size array gives a single
      // component.
      components = new T[Tensor.TotalComponentsFromDimensionSizes(componentsPerDimension)];
    }

    public int TotalComponents
    {
      // This is recomputed on every read, so it tracks any reassignment of componentsPerDimension.
      get { return Tensor.TotalComponentsFromDimensionSizes(componentsPerDimension); }
    }

    public int Dimensions
    {
      get
      {
        return componentsPerDimension.Length;
      }
    }

    public T GetComponent(int[] indexes)
    {
      return Tensor.GetComponent(indexes, components, componentsPerDimension);
    }

    public void SetComponent(int[] indexes,T value)
    {
      Tensor.SetComponent(indexes, value, ref components, componentsPerDimension);
    }
  }
  
  /// <summary>
  /// Helper class for operations on tensor objects.
  /// </summary>
  public class Tensor
  {
    public static Tensor<TOut> Map<TIn, TOut>(Tensor<TIn> inputValues, System.Func<TIn, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = new Tensor<TOut>();
      // The output takes its sizes from the input, and components line up by flat position, so the
      // layout is unchanged.
      outputTensor.componentsPerDimension = Maps.Map(inputValues.componentsPerDimension);
      outputTensor.components = Maps.Map(inputValues.components, mapFunction);
      return outputTensor;
    }

    public static Tensor<TOut> Map<TIn1, TIn2, TOut>(Tensor<TIn1> inputValues1, TIn2 inputValue2, System.Func<TIn1, TIn2, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = new Tensor<TOut>();
      outputTensor.componentsPerDimension = Maps.Map(inputValues1.componentsPerDimension);
      outputTensor.components = Maps.Map(inputValues1.components, inputValue2, mapFunction);
      return outputTensor;
    }

    public static Tensor<TOut> Map<TIn1, TIn2, TOut>(Tensor<TIn1> inputValues1, Tensor<TIn2> inputValues2, System.Func<TIn1, TIn2, TOut> mapFunction)
    {
      Tensor<TOut> outputTensor = new Tensor<TOut>();
      outputTensor.componentsPerDimension = Maps.Map(inputValues1.componentsPerDimension);
      // Only the first tensor's sizes are used, so both inputs are expected to have the same
      // shape.
      outputTensor.components = Maps.Map(inputValues1.components, inputValues2.components, mapFunction);
      return outputTensor;
    }
    
    /// <summary>
    /// Multiply all the values in an array.
    /// </summary>
    /// <param name="inComponentsPerDimension"></param>
    /// <returns></returns>
    public static int TotalComponentsFromDimensionSizes(int[] inComponentsPerDimension)
    {
      // Starts at 1, so no dimensions gives 1 and any dimension of size 0 gives 0, and the product
      // is not checked for overflow.
      int outTotal = 1;
      for (int i = 0; i < inComponentsPerDimension.Length; i++)
      {
        outTotal *= inComponentsPerDimension[i];
      }
      return outTotal;
    }

    public static T GetComponent<T>(int[] indexes, T[] components, int[] inComponentsPerDimension)
    {
      return components[ ComponentIndex(indexes, inComponentsPerDimension)];
    }

    public static void SetComponent<T>(int[] indexes,T value, ref T[] components,int[] inComponentsPerDimension)
    {
      components[ ComponentIndex(indexes,inComponentsPerDimension)] = value;
    }

    /// <summary>
    /// Row-major offset: with sizes [2,3,4], the index (1,2,3) gives 3 + 2*4 + 1*12 = 23.
    /// </summary>
    public static int ComponentIndex(int[] indexes, int[] inComponentsPerDimension)
    {
      int outIndex = 0;
      int pitch = 1;
      // Walks from the last dimension, growing pitch by each size, and the first dimension's size
      // is never used, so indexes are not bounds-checked here.
      for (int i = indexes.Length - 1; i >= 0; i--)
      {
        //the amount of components that make up one step.
        outIndex += pitch * indexes[i];
        pitch *= inComponentsPerDimension[i];
      }
      return outIndex;
    }

    /// <summary>
    /// Lists every index tuple in row-major order, so component k holds the tuple whose
    /// ComponentIndex is k.
    /// </summary>
    public static Tensor<int[]> IndexTensor(int [] inComponentsPerDimension)
    {
      int n;
      int[] currentDim = new int[inComponentsPerDimension.Length];
      int totalComponents = TotalComponentsFromDimensionSizes(inComponentsPerDimension);
      Tensor<int[]> outTen = new Tensor<int[]>();
      // The caller's size array is stored directly, not copied, unlike in the Tensor constructor.
      outTen.componentsPerDimension = inComponentsPerDimension;
      outTen.components = new int[totalComponents][];

      int currentComponent = 0;
      
      // Starting the last digit at -1 makes the first increment produce all zeros.
      currentDim[currentDim.Length - 1] = -1;
      for (currentComponent = 0; currentComponent < totalComponents; currentComponent++)
      {
        n = inComponentsPerDimension.Length - 1;
        // This is an odometer: the last digit is incremented and carries leftward whenever it
        // reaches its dimension size.
        while (true)
        {
          currentDim[n]++;
          if (currentDim[n] == inComponentsPerDimension[n])
          {
            currentDim[n] = 0;
            n--;
            if (n >= 0)
              continue;
          }
          break;
        }

        // The tuple is copied because currentDim keeps changing on later passes.
        outTen.components[currentComponent] = Maps.Map(currentDim);
      }
      return outTen;
    }
  }
}
