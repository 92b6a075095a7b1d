/*
 * Transforms each array element into a new array, calling mapFunction concurrently and in no fixed
 * order through Parallel.For.
 */
using System.Threading.Tasks;

namespace Functional
{
    public class ParallelMaps
    {
        public static TOut[] Map<TIn, TOut>(TIn[] inputs, System.Func<TIn, TOut> mapFunction)
        {
            TOut[] lOut = new TOut[inputs.Length];
            // Each index is written by exactly one iteration, so the output array needs no
            // locking.
            Parallel.For(0, inputs.Length, (L) => { lOut[L] = mapFunction(inputs[L]); });
            return lOut;
        }
    }
}
