using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Metadata.Query;
using System;
using System.Linq;
using System.Net;
using System.ServiceModel.Description;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

namespace GaldeRel.Crm.Common2011.Helpers
{
    public class CrmServiceHelper
    {


        /// <summary>
        /// A static constructor runs once per AppDomain, before the first member of this class is
        /// used. The callback is added to ServicePointManager, so it applies to every
        /// ServicePointManager-based HTTPS connection in the process, not only to CRM calls.
        /// </summary>
        static CrmServiceHelper()
        {
            // Validate SSL certificates
            System.Net.ServicePointManager.ServerCertificateValidationCallback += MyCertificateValidation;

        }
        /// <summary>
        /// Normalizes the address and splits the user name into credentials, then wraps both in a
        /// token-managing proxy. It gives the proxy the same five-minute timeout as the other
        /// organization overloads.
        /// </summary>
        public static OrganizationServiceProxy GetOrganizationService(string ServerAddress, string UserName, string Password)
        {

            Uri Address = GetOrganizationServiceURI(ServerAddress);

            ClientCredentials Credentials = GetClientCredentials(UserName, Password);

            OrganizationServiceProxy Proxy = new ManagedTokenOrganizationServiceProxy(Address, Credentials);

            // Five minutes per call. The discovery proxies below keep their default timeout.
            Proxy.Timeout = TimeSpan.FromMinutes(5);

            return Proxy;
        }
        /// <summary>
        /// Builds a service configuration from the normalized organization endpoint, without
        /// signing in.
        /// </summary>
        public static IServiceConfiguration<IOrganizationService> GetOrganizationServiceConfigurationInfo(string ServerAddress)
        {
            Uri Address = GetOrganizationServiceURI(ServerAddress);
            return ServiceConfigurationFactory.CreateConfiguration<IOrganizationService>(Address);
        }

        /// <summary>
        /// The returned management object can be passed to the overload that takes
        /// IServiceManagement, so one endpoint lookup can serve several sign-ins.
        /// </summary>
        public static IServiceManagement<IOrganizationService> GetOrganizationServiceManagement(string ServerAddress)
        {

            return ServiceConfigurationFactory.CreateManagement<IOrganizationService>(GetOrganizationServiceURI(ServerAddress));


        }

        private static Uri GetOrganizationServiceURI(string ServerAddress)
        {

            if (ServerAddress.EndsWith("/"))
            {
                ServerAddress = ServerAddress.Substring(0, ServerAddress.Length - 1);
            }
            if (!ServerAddress.ToLowerInvariant().EndsWith("organization.svc"))
            {
                ServerAddress = ServerAddress + "/XRMServices/2011/Organization.svc";
            }

            Uri Address = new Uri(ServerAddress);


            return Address;

        }
       


        /// <summary>
        /// Reuses a management object from GetOrganizationServiceManagement instead of resolving an
        /// address again. Credentials and timeout match the address-based overload.
        /// </summary>
        public static OrganizationServiceProxy GetOrganizationService(IServiceManagement<IOrganizationService> ServiceManagement, string UserName, string Password)
        {
            

            ClientCredentials Credentials = GetClientCredentials(UserName, Password);

            OrganizationServiceProxy Proxy = new ManagedTokenOrganizationServiceProxy(ServiceManagement, Credentials);

            Proxy.Timeout = TimeSpan.FromMinutes(5);

            return Proxy;
        }

        public static DiscoveryServiceProxy GetDiscoveryService(string DiscoveryServerAddress, string UserName, string Password)
        {

            Uri Address = GetDiscoveryServiceURI(DiscoveryServerAddress);


            ClientCredentials Credentials = GetClientCredentials(UserName, Password);

            DiscoveryServiceProxy Proxy = new ManagedTokenDiscoveryServiceProxy(Address, Credentials);

            return Proxy;
        }

        private static Uri GetDiscoveryServiceURI(string DiscoveryServerAddress)
        {
            if (DiscoveryServerAddress.EndsWith("/"))
            {
                DiscoveryServerAddress = DiscoveryServerAddress.Substring(0, DiscoveryServerAddress.Length - 1);
            }
            if (!DiscoveryServerAddress.ToLowerInvariant().EndsWith("discovery.svc"))
            {
                DiscoveryServerAddress = DiscoveryServerAddress + "/XrmServices/2011/Discovery.svc";
            }
            return new Uri(DiscoveryServerAddress);
        }

