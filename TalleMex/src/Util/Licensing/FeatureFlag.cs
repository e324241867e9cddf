/*
 * Bit flags, one bit per feature, so several can be combined with OR.
 */
using System;

namespace TalleMex.Util.Licensing
{
   [FlagsAttribute]
   public enum FeatureFlag { FULL_GUI = 0x01, AUDIO = 0x02, VIDEO = 0x04, PICTURES = 0x08, CONTACTS = 0x10 }
}
