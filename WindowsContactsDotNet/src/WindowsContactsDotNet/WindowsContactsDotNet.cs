/*
 * Holds per-item contact data with sentinel defaults, and wraps a two-stage setup and teardown
 * done through Module calls. Initialize runs both stages in order and reports success only when
 * both yield non-null pointers. Uninitialize is the matching teardown call.
 */
using System;

namespace WindowsContactsDotNet
{
    using Microsoft.VisualC;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    [Microsoft.VisualC.MiscellaneousBits(1)]
    public class _WindowsContactInfo
    {
        
        public string itemName;
        
        public string itemID;
        
        public string filePath;
        
        public int itemIndex;
        
        public _WindowsContactInfo()
        {
            // Index -1 marks an item with no position yet, and the strings start empty rather than
            // null.
            this.itemIndex = -1;
            this.itemName = string.Empty;
            this.itemID = string.Empty;
            this.filePath = string.Empty;
        }
    }
}

namespace WindowsContactsDotNet
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security.Permissions;
    
    
    public partial class CWindowsContacts
    {
        
        public unsafe CWindowsContacts()
        {
            return;
        }
        
        /// <summary>
        /// U1 marshals the result as a single byte for native callers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool Initialize()
        {
            Module.td();
            int num;
            if (((System.IntPtr)Module.jp == System.IntPtr.Zero))
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            bool firstReady = ((num & 1) != 0);
            // The second stage runs even when the first failed, because both results are combined
            // only at the end.
            Module.vl();
            int num0;
            if (((System.IntPtr)Module.vm() == System.IntPtr.Zero))
            {
                num0 = 0;
            }
            else
            {
                num0 = 1;
            }
            // True only when both checks are non-null. For example, a non-null jp and a null vm()
            // result give 1 & 0, so false.
            return ((num0 & (firstReady ? 1 : 0)) != 0);
        }
        
        public unsafe void Uninitialize()
        {
            Module.te();
            return;
        }
        
        public void __dtor()
        {
            // This only suppresses finalization. It releases nothing itself and does not call
            // Uninitialize.
            System.GC.SuppressFinalize(this);
        }
    }
}
