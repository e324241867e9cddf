/*
 * Produces a per-machine identifier string, computes it on first use and then keeps it in a static
 * field for later reads.
 */
using System;
using System.Management;

namespace TalleMex.Util
{
    public sealed class LocalComputerIdentifier
    {
        private static string localComputerIdentifier = null;

        private LocalComputerIdentifier()
        {
        }

        public static string Value
        {
            get
            {
                if (localComputerIdentifier == null)
                {
                    localComputerIdentifier = getLocalComputerIdentifier();
                }
                return localComputerIdentifier;
            }
        }

        private static string getLocalComputerIdentifier()
        {
            string ret = string.Empty;
            try 
	        {	        
                // A WMI query for the local account whose SID ends in -500, the built-in
                // administrator; only its SID is used.
                ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_UserAccount WHERE LocalAccount = true AND SID LIKE \"S-1-5-21-%-500\"");
		        string sid = string.Empty;
		        foreach (ManagementObject useraccount in searcher.Get())
		        {
		            sid = useraccount["SID"].ToString();
		            // Only the first matching account is read.
		            break;
		        }
		        // With no match sid stays empty, so the result is an empty string and the fallback
		        // below is not used.
		        if (sid != string.Empty)
		        {
		            // remove the "S-1-5-21-" prefix and the "-500" suffix of the SID.
		            int len = sid.Length - 9 - 4;
		            // For S-1-5-21-1-2-3-500 the length 18 minus 13 leaves 5, and Substring(9, 5)
		            // gives 1-2-3.
		            ret = sid.Substring(9, len);
		        }
	        }
	        catch
	        {
		        // Any WMI failure falls back to the machine name, the OS version text and the user
		        // name joined together, so the value then differs from user to user.
		        ret = System.Environment.MachineName + System.Environment.OSVersion + System.Environment.UserName;
	        }
            return ret;
        }
    }
}
