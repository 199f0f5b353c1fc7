/*
 * Wraps one Random so callers draw floats in a half-open range and ints from 0 below a bound out
 * of one sequence.
 */
using System;

namespace Ralbetro.Maths
{
    /// <summary>
    /// 乱数
    /// </summary>
    public class MyRandom
    {
        private Random m_Random = new Random();

        /// <summary>
        /// inMin以上inMax未満の乱数
        /// </summary>
        public float DoubleArray(float inMin, float inMax)
        {
            // NextDouble is in [0,1), so for 2 to 6 a draw of 0.5 gives 2 + 0.5 * 4 = 4.
            return (float)(inMin + m_Random.NextDouble() * (inMax - inMin));
        }

        /// <summary>
        /// 0以上inMax未満の整数
        /// </summary>
        public int IntVal(int inMax)
        {
            return m_Random.Next(inMax);
        }
    }
}
