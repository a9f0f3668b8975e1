using System;

namespace GaldeRel.Utils
{
    /// <summary>
    /// Facts about the operating system, read once from WMI's Win32_OperatingSystem. Where that
    /// query cannot run, the name is the runtime's OS description and the OS counts as a client.
    /// </summary>
    public static class OSHelper
    {
        private static string mName;
        private static bool mIsServerOS;

        static OSHelper()
        {
            mName = Environment.OSVersion.VersionString;
            try
            {
                using (System.Management.ManagementObjectSearcher Searcher = new System.Management.ManagementObjectSearcher("Select Caption, ProductType From Win32_OperatingSystem"))
                {
                    foreach (System.Management.ManagementObject Item in Searcher.Get())
                    {
                        mName = Convert.ToString(Item["Caption"]).Trim();
                        // ProductType 1 is a workstation; 2 (domain controller) and 3 are servers.
                        mIsServerOS = Convert.ToInt32(Item["ProductType"]) != 1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static string Name
        {
            get { return mName; }
        }

        public static string VersionString
        {
            get { return Environment.OSVersion.Version.ToString(); }
        }

        public static bool IsServerOS
        {
            get { return mIsServerOS; }
        }
    }
}
