/*
 * Measures wall-clock seconds between successive reads of Elapsed, starting from construction.
 * Each read restarts the interval, and gaps over half a second, such as after a pause, are
 * reported as 0.
 */
using System;

namespace Wpf3D
{
    public class ElapsedTime
    {
        DateTime last;

        public double Elapsed
        {
            get
            {
                DateTime now = DateTime.Now;
                TimeSpan time = now - last;
                last = now;
                double retVal= time.TotalMilliseconds/1000;
                if (retVal > 0.5) //catch the reset
                {
                    retVal = 0;
                }
                return retVal;
            }
        }

        public ElapsedTime()
        {
            last = DateTime.Now;
        }
    }
}
