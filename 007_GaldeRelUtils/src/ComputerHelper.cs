/*
 * Collects facts that identify the local machine: the serial number of the disk holding the boot
 * partition, the processor ID, a network adapter's physical address, the machine name and the
 * domain-qualified user name. It also exposes two OS flags. Each string getter keeps its result in
 * a private static field and does the lookup only when that field is null or empty, so a lookup
 * that finds nothing is repeated on every later call. The disk serial lookup chains three WMI
 * queries, and each query passes the next one a string to match.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GaldeRel.Utils
{
    public static class ComputerHelper
    {
        /// <summary>
        /// Cached results, set by the first lookup that finds a value; an empty value means "not
        /// found yet" and triggers a new lookup on the next call.
        /// </summary>
        private static string mOSHardDriveSerialNumber = string.Empty;
        private static string mProcessorID = string.Empty;
        private static string mMacAddress = string.Empty;
        private static string mComputerName = string.Empty;
        private static string mWindowsUserName = string.Empty;

        public static string GetOSHardDriveSerialNumber()
        {
            // Every failure in the three steps below is swallowed, which leaves the field empty so
            // the next call runs all three queries again.
            if (String.IsNullOrEmpty(mOSHardDriveSerialNumber))
            {		// Method to retrieve Hard Drive serial, returns string.Empty if access denied.

                System.Management.ManagementObjectSearcher mgmtObject = null;
                System.Management.ManagementObjectCollection mgmtObjectCollection = null;

                // Holds the DeviceID of the boot partition from step 1. If no partition is flagged
                // it stays null, the Contains calls in steps 2 and 3 then throw and are caught,
                // and the method returns an empty string.
                string mgmtClassDrive = null;

                // 1) Find the drive that Windows is installed on.
                // Get the Physical Drive that contains the 'partition' that has the current Boot Flag.

                mgmtObject = new System.Management.ManagementObjectSearcher("Select * From Win32_DiskPartition");

                try
                {
                    mgmtObjectCollection = mgmtObject.Get();

                    foreach (System.Management.ManagementObject item in mgmtObjectCollection)
                    {
                        // The cast throws if BootPartition is null; the catch below then ends the
                        // search with no drive chosen.
                        if (((bool)item["BootPartition"]) == true)
                        {
                            // Chose this method as it involves less GetProperty calls. If no PropertyName == Boot is TRUE then the system is NOT installed on any Physical HardDrive!
                            mgmtClassDrive = (string)item["DeviceID"];
                            break;
                        }
                    }

                    mgmtObject.Dispose();
                }
                catch (Exception)
                {
                }

                mgmtObject = null;

                // 2) Find the drive mount path for the system.
                {            // Reference to a string for the Windows System Drive which contains the specific physical drive.
                    string mgmtClassPartition = null;

                    // Get all disk partition references, so it can be searched for mgmtPartitionDrive.
                    mgmtObject = new System.Management.ManagementObjectSearcher("Select * From Win32_DiskDriveToDiskPartition");

                    try
                    {
                        mgmtObjectCollection = mgmtObject.Get();

                        // For the matching row, the code keeps the text after the last backslash
                        // in Antecedent and removes the double quotes. For example, an Antecedent
                        // ending in \PHYSICALDRIVE0" gives PHYSICALDRIVE0, and step 3 looks for
                        // that inside each Win32_DiskDrive DeviceID.
                        foreach (System.Management.ManagementObject item in mgmtObjectCollection)
                        {
                            // Check the Dependent contains a reference to the mgmtClassDrive ie. DeviceID = '\\.\PHYSICALDISK0', 
                            // mgmtPartitionDrive = '\\.\PHYSICALDRIVE0'
                            if (Convert.ToString(item["Dependent"]).Contains(mgmtClassDrive))
                            {
                                // Create a string that contains the partition device identifier
                                // Converts '\\.\PHYSICALDISK0,Win32_DiskPartition.DeviceID="Disk #0, Partition #0"'
                                // into 'Disk #0, Partition #0'

                                mgmtClassPartition = Convert.ToString(item["Antecedent"]).Substring(Convert.ToString(item["Antecedent"]).LastIndexOf("\\") + 1).Replace('"'.ToString(), "");
                                break;
                            }
                        }

                        mgmtObject.Dispose();
                    }
                    catch (Exception)
                    {
                    }

                    mgmtObject = null;

                    // 3) Find the physical drive serial number
                    // Find the matching Physical drive index using the DeviceID
                    // Get all physical Drive references, so it can be searched for mgmtClassDrive.

                    // Get the individual HardDrive instance.

                    mgmtObject = new System.Management.ManagementObjectSearcher("Select * From Win32_DiskDrive");

                    try
                    {
                        mgmtObjectCollection = mgmtObject.Get();

                        foreach (System.Management.ManagementObject item in mgmtObjectCollection)
                        {
                            // Matches by substring, so the first drive whose DeviceID contains the
                            // name from step 2 wins. A null name throws here and is caught, which
                            // leaves the serial empty.
                            if (Convert.ToString(item["DeviceID"]).Contains(mgmtClassPartition))
                            {
                                // Get the product's serial number
                                try
                                {
                                    // If reading SerialNumber throws, the catch uses the Signature
                                    // property of the same drive instead; either way the loop
                                    // stops at this drive.
                                    mOSHardDriveSerialNumber = Convert.ToString(item["SerialNumber"]).Trim();
                                    break;
                                }
                                catch (Exception)
                                {
                                    // Return the signature, seems to be backup used on some systems.
                                    mOSHardDriveSerialNumber = Convert.ToString(item["Signature"]).Trim();
                                    break;
                                }
                            }
                        }

                        mgmtObject.Dispose();
                    }
                    catch (Exception)
                    {
                    }

                    mgmtObject = null;
                }
            }

            return mOSHardDriveSerialNumber;
        }

        public static string GetProcessorID()
        {
            if (String.IsNullOrEmpty(mProcessorID))
            {		// Method to retrieve the processor ID.

                System.Management.ManagementObjectSearcher mgmtObject = null;
                System.Management.ManagementObjectCollection mgmtObjectCollection = null;

                // There is no try/catch here, so WMI errors reach the caller. Each processor
                // overwrites the field, so on a machine with several processors the last one
                // returned wins. A null ProcessorID leaves the cache empty, and the query runs
                // again on the next call.
                mgmtObject = new System.Management.ManagementObjectSearcher("Select * From Win32_Processor");

                mgmtObjectCollection = mgmtObject.Get();
                foreach (System.Management.ManagementObject item in mgmtObjectCollection)
                {
                    mProcessorID = (string)item["ProcessorID"];
                }

                mgmtObject.Dispose();
                mgmtObject = null;
            }
            return mProcessorID;
        }


        public static string GetMacAddress()
        {
            if (String.IsNullOrEmpty(mMacAddress))
            {
                // Only wired Ethernet variants and 802.11 wireless adapters are considered; every
                // other interface type is skipped.
                var ValidNetworkInterfaces = new List<System.Net.NetworkInformation.NetworkInterfaceType>
                {
                    System.Net.NetworkInformation.NetworkInterfaceType.Ethernet,
                    System.Net.NetworkInformation.NetworkInterfaceType.Ethernet3Megabit,
                    System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetFx,
                    System.Net.NetworkInformation.NetworkInterfaceType.FastEthernetT,
                    System.Net.NetworkInformation.NetworkInterfaceType.GigabitEthernet,
                    System.Net.NetworkInformation.NetworkInterfaceType.Wireless80211
                };

                // Sorts by the enum's numeric value, so Ethernet (6) comes before Wireless80211
                // (71) and GigabitEthernet (117). Among adapters of the same type, the fastest
                // comes first.
                var Interfaces = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces().Where(InterfaceTemp => ValidNetworkInterfaces.Contains(InterfaceTemp.NetworkInterfaceType))
                    .OrderBy(InterfaceTemp => InterfaceTemp.NetworkInterfaceType)
                    .ThenByDescending(InterfaceTemp => InterfaceTemp.Speed).ToList();

                foreach (var InterfaceTemp in Interfaces)
                {
                    // Takes the first adapter in that order whose address is not empty, written as
                    // uppercase hex with no separators, such as 001122AABBCC. If no adapter
                    // qualifies, the result stays empty and the scan repeats on the next call.
                    if (InterfaceTemp.GetPhysicalAddress() != null && !string.IsNullOrEmpty(InterfaceTemp.GetPhysicalAddress().ToString()))
                    {
                        mMacAddress = InterfaceTemp.GetPhysicalAddress().ToString();
                        break;
                    }
                }

            }

            return mMacAddress;
        }


        public static string GetComputerName()
        {
            if (String.IsNullOrEmpty(mComputerName))
            {
                // Cached after the first read, so if the machine is renamed later this process
                // does not see the new name.
                mComputerName = System.Environment.MachineName;
            }
            return mComputerName;
        }

        /// <summary>
        /// Gets a value indicating whether the OS is a server version.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if the OS is a server version; otherwise, <c>false</c>.
        /// </value>
        public static bool IsServerOS
        {
            get
            {
                return OSHelper.IsServerOS;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the local machine is a Terminal Server.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is terminal server; otherwise, <c>false</c>.
        /// </value>
        public static bool IsTerminalServer
        {
            get
            {
                // Unlike the string getters, this value is not cached and is read fresh on every
                // call.
                bool bResult = System.Windows.Forms.SystemInformation.TerminalServerSession;
                return bResult;
            }
        }

        public static string GetUserName()
        {
            if (String.IsNullOrEmpty(mWindowsUserName))
            {
                // Builds the domain name, a backslash and the user name, then caches the result
                // for the life of the process.
                mWindowsUserName = Environment.UserDomainName + "\\" + Environment.UserName;
            }
            return mWindowsUserName;
        }
    }
}
