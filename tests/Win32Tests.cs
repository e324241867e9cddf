using TalleMex.Util;
using Xunit;

namespace LorreRen.Tests
{
    // The Windows calls on the jobs' paths, answered by the stand-in in stubs/win32.
    public partial class Win32Tests
    {
        [Fact]
        public void TheOperatingSystemCheckAtStartPasses()
        {
            Assert.True(WindowsVersionUtil.isSupported());
        }
    }
}