        /// <summary>
        /// Signs in through the given home realm (a federated identity provider); without one this
        /// is the plain sign-in.
        /// </summary>
        public static OrganizationServiceProxy GetOrganizationService(string ServerAddress, string UserName, string Password, string HomeRealmUri)
        {
            // A null or empty realm falls back to the three-argument overload, so callers can
            // always pass the realm through.
            if (string.IsNullOrEmpty(HomeRealmUri))
            {
                return GetOrganizationService(ServerAddress, UserName, Password);
            }

            OrganizationServiceProxy Proxy = new ManagedTokenOrganizationServiceProxy(GetOrganizationServiceURI(ServerAddress), new Uri(HomeRealmUri), GetClientCredentials(UserName, Password));

            Proxy.Timeout = TimeSpan.FromMinutes(5);

            return Proxy;
        }

        /// <summary>
        /// Same realm fallback as the organization overload. This proxy also keeps its default
        /// timeout.
        /// </summary>
        public static DiscoveryServiceProxy GetDiscoveryService(string DiscoveryServerAddress, string UserName, string Password, string HomeRealmUri)
        {
            if (string.IsNullOrEmpty(HomeRealmUri))
            {
                return GetDiscoveryService(DiscoveryServerAddress, UserName, Password);
            }

            return new ManagedTokenDiscoveryServiceProxy(GetDiscoveryServiceURI(DiscoveryServerAddress), new Uri(HomeRealmUri), GetClientCredentials(UserName, Password));
        }

        /// <summary>
        /// Asks the discovery service for organizations on the current release with default
        /// endpoint access, and returns the details collection from the response.
        /// </summary>
        public static OrganizationDetailCollection GetOrganizations(IDiscoveryService Service)
        {
            RetrieveOrganizationsRequest Request = new RetrieveOrganizationsRequest();
            Request.AccessType = EndpointAccessType.Default;
            Request.Release = OrganizationRelease.Current;
            RetrieveOrganizationsResponse response = (RetrieveOrganizationsResponse)Service.Execute(Request);
            return response.Details;


        }

        private static ClientCredentials GetClientCredentials(string UserName, string Password)
        {
            ClientCredentials Credentials = new ClientCredentials();
            string Domain = null;

            // check if we have a domain in the user name
            if (UserName.Contains("\\"))
            {

                Domain = UserName.Substring(0, UserName.IndexOf("\\"));
                UserName = UserName.Substring(UserName.IndexOf("\\") + 1);

            }

            if (string.IsNullOrWhiteSpace(Domain))
            {
                Credentials.UserName.UserName = UserName;
            }
            else
            {
                Credentials.UserName.UserName = UserName + "@" + Domain;
            }
            Credentials.UserName.Password = Password; 
            // Both the user-name and the Windows credential are filled, so whichever one the
            // proxy's authentication type reads is present.
            Credentials.Windows.ClientCredential = new System.Net.NetworkCredential(UserName, Password, Domain); 
            // this is as of 1.7.1 - there is a problem with the online server generating a browser window
            Credentials.SupportInteractive = false;

            return Credentials;
        }

        /// <summary>
        /// Accepts a server certificate only when there are no SSL policy errors. A name mismatch
        /// or an untrusted chain makes the connection fail.
        /// </summary>
        private static bool MyCertificateValidation(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors Errors)
        {
            return Errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// A case-insensitive substring test, so the online domain anywhere in the URL, including
        /// its path, counts as online.
        /// </summary>
        public static bool IsCRMOnline(string URL)
        {
            if (URL.ToLowerInvariant().Contains(".dynamics.com"))
            {
                return true;
            }
            return false;
        }

        public static string GetBaseURL(string URL)
        {
            string Protocol = (URL.Contains("https://") ? "https://" : "http://");
            string Domain = URL.Replace(Protocol, "");
            if (Domain.Contains("/"))
            {
                Domain = Domain.Substring(0, Domain.IndexOf("/"));
            }

            return Protocol + Domain;
        }

        /// <summary>
        /// For an online URL, a user name containing "onmicrosoft" (any case) selects one fixed
        /// discovery host and any other user name selects the other. For an on-premises URL, the
        /// server URL itself is returned, and the discovery-address normalization can complete it
        /// by appending the discovery path.
        /// </summary>
        public static string GetPredictedDiscoveryServiceURL(string ServerURL, string UserName)
        {
            
            
            if (IsCRMOnline(ServerURL))
            {
                if (!string.IsNullOrEmpty(UserName) && UserName.ToLowerInvariant().Contains("onmicrosoft"))
                {
                    return "https://disco.crm.dynamics.com";
                }
                else
                {
                    return "https://dev.crm.dynamics.com";
                }
            }
            else
            {
               return ServerURL;
            }
        }
    }
}
