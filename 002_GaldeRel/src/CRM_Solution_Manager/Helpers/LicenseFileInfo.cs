/*
 * Holds the details of a license file (key, product, contact email, machine identifiers, user,
 * version, trial and expiry data, and file path) as a data contract; every property is a data
 * member, so data contract serialization includes all of them.
 */
using System;
using System.Runtime.Serialization;

namespace CRM_Solution_Manager.Helpers
{
    [DataContract]
    public class LicenseFileInfo
    {
        [DataMember]
        public Guid LicenseKey { get; set; }

        [DataMember]
        public String Product { get; set; }

        [DataMember]
        public String EmailAddress { get; set; }

        [DataMember]
        public String ProcessorID { get; set; }

        [DataMember]
        public String HardDriveID { get; set; }

        [DataMember]
        public String MacAddress { get; set; }

        [DataMember]
        public bool IsTerminalServer { get; set; }

        [DataMember]
        public String UserName { get; set; }

        /// <summary>
        /// A plain settable flag; nothing in this class computes or checks it.
        /// </summary>
        [DataMember]
        public bool IsValidLicenseFile { get; set; }

        [DataMember]
        public Version Version { get; set; }

        [DataMember]
        public bool IsTrial { get; set; }

        /// <summary>
        /// If never set, this stays at DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime ExpirationDate { get; set; }

        [DataMember]
        public String FilePath { get; set; }
    }
}
