using System;
using System.Runtime.Serialization;

namespace GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing
{
    /// <summary>
    /// A licence and the computer it is used on, as sent to the licensing service to verify,
    /// activate or deactivate it, or to ask for a trial.
    /// </summary>
    [DataContract]
    public class LicenseRequest2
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
        public string ComputerName { get; set; }

        /// <summary>
        /// The version of the program that asks.
        /// </summary>
        [DataMember]
        public string Version { get; set; }
    }

    /// <summary>
    /// The second form of the trial request: the request of LicenseRequest2 and the operating
    /// system it comes from.
    /// </summary>
    [DataContract]
    public class LicenseRequest3 : LicenseRequest2
    {
        [DataMember]
        public string OSName { get; set; }

        [DataMember]
        public string OSVersion { get; set; }
    }

    /// <summary>
    /// The service's verdict on a licence. SystemError is set when the service could not decide;
    /// IsValid is then false but says nothing about the licence.
    /// </summary>
    [DataContract]
    public class VerifyLicenseResponse2
    {
        [DataMember]
        public bool IsValid { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string SystemError { get; set; }
    }

    /// <summary>
    /// On success LicenseFile holds the licence file to keep in the application data folder.
    /// </summary>
    [DataContract]
    public class ActivateLicenseResponse2
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string SystemError { get; set; }

        [DataMember]
        public string LicenseFile { get; set; }
    }

    /// <summary>
    /// On success LicenseFile holds the trial licence file to keep in the application data folder.
    /// </summary>
    [DataContract]
    public class RequestTrialLicenseResponse2
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string SystemError { get; set; }

        [DataMember]
        public string LicenseFile { get; set; }
    }

    [DataContract]
    public class DeactivateLicenseResponse2
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string SystemError { get; set; }
    }
}
