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
        /// inMin 以上 inMax 未満の実数
        /// </summary>
        public float DoubleArray(float inMin, float inMax)
        {
            return inMin + (float)m_Random.NextDouble() * (inMax - inMin);
        }

        /// <summary>
        /// 0 以上 inMax 未満の整数
        /// </summary>
        public int IntVal(int inMax)
        {
            return m_Random.Next(inMax);
        }
    }
}
