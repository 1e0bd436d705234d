/*
 * Maps the operating system's bitness to a two-value enum.
 */
using System;

namespace OFV6_SP.Helpers
{
    public class OSHelper
    {
        public enum ComputerBitness
        {
            Bit_32,
            Bit_64
        }

        public ComputerBitness GetComputerBitness()
        {
            // Checks the operating system, not the process, so a 32-bit process on 64-bit Windows
            // still gets Bit_64.
            return Environment.Is64BitOperatingSystem ? ComputerBitness.Bit_64 : ComputerBitness.Bit_32;
        }
    }
}
