using System;

namespace BravoNor.Core.Utilities
{
    /// <summary>
    /// Seeded Mersenne Twister (MT19937). The seed and the number of calls made since seeding
    /// describe the generator's state completely, so SetFromSeedAndCallCount with the values of
    /// another generator continues with exactly the numbers that generator would give next.
    /// </summary>
    public class MtRandom
    {
        private const int N = 624;
        private const int M = 397;
        private const uint MatrixA = 0x9908b0dfU;
        private const uint UpperMask = 0x80000000U;
        private const uint LowerMask = 0x7fffffffU;

        private readonly uint[] State = new uint[N];
        private int Index;
        private ulong Seed;
        private ulong Calls;

        /// <summary>
        /// Seeded from the clock; GetSeed tells the seed so a match can be replayed.
        /// </summary>
        public MtRandom() : this((ulong)DateTime.UtcNow.Ticks)
        {
        }

        public MtRandom(ulong seed)
        {
            SetSeed(seed);
        }

        public ulong GetSeed()
        {
            return Seed;
        }

        public ulong GetCallCount()
        {
            return Calls;
        }

        /// <summary>
        /// Reseeds and draws the given number of values, so the next call returns what the
        /// generator with this seed returned after that many calls.
        /// </summary>
        public void SetFromSeedAndCallCount(ulong seed, ulong calls)
        {
            SetSeed(seed);
            for (ulong i = 0; i < calls; i++)
            {
                NextUInt();
            }
        }

        /// <summary>
        /// A value in [0, maxExclusive); 0 when maxExclusive is 0. Each call uses exactly one draw.
        /// </summary>
        public int Next(int maxExclusive)
        {
            if (maxExclusive < 0)
            {
                throw new ArgumentOutOfRangeException("maxExclusive");
            }

            uint value = NextUInt();
            return (int)(((ulong)value * (ulong)maxExclusive) >> 32);
        }

        private void SetSeed(ulong seed)
        {
            Seed = seed;
            Calls = 0;
            InitByArray(new uint[] { (uint)seed, (uint)(seed >> 32) });
        }

        private void InitGenRand(uint s)
        {
            State[0] = s;
            for (int i = 1; i < N; i++)
            {
                State[i] = 1812433253U * (State[i - 1] ^ (State[i - 1] >> 30)) + (uint)i;
            }
            Index = N;
        }

        private void InitByArray(uint[] key)
        {
            InitGenRand(19650218U);
            int i = 1;
            int j = 0;
            for (int k = Math.Max(N, key.Length); k > 0; k--)
            {
                State[i] = (State[i] ^ ((State[i - 1] ^ (State[i - 1] >> 30)) * 1664525U)) + key[j] + (uint)j;
                i++;
                j++;
                if (i >= N)
                {
                    State[0] = State[N - 1];
                    i = 1;
                }
                if (j >= key.Length)
                {
                    j = 0;
                }
            }
            for (int k = N - 1; k > 0; k--)
            {
                State[i] = (State[i] ^ ((State[i - 1] ^ (State[i - 1] >> 30)) * 1566083941U)) - (uint)i;
                i++;
                if (i >= N)
                {
                    State[0] = State[N - 1];
                    i = 1;
                }
            }
            // The top bit set keeps the state from being all zero.
            State[0] = 0x80000000U;
            Index = N;
        }

        private uint NextUInt()
        {
            if (Index >= N)
            {
                Twist();
            }

            uint y = State[Index++];
            y ^= y >> 11;
            y ^= (y << 7) & 0x9d2c5680U;
            y ^= (y << 15) & 0xefc60000U;
            y ^= y >> 18;

            Calls++;
            return y;
        }

        private void Twist()
        {
            for (int k = 0; k < N; k++)
            {
                uint y = (State[k] & UpperMask) | (State[(k + 1) % N] & LowerMask);
                uint next = State[(k + M) % N] ^ (y >> 1);
                if ((y & 1U) != 0)
                {
                    next ^= MatrixA;
                }
                State[k] = next;
            }
            Index = 0;
        }
    }
}
