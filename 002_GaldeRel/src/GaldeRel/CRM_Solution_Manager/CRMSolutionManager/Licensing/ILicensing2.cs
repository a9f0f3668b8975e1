namespace GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing
{
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "CRMSolutionManager.Licensing.ILicensing2")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ILicensing2
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ILicensing2/RequestTrialLicense", ReplyAction = "http://tempuri.org/ILicensing2/RequestTrialLicenseResponse")]
        RequestTrialLicenseResponse2 RequestTrialLicense(LicenseRequest2 Request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ILicensing2/RequestTrialLicense2", ReplyAction = "http://tempuri.org/ILicensing2/RequestTrialLicense2Response")]
        RequestTrialLicenseResponse2 RequestTrialLicense2(LicenseRequest3 Request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ILicensing2/VerifyLicense", ReplyAction = "http://tempuri.org/ILicensing2/VerifyLicenseResponse")]
        VerifyLicenseResponse2 VerifyLicense(LicenseRequest2 Request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ILicensing2/ActivateLicense", ReplyAction = "http://tempuri.org/ILicensing2/ActivateLicenseResponse")]
        ActivateLicenseResponse2 ActivateLicense(LicenseRequest2 Request);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/ILicensing2/DeactivateLicense", ReplyAction = "http://tempuri.org/ILicensing2/DeactivateLicenseResponse")]
        DeactivateLicenseResponse2 DeactivateLicense(LicenseRequest2 Request);
    }
}
