// Stand-in for the CRM SDK sample class ManagedTokenDiscoveryServiceProxy (a DiscoveryServiceProxy
// that renews its security token before each call). Here it is built on
// StandInServiceConfiguration: the CRM stand-in server has no security, so there is no token to
// renew and the credentials are carried unchecked.
using System;
using System.ServiceModel.Description;
using Microsoft.Xrm.Sdk.Discovery;

namespace Microsoft.Xrm.Sdk.Client
{
    public class ManagedTokenDiscoveryServiceProxy : DiscoveryServiceProxy
    {
        public ManagedTokenDiscoveryServiceProxy(Uri ServiceUri, ClientCredentials UserCredentials)
            : base(new StandInServiceConfiguration<IDiscoveryService>(ServiceUri), UserCredentials)
        {
        }

        /// <summary>
        /// HomeRealmUri names the identity provider of a federated sign-in. The stand-in server
        /// signs nobody in, so it is accepted and not used.
        /// </summary>
        public ManagedTokenDiscoveryServiceProxy(Uri ServiceUri, Uri HomeRealmUri, ClientCredentials UserCredentials)
            : this(ServiceUri, UserCredentials)
        {
        }
    }
}
