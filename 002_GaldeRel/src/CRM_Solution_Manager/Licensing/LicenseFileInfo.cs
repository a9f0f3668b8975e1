/*
 * Holds a license record as a data contract: key, product, contact address, machine identifiers
 * such as processor, disk and MAC values, trial flag, version and expiry.
 */
using System;
using System.Runtime.Serialization;

namespace CRM_Solution_Manager.Licensing
{
    /// <summary>
    /// Only [DataMember] properties are serialized, and that includes FilePath and
    /// IsValidLicenseFile.
    /// </summary>
    [DataContract]
    public class LicenseFileInfo
    {
        [DataMember]
        public Guid LicenseKey { get; set; }
        [DataMember]
        public string Product { get; set; }
        [DataMember]
        public string EmailAddress { get; set; }
        [DataMember]
        public string ProcessorID { get; set; }
        [DataMember]
        public string HardDriveID { get; set; }
        [DataMember]
        public string MacAddress { get; set; }
        [DataMember]
        public bool IsTerminalServer { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public bool IsValidLicenseFile { get; set; }
        [DataMember]
        public Version Version { get; set; }
        [DataMember]
        public bool IsTrial { get; set; }
        [DataMember]
        public DateTime ExpirationDate { get; set; }
        [DataMember]
        public string FilePath { get; set; }
    }
}
