// Stand-in for the CRM SDK sample class ManagedTokenOrganizationServiceProxy (an
// OrganizationServiceProxy that renews its security token before each call). Here it is built
// on StandInServiceConfiguration: the CRM stand-in server has no security, so there is no token
// to renew and the credentials are carried unchecked.
using System;
using System.ServiceModel.Description;

namespace Microsoft.Xrm.Sdk.Client
{
    public class ManagedTokenOrganizationServiceProxy : OrganizationServiceProxy
    {
        public ManagedTokenOrganizationServiceProxy(Uri ServiceUri, ClientCredentials UserCredentials)
            : base(new StandInServiceConfiguration<IOrganizationService>(ServiceUri), UserCredentials)
        {
        }

        /// <summary>
        /// HomeRealmUri names the identity provider of a federated sign-in. The stand-in server
        /// signs nobody in, so it is accepted and not used.
        /// </summary>
        public ManagedTokenOrganizationServiceProxy(Uri ServiceUri, Uri HomeRealmUri, ClientCredentials UserCredentials)
            : this(ServiceUri, UserCredentials)
        {
        }

        public ManagedTokenOrganizationServiceProxy(IServiceManagement<IOrganizationService> ServiceManagement, ClientCredentials UserCredentials)
            : base(ServiceManagement, UserCredentials)
        {
        }
    }
}
