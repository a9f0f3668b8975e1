using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using BitFactory.Logging;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing;
using GaldeRel.Utils;

namespace CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// Reads the licence files kept in the application data folder and asks the licensing service
    /// (the ILicensing2 contract) to verify, activate and deactivate licences and to grant trials.
    /// A licence counts as valid only once the service has said so: the files' own claims are not
    /// taken.
    /// </summary>
    public static class LicenseHelper
    {
        #region Private Variables

        private const string LicenseFileExtension = ".lic";
        private static string mServerAddress;

        #endregion

        public static Logger Logger { get; set; }

        /// <summary>
        /// The address of the licensing service: the LicenseServerAddress setting of this
        /// assembly's configuration file (CRMSolutionManager.dll.config) unless set here.
        /// </summary>
        public static string ServerAddress
        {
            get
            {
                if (mServerAddress == null)
                {
                    try
                    {
                        Configuration Config = ConfigurationManager.OpenExeConfiguration(typeof(LicenseHelper).Assembly.Location);
                        KeyValueConfigurationElement Setting = Config.AppSettings.Settings["LicenseServerAddress"];
                        if (Setting != null)
                        {
                            mServerAddress = Setting.Value;
                        }
                    }
                    catch (ConfigurationErrorsException ex)
                    {
                        LogException(ex);
                    }
                }

                return mServerAddress;
            }
            set { mServerAddress = value; }
        }

        #region Licence files

        /// <summary>
        /// The licences in the folder's licence files whose product is one of ProductNames. A file
        /// that cannot be read is logged and passed over. None is valid yet: IsValidLicenseFile
        /// stays false until VerifyLicense hears otherwise from the service.
        /// </summary>
        public static List<LicenseFileInfo> GetValidLicenseFileInfos(string DirectoryPath, List<string> ProductNames)
        {
            List<LicenseFileInfo> Licenses = new List<LicenseFileInfo>();
            if (!Directory.Exists(DirectoryPath))
            {
                return Licenses;
            }

            foreach (string FilePath in Directory.GetFiles(DirectoryPath, "*" + LicenseFileExtension))
            {
                try
                {
                    LicenseFileInfo License = ReadLicenseFile(File.ReadAllText(FilePath));
                    if (License.Version == null || !ProductNames.Contains(License.Product))
                    {
                        LogInfo("Not a licence of this product: " + FilePath);
                        continue;
                    }

                    License.FilePath = FilePath;
                    License.IsValidLicenseFile = false;
                    Licenses.Add(License);
                }
                catch (Exception ex)
                {
                    LogError("The licence file " + FilePath + " could not be read.");
                    LogException(ex);
                }
            }

            return Licenses;
        }

        private static LicenseFileInfo ReadLicenseFile(string Content)
        {
            using (StringReader Reader = new StringReader(Content))
            using (System.Xml.XmlReader XmlReader = System.Xml.XmlReader.Create(Reader))
            {
                return (LicenseFileInfo)new DataContractSerializer(typeof(LicenseFileInfo)).ReadObject(XmlReader);
            }
        }

        /// <summary>
        /// Keeps a licence file the service sent, named after its licence key.
        /// </summary>
        private static void SaveLicenseFile(string DirectoryPath, string Content)
        {
            LicenseFileInfo License = ReadLicenseFile(Content);
            Directory.CreateDirectory(DirectoryPath);
            File.WriteAllText(Path.Combine(DirectoryPath, License.LicenseKey + LicenseFileExtension), Content);
        }

        #endregion

        #region Licensing service

        /// <summary>
        /// Asks the service about the licence. When it answers (no SystemError), its verdict
        /// becomes the licence's IsValidLicenseFile; when it cannot be reached, the licence is left
        /// as it is and the response carries the error.
        /// </summary>
        public static VerifyLicenseResponse2 VerifyLicense(LicenseFileInfo License)
        {
            LicenseRequest2 Request = CreateRequest(new LicenseRequest2(), License.LicenseKey, License.Product, License.EmailAddress);
            VerifyLicenseResponse2 Response = Call(Service => Service.VerifyLicense(Request), Error => new VerifyLicenseResponse2 { SystemError = Error });
            if (string.IsNullOrEmpty(Response.SystemError))
            {
                License.IsValidLicenseFile = Response.IsValid;
            }

            LogInfo("Licence " + License.LicenseKey + " verified: " + Response.IsValid + " " + Response.Message + Response.SystemError);
            return Response;
        }

        /// <summary>
        /// Activates the licence key on this computer; the licence file the service sends back is
        /// kept in DirectoryPath.
        /// </summary>
        public static ActivateLicenseResponse2 ActivateLicense(string DirectoryPath, Guid LicenseKey, string EmailAddress)
        {
            LicenseRequest2 Request = CreateRequest(new LicenseRequest2(), LicenseKey, null, EmailAddress);
            ActivateLicenseResponse2 Response = Call(Service => Service.ActivateLicense(Request), Error => new ActivateLicenseResponse2 { SystemError = Error });
            LogInfo("Licence " + LicenseKey + " activated: " + Response.Success + " " + Response.Message + Response.SystemError);
            if (Response.Success && !string.IsNullOrEmpty(Response.LicenseFile))
            {
                SaveLicenseFile(DirectoryPath, Response.LicenseFile);
            }

            return Response;
        }

        /// <summary>
        /// Asks for a trial of the product for this computer; the trial licence file the service
        /// sends back is kept in DirectoryPath.
        /// </summary>
        public static RequestTrialLicenseResponse2 RequestTrialLicense(string DirectoryPath, string EmailAddress, string Product)
        {
            LicenseRequest3 Request = (LicenseRequest3)CreateRequest(new LicenseRequest3(), Guid.Empty, Product, EmailAddress);
            Request.OSName = OSHelper.Name;
            Request.OSVersion = OSHelper.VersionString;
            RequestTrialLicenseResponse2 Response = Call(Service => Service.RequestTrialLicense2(Request), Error => new RequestTrialLicenseResponse2 { SystemError = Error });
            LogInfo("Trial of " + Product + " requested: " + Response.Success + " " + Response.Message + Response.SystemError);
            if (Response.Success && !string.IsNullOrEmpty(Response.LicenseFile))
            {
                SaveLicenseFile(DirectoryPath, Response.LicenseFile);
            }

            return Response;
        }

        /// <summary>
        /// Releases the licence from this computer; its file is deleted once the service agrees.
        /// </summary>
        public static DeactivateLicenseResponse2 DeactivateLicense(LicenseFileInfo License)
        {
            LicenseRequest2 Request = CreateRequest(new LicenseRequest2(), License.LicenseKey, License.Product, License.EmailAddress);
            DeactivateLicenseResponse2 Response = Call(Service => Service.DeactivateLicense(Request), Error => new DeactivateLicenseResponse2 { SystemError = Error });
            LogInfo("Licence " + License.LicenseKey + " deactivated: " + Response.Success + " " + Response.Message + Response.SystemError);
            if (Response.Success && !string.IsNullOrEmpty(License.FilePath) && File.Exists(License.FilePath))
            {
                File.Delete(License.FilePath);
            }

            return Response;
        }

        /// <summary>
        /// The licence and this computer's fingerprint.
        /// </summary>
        private static LicenseRequest2 CreateRequest(LicenseRequest2 Request, Guid LicenseKey, string Product, string EmailAddress)
        {
            Request.LicenseKey = LicenseKey;
            Request.Product = Product;
            Request.EmailAddress = EmailAddress;
            Request.ProcessorID = ReadFingerprint(ComputerHelper.GetProcessorID);
            Request.HardDriveID = ReadFingerprint(ComputerHelper.GetOSHardDriveSerialNumber);
            Request.MacAddress = ReadFingerprint(ComputerHelper.GetMacAddress);
            Request.IsTerminalServer = ReadFingerprint(() => ComputerHelper.IsTerminalServer);
            Request.UserName = ReadFingerprint(ComputerHelper.GetUserName);
            Request.ComputerName = ReadFingerprint(ComputerHelper.GetComputerName);
            Request.Version = typeof(LicenseHelper).Assembly.GetName().Version.ToString();
            return Request;
        }

        /// <summary>
        /// A part of the fingerprint that this computer cannot give (where WMI is missing, say) is
        /// sent empty: the service decides what the request is worth.
        /// </summary>
        private static T ReadFingerprint<T>(Func<T> Part)
        {
            try
            {
                return Part();
            }
            catch (Exception ex)
            {
                LogException(ex);
                return default(T);
            }
        }

        /// <summary>
        /// One call to the service over a channel of its own. A failure to reach it, or a fault,
        /// becomes a response with that SystemError.
        /// </summary>
        private static T Call<T>(Func<ILicensing2, T> Body, Func<string, T> OnError)
        {
            if (string.IsNullOrEmpty(ServerAddress))
            {
                return OnError("No licensing service address is set (LicenseServerAddress).");
            }

            ChannelFactory<ILicensing2> Factory = new ChannelFactory<ILicensing2>(new BasicHttpBinding(), new EndpointAddress(ServerAddress));
            try
            {
                T Response = Body(Factory.CreateChannel());
                Factory.Close();
                return Response;
            }
            catch (Exception ex)
            {
                Factory.Abort();
                LogException(ex);
                return OnError(ex.Message);
            }
        }

        #endregion

        #region Logging

        private static void LogInfo(string Message)
        {
            if (Logger != null)
            {
                Logger.LogInfo(Message);
            }
        }

        private static void LogError(string Message)
        {
            if (Logger != null)
            {
                Logger.LogError(Message);
            }
        }

        private static void LogException(Exception ex)
        {
            if (Logger != null)
            {
                Logger.LogException(ex);
            }
        }

        #endregion
    }
}
