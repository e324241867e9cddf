/*
 * Contract for supplying the STATSTG description of a file and a Stream of its content.
 */
using System.IO;

using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;



namespace ShellDll
{
    public interface IFileInfoProvider
    {
        ShellAPI.STATSTG GetFileInfo();
        Stream GetFileStream();
    }
}
