using System;


namespace TalleMex.Util
{
    public class version
    {
        public version()
        {

        }

        public static Version getAppVersion()
        {
            Version verimage;

            verimage = new Version(0,0,0,0);

            return verimage;
        } 
        
    }
}
