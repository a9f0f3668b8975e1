/*
 * Holds a server name given at construction and exposes it with read-only Edition and Version
 * properties. A static lookup turns SQL Server major and minor version numbers into a display
 * name, independent of any instance.
 */
using System;

namespace CRM_Solution_Manager.DatabaseInfo
{
    public class SQLServerInfo
    {
        private String mName;
        private String mEdition;
        private String mVersion;

        public SQLServerInfo(String ServerName)
        {
            mName = ServerName;
        }
        
        public String Name
        {
            get { return mName; }
        }

        public String Edition
        {
            get { return mEdition; }
        }

        public String Version
        {
            get { return mVersion; }
        }

        public static string GetServerVersion(int MajorVersion, int MinorVersion)
        {
            switch (MajorVersion)
            {
                case 11:
                    return "SQL Server 2012";
                case 10:
                    // Major 10 is the only case that checks the minor number. For example, 10.50
                    // and 10.0 get names, but 10.25 breaks out of the switch and, like any
                    // unlisted major, falls through to "Unknown".
                    if (MinorVersion == 50) return "SQL Server 2008 R2";
                    if (MinorVersion == 0) return "SQL Server 2008";
                    break;
                case 9:
                    return "SQL Server 2005";
                case 8:
                    return "SQL Server 2000";
                case 7:
                    return "SQL Server 7";
                case 6:
                    return "SQL Server 6";
            }
            return "Unknown";
        }
    }
}
