/*
 * Collects identifiers of the current machine and user for licensing: the serial of the disk that
 * holds the boot partition, the processor ID, a MAC address, the machine name and the
 * domain-qualified user name, mostly through WMI queries and the network interface API. Each
 * string getter caches its result in a private static field and returns that on later calls, so a
 * lookup runs once per process unless its result was empty, in which case it runs again. The
 * server and terminal-session properties are not cached and are evaluated on every access. The
 * getters are independent and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using GaldeRel.CRM_Solution_Manager.Helpers;

namespace CRM_Solution_Manager.Licensing
{
    public static class ComputerHelper
    {
        /// <summary>
        /// Cache fields for the getters below, where an empty string means not yet resolved, so an
        /// empty lookup result leaves the cache unset and the next call queries again.
        /// </summary>
        private static string mOSHardDriveSerialNumber = string.Empty;
        private static string mProcessorID = string.Empty;
        private static string mMacAddress = string.Empty;
        private static string mComputerName = string.Empty;
        private static string mWindowsUserName = string.Empty;

        /// <summary>
        /// Gets the Hard Drive Operating System Serial Number
        /// </summary>
        /// <returns></returns>
        public static string GetOSHardDriveSerialNumber()
        {
            //Create new variables to hold the hard drive information
            if (String.IsNullOrEmpty(mOSHardDriveSerialNumber))
            {
                ManagementObjectSearcher objComputerSearcher = null;
                ManagementObjectCollection objComputerCollection = null;
                string strOSDrive = null;
                //Since the hard drive's serial number doesn't tell us anything useful
                //get the operating systems partition so we can find out the serial
                //number of that drive
                objComputerSearcher = new ManagementObjectSearcher("Select * From Win32_DiskPartition");
                objComputerCollection = objComputerSearcher.Get();
                //get the partition our operating system is on
                foreach (ManagementObject objPartition in objComputerCollection)
                {
                    // The partition flagged BootPartition supplies a DeviceID such as "Disk #0,
                    // Partition #0", which the association query below matches against.
                    if ((bool)objPartition["BootPartition"])
                    {
                        strOSDrive = (string)objPartition["DeviceID"];
                        break;
                    }
                }
                //Clean up our variables 
                objComputerSearcher.Dispose();
                objComputerSearcher = null;
                {
                    string strHardDriveDevice = null;
                    //Get the list of drives linked to our Operating system partition
                    objComputerSearcher = new ManagementObjectSearcher("Select * From Win32_DiskDriveToDiskPartition");
                    // Win32_DiskDriveToDiskPartition links drives to partitions by WMI object
                    // paths, and the row whose Dependent path contains the boot partition ID names
                    // the drive that owns it.
                    objComputerCollection = objComputerSearcher.Get();
                    foreach (ManagementObject objDriveToPartition in objComputerCollection)
                    {
                        //if this is the drive on our partition then save it
                        if (Convert.ToString(objDriveToPartition["Dependent"]).Contains(strOSDrive))
                        {
                            // An Antecedent path ending in DeviceID="\\\\.\\PHYSICALDRIVE0" is cut
                            // after its last backslash, giving PHYSICALDRIVE0 plus a closing
                            // quote, and removing the quote leaves PHYSICALDRIVE0.
                            strHardDriveDevice = Convert.ToString(objDriveToPartition["Antecedent"]).Substring(Convert.ToString(objDriveToPartition["Antecedent"]).LastIndexOf("\\") + 1).Replace('"'.ToString(), "");
                            break;
                        }
                    }
                    //Clean up our variables 
                    objComputerSearcher.Dispose();
                    objComputerSearcher = null;
                    objComputerSearcher = new ManagementObjectSearcher("Select * From Win32_DiskDrive");
                    objComputerCollection = objComputerSearcher.Get();
                    foreach (ManagementObject objHardDrive in objComputerCollection)
                    {

                        // A drive DeviceID such as \\.\PHYSICALDRIVE0 contains that name, which
                        // selects the physical disk found above.
                        if (Convert.ToString(objHardDrive["DeviceID"]).Contains(strHardDriveDevice))
                        {
                            // If reading SerialNumber throws, the disk's Signature property is
                            // used instead, and either value is trimmed of surrounding whitespace
                            // before being cached.
                            try
                            {
                                mOSHardDriveSerialNumber = Convert.ToString(objHardDrive["SerialNumber"]).Trim();
                                break;
                            }
                            catch (Exception)
                            {
                                mOSHardDriveSerialNumber = Convert.ToString(objHardDrive["Signature"]).Trim();
                                break;
                            }
                        }
                    }
                    //Clean up our variables 
                    objComputerSearcher.Dispose();
                    objComputerSearcher = null;
                }
            }
            return mOSHardDriveSerialNumber;
        }

        public static string GetProcessorID()
        {
            if (String.IsNullOrEmpty(mProcessorID))
            {
                //Get our Processor ID
                ManagementObjectSearcher objComputerSearcher = null;
                ManagementObjectCollection objComputerCollection = null;
                objComputerSearcher = new ManagementObjectSearcher("Select * From Win32_Processor");
                objComputerCollection = objComputerSearcher.Get();
                foreach (ManagementObject objCPU in objComputerCollection)
                {
                    // The loop does not break, so with several processors the ID of the last one
                    // enumerated is kept, and a null ProcessorID leaves the cache empty.
                    mProcessorID = (string)objCPU["ProcessorID"];
                }
                //Clean up our variables 
                objComputerSearcher.Dispose();
                objComputerSearcher = null;
            }

            return mProcessorID;
        }

        public static string GetMacAddress()
        {
            if (String.IsNullOrEmpty(mMacAddress))
            {
                //http://msdn.microsoft.com/en-us/library/system.net.networkinformation.networkinterfacetype%28VS.71%29.aspx
                List<NetworkInterfaceType> ValidNetworkInterfaces = new List<NetworkInterfaceType>() {
                    NetworkInterfaceType.Ethernet, NetworkInterfaceType.Ethernet3Megabit,
                    NetworkInterfaceType.FastEthernetFx, NetworkInterfaceType.FastEthernetT,
                    NetworkInterfaceType.GigabitEthernet, NetworkInterfaceType.Wireless80211
                };


                // Only the listed wired and Wi-Fi types are kept, sorted by the enum's numeric
                // value and then fastest first. Because Ethernet (6) is below Wireless80211 (71)
                // and GigabitEthernet (117), a plain Ethernet adapter is tried before those.
                List<NetworkInterface> TopAdapters = (from InterfaceTemp in NetworkInterface.GetAllNetworkInterfaces()
                                                      where ValidNetworkInterfaces.Contains(InterfaceTemp.NetworkInterfaceType)
                                                      orderby InterfaceTemp.NetworkInterfaceType
                                                      ascending, InterfaceTemp.Speed descending
                                                      select InterfaceTemp).ToList<NetworkInterface>();


                foreach (var ni in TopAdapters)
                {
                    // The first adapter with a non-empty hardware address wins, and
                    // PhysicalAddress.ToString gives hex digits without separators, such as
                    // 001A2B3C4D5E. If no adapter qualifies, the cache stays empty and the next
                    // call searches again.
                    if (ni.GetPhysicalAddress() != null && !String.IsNullOrEmpty(ni.GetPhysicalAddress().ToString()))
                    {
                        mMacAddress = ni.GetPhysicalAddress().ToString();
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
                // The machine name is cached like the other values, although Environment provides
                // it directly.
                mComputerName = System.Environment.MachineName;
            }

            return mComputerName;
        }

        /// <summary>
        /// Checks if the current OS is a server OS.
        /// </summary>
        public static bool IsServerOS
        {
            get
            {
                // Delegates to OSHelper and is not cached here, so each read asks OSHelper again.
                return OSHelper.IsServerOS;
            }

        }

        public static bool IsTerminalServer
        {
            get
            {
                // Read fresh on every access, so it reports whether the process currently runs in
                // a Terminal Services client session.
                bool check = SystemInformation.TerminalServerSession;

                return check;
            }
        }

        public static string GetUserName()
        {
            if (String.IsNullOrEmpty(mWindowsUserName))
            {
                mWindowsUserName = Environment.UserDomainName + @"\" + Environment.UserName;
            }

            return mWindowsUserName;
        }

    }
}
