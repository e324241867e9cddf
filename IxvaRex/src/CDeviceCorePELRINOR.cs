/*
 * Drives a device by exchanging command and answer files through a static temp folder that all
 * instances share. Initialize stores the device ID and model, then removes stale command and
 * answer files from the device. Cleanup holds a file lock while the contacts handler prepares a
 * cleanup command, the files are exchanged and the answer files are removed. SetTmpPath sets the
 * shared temp folder and rebuilds the temp file paths from it. Several overrides return fixed
 * values: false, a default size or a null version.
 */
namespace IxvaRex;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
public partial class CDeviceCorePELRINOR : CDeviceCoreGeneric
{
    private string m_deviceID;
    private string m_deviceModel;
    private string m_DeviceCmdFile;
    private string m_DeviceAnsFile;
    private string m_DeviceInstalledClientFlagFile;
    private static string m_tmpPath = null;
    private static string m_tmpCmdFile = null;
    private static string m_tmpAnsFile = null;
    private int m_SavedContactsCount;
    [return: MarshalAs(UnmanagedType.U1)]
    virtual public bool Initialize(string deviceID, string deviceModel)
    {
        m_deviceID = deviceID;
        m_deviceModel = deviceModel;
        // Clears any command and answer files left on the device so the first exchange starts with
        // neither present.
        deleteFileOnDevice(m_DeviceCmdFile);
        deleteFileOnDevice(m_DeviceAnsFile);
        return (true);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    public override bool copyDeviceFileToDevice(string srcPath, string destPath)
    {
        return (false);
    }
    public override TalleMex.Size.Size getScreenSize()
    {
        TalleMex.Size.Size dummy = default(TalleMex.Size.Size);
        return dummy;
    }
    virtual public string getID()
    {
        return (m_deviceID);
    }
    public override string getDisplayName()
    {
        return (m_deviceModel);
    }
    public void ZeroSavedContactsCounter()
    {
        m_SavedContactsCount = 0;
    }
    public int GetSavedContactsCount()
    {
        return (m_SavedContactsCount);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    virtual public bool Cleanup()
    {
        // The lock covers preparing the command, the exchange and the deletion of the answer
        // files, and it is released just before returning.
        LockFile();
        bool result = CContactsHandler.PrepareCleanupCommand();
        if (result)
        {
            result = ExchangeFiles();
            if (result)
            {
                // The device answer file is deleted only when both the command preparation and the
                // exchange succeed.
                deleteFileOnDevice(m_DeviceAnsFile);
            }
        }
        // Anyway delete ans file on pc
        File.Delete(m_tmpAnsFile);
        ReleaseFile();
        // The outcome of the steps above is not reported, and the method returns true in every
        // case.
        return (true);
    }
    public static void SetTmpPath(string NewPath)
    {
        m_tmpPath = NewPath;
        // The temp command and answer paths are rebuilt from the new path; they are static, so
        // they apply to every PELRINOR device.
        PrepareTmpPaths();
    }
    public override object getPhoneModel()
    {
        return (m_deviceModel);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    virtual public bool isAppInstalled(string sis)
    {
        // The client counts as installed when the flag file exists on the device.
        bool ret = fileExists(m_DeviceInstalledClientFlagFile);
        return (ret);
    }
    public override Version GetClientVersion()
    {
        return (null);
    }
    private int ParamTypeToFieldType(int ParamType)
    {
        return (ParamType);
    }
}
