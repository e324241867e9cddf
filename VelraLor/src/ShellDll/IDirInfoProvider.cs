/*
 * Contract for supplying the STATSTG description of a directory.
 */
using System.Runtime.InteropServices;

using System.Runtime.CompilerServices;



namespace ShellDll
{
    public interface IDirInfoProvider
    {
        ShellAPI.STATSTG GetDirInfo();
    }
}
