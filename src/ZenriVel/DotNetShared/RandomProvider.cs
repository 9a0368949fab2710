using System;
using System.Threading;

namespace ZenriVel.DotNetShared
{
    /// <summary>
    /// One Random per thread (Random is not thread-safe), each seeded differently so that threads
    /// started together do not draw the same numbers.
    /// </summary>
    public static class RandomProvider
    {
        private static int m_Seed = Environment.TickCount;

        [ThreadStatic]
        private static Random m_ThreadRandom;

        public static Random GetThreadRandom()
        {
            if (m_ThreadRandom == null)
            {
                m_ThreadRandom = new Random(Interlocked.Increment(ref m_Seed));
            }
            return m_ThreadRandom;
        }
    }
}
