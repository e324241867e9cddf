/*
 * Read and write bits that can be combined; none (0) means neither bit is set.
 */
using System;

namespace TalleMex.Media
{
    [FlagsAttribute]
    public enum MediaDBDisplayCapabilityFlags { none = 0, canRead = 0x01, canWrite = 0x02 }
}
