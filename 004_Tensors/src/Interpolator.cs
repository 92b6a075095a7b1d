/*
 * Builds evenly spaced values between a start and an end, one list per dimension, and combines
 * them into a tensor whose components are coordinate arrays. InterpolateTensor sizes each
 * dimension by TotalPoints and walks an index tensor of that shape. For each index tuple,
 * IndexesToDoubles picks one value per dimension from the matching list.
 */
using Functional;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Tensors
{
  public class Interpolator
  {
    public double start = -0.5f;
    public double end = 0.5f;
    public int segments = 10;
    
    public Interpolator(double inStart, double inEnd, int inSegments)
    {
      start = inStart;
      end = inEnd;
      segments = inSegments;
    }
    
    public Interpolator()
    {
      
    }

    /// <summary>
    /// From two doubles and several segments between them we make many
    /// double positions slowly increasing.
    /// Start
    /// Start + StepLength
    /// Start + StepLength * 2
    /// Start + StepLength * 3
    /// .
    /// .
    /// etc
    /// End
    /// 
    /// </summary>
    /// <param name="interpolator"></param>
    /// <returns>segments + 1</returns>
    public static double[] Interpolate(Interpolator interpolator)
    {
        //0 segments means only the midpoint between start and end.
        if(interpolator.segments == 0)
        {
            // With segments 0 the single point is the midpoint, e.g. -0.5 to 0.5 gives 0.0, which
            // keeps one value just as TotalPoints reports.
            return new double[] { (interpolator.end - interpolator.start) / 2d + interpolator.start };
        }
        // For -0.5 to 0.5 with 10 segments the step is 0.1, so index 0 gives -0.5 and index 10
        // gives 0.5, eleven values in all.
        double stepSize = (interpolator.end - interpolator.start) / (interpolator.segments);
        int[] indexes = InterpolateIndexes(interpolator);
        return Maps.Map(indexes, x => interpolator.start + (Convert.ToDouble(x) * stepSize));
    }

    public static int[] InterpolateIndexes(Interpolator interpolator)
    {
        return Enumerable.Range(0, interpolator.segments + 1).ToArray();
    }

    public int TotalPoints
    {
      get
      {
        return segments + 1;
      }
    }

    public static List<double[]> Interpolate(Interpolator[] interpolators)
    {
      return Maps.Map(interpolators.ToList(), x => Interpolate(x));
    }

    public static Tensor<double[]> InterpolateTensor(int totalDimensions, Interpolator interpolator)
    {
      Interpolator[] interpolators = Maps.Map<Interpolator>(totalDimensions,() => interpolator);
      return InterpolateTensor(interpolators);
    }

    public static Tensor<double[]> InterpolateTensor(Interpolator[] interpolators)
    {
      // Each dimension's size is its point count, so the tensor shape matches the lengths of the
      // interpolated lists and every lookup stays in range.
      int[] totalSegments = Maps.Map(interpolators,x=> x.TotalPoints);
      Tensor<int[]> interpolatorIndexTensor = Tensor.IndexTensor(totalSegments);
      List<double[]> interpolatedVectors = Interpolate(interpolators);
      
      Tensor<double[]> outputTensor = new Tensor<double[]>(totalSegments);
      // IndexTensor advances the last dimension fastest, the same order ComponentIndex uses, so
      // component i of both tensors refers to the same position.
      for(int i = 0; i < interpolatorIndexTensor.TotalComponents; i++)
      {
        outputTensor.components[i] = IndexesToDoubles(interpolatorIndexTensor.components[i], interpolatedVectors);
      }
      return outputTensor;
    }
    private static double [] IndexesToDoubles(int[] inIndexes, List<double[]> interpolatedVectors)
    {
      double[] output = new double[inIndexes.Length];
      for(int i = 0; i < inIndexes.Length; i++)
      {
        int index = inIndexes[i];
        double[] values = interpolatedVectors[i];
        // For index tuple [2,1], dimension 0 takes the third value of its list and dimension 1
        // takes the second value of its list.
        output[i] = values[index];
      }
      return output;
    }
  }
}
