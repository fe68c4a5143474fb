using System;

namespace CSnipes
{
    public class RandomNumbers
    {
        private static Random objRandom = new Random();

        /// <summary>
        /// Random number from Min up to but not including Max.
        /// </summary>
        public static int Next(int Min, int Max)
        {
            return objRandom.Next(Min, Max);
        }

        /// <summary>
        /// True n times in a hundred.
        /// </summary>
        public static bool Percent(int n)
        {
            return objRandom.Next(0, 100) < n;
        }
    }
}
