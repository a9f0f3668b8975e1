// Stand-in for the licensing service: the ILicensing2 operations. It holds no licences and grants
// none: every licence it is asked about is not valid, and every activation, trial request and
// deactivation is refused. Each call is written to the console.
using System;
using System.ServiceModel;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing;

namespace LicenseServer
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    internal sealed class LicensingService : ILicensing2
    {
        public RequestTrialLicenseResponse2 RequestTrialLicense(LicenseRequest2 Request)
        {
            Log("RequestTrialLicense", Request);
            return new RequestTrialLicenseResponse2 { Success = false, Message = "No trial licence is granted for " + Request.Product + "." };
        }

        public RequestTrialLicenseResponse2 RequestTrialLicense2(LicenseRequest3 Request)
        {
            Log("RequestTrialLicense2", Request);
            return new RequestTrialLicenseResponse2 { Success = false, Message = "No trial licence is granted for " + Request.Product + "." };
        }

        public VerifyLicenseResponse2 VerifyLicense(LicenseRequest2 Request)
        {
            Log("VerifyLicense", Request);
            return new VerifyLicenseResponse2 { IsValid = false, Message = "The licence " + Request.LicenseKey + " is not valid." };
        }

        public ActivateLicenseResponse2 ActivateLicense(LicenseRequest2 Request)
        {
            Log("ActivateLicense", Request);
            return new ActivateLicenseResponse2 { Success = false, Message = "The licence " + Request.LicenseKey + " cannot be activated." };
        }

        public DeactivateLicenseResponse2 DeactivateLicense(LicenseRequest2 Request)
        {
            Log("DeactivateLicense", Request);
            return new DeactivateLicenseResponse2 { Success = false, Message = "The licence " + Request.LicenseKey + " is not active." };
        }

        private static void Log(string Operation, LicenseRequest2 Request)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + Operation + " " + Request.LicenseKey + " " + Request.Product + " " + Request.EmailAddress + " " + Request.ComputerName);
            Console.Out.Flush();
        }
    }
}
