// Stand-in for the service configuration that the CRM SDK samples obtain from
// ServiceConfigurationFactory.CreateConfiguration<T>(Uri). Under Mono the SDK's own configuration
// cannot be made (its WSDL import throws), so the ManagedToken proxies pass the SDK base classes
// this one: a single endpoint at the given address, SOAP 1.2 with WS-Addressing over plain HTTP and
// no security, as the CRM stand-in server in stubs/CrmServer serves it.
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace Microsoft.Xrm.Sdk.Client
{
    internal sealed class StandInServiceConfiguration<TService> : IServiceConfiguration<TService>, IEndpointSwitch
    {
        private readonly Uri mServiceUri;
        private ServiceEndpoint mCurrentServiceEndpoint;
        private readonly ServiceEndpointDictionary mServiceEndpoints = new ServiceEndpointDictionary();

        public StandInServiceConfiguration(Uri ServiceUri)
        {
            if (ServiceUri == null)
            {
                throw new ArgumentNullException(nameof(ServiceUri));
            }

            mServiceUri = ServiceUri;
            mCurrentServiceEndpoint = new ServiceEndpoint(ContractDescription.GetContract(typeof(TService)), CreateBinding(), new EndpointAddress(ServiceUri));
            mServiceEndpoints.Add(mCurrentServiceEndpoint.Name ?? "CustomBinding_" + typeof(TService).Name, mCurrentServiceEndpoint);
        }

        #region Binding

        /// <summary>
        /// The stand-in binding (StandInWire), with calls allowed five minutes.
        /// </summary>
        internal static Binding CreateBinding()
        {
            Binding Binding = StandInWire.CreateBinding();
            Binding.SendTimeout = TimeSpan.FromMinutes(5);
            Binding.ReceiveTimeout = TimeSpan.FromMinutes(5);
            return Binding;
        }

        #endregion

        #region IServiceConfiguration<TService>

        public IssuerEndpoint CurrentIssuer { get; set; }

        public ServiceEndpoint CurrentServiceEndpoint
        {
            get { return mCurrentServiceEndpoint; }
            set { mCurrentServiceEndpoint = value; }
        }

        /// <summary>
        /// The stand-in server asks for no authentication.
        /// </summary>
        public AuthenticationProviderType AuthenticationType
        {
            get { return AuthenticationProviderType.None; }
        }

        public ServiceEndpointDictionary ServiceEndpoints
        {
            get { return mServiceEndpoints; }
        }

        public IssuerEndpointDictionary IssuerEndpoints
        {
            get { return new IssuerEndpointDictionary(); }
        }

        public CrossRealmIssuerEndpointCollection CrossRealmIssuerEndpoints
        {
            get { return new CrossRealmIssuerEndpointCollection(); }
        }

        public PolicyConfiguration PolicyConfiguration
        {
            get { return null; }
        }

        public ChannelFactory<TService> CreateChannelFactory()
        {
            return CreateChannelFactory(new ClientCredentials());
        }

        public ChannelFactory<TService> CreateChannelFactory(ClientAuthenticationType ClientAuthenticationType)
        {
            return CreateChannelFactory(new ClientCredentials());
        }

        public ChannelFactory<TService> CreateChannelFactory(TokenServiceCredentialType EndpointType)
        {
            return CreateChannelFactory(new ClientCredentials());
        }

        public ChannelFactory<TService> CreateChannelFactory(ClientCredentials ClientCredentials)
        {
            ChannelFactory<TService> Factory = new ChannelFactory<TService>(new ServiceEndpoint(ContractDescription.GetContract(typeof(TService)), mCurrentServiceEndpoint.Binding, mCurrentServiceEndpoint.Address));
            StandInWire.UseKnownTypesResolver(Factory.Endpoint.Contract);

            // Mono leaves the factory without a ClientCredentials behaviour, which the SDK proxy
            // reads; the caller's credentials are carried even though nothing checks them.
            ClientCredentials Existing = Factory.Endpoint.Behaviors.Find<ClientCredentials>();
            if (Existing != null)
            {
                Factory.Endpoint.Behaviors.Remove(Existing);
            }

            Factory.Endpoint.Behaviors.Add(ClientCredentials != null ? ClientCredentials.Clone() : new ClientCredentials());
            return Factory;
        }

        /// <summary>
        /// There is no token service: no call authenticates.
        /// </summary>
        public SecurityTokenResponse Authenticate(ClientCredentials ClientCredentials)
        {
            return null;
        }

        public SecurityTokenResponse Authenticate(SecurityToken SecurityToken)
        {
            return null;
        }

        public SecurityTokenResponse AuthenticateCrossRealm(ClientCredentials ClientCredentials, string AppliesTo, Uri CrossRealmSts)
        {
            return null;
        }

        public SecurityTokenResponse AuthenticateCrossRealm(SecurityToken SecurityToken, string AppliesTo, Uri CrossRealmSts)
        {
            return null;
        }

        public SecurityTokenResponse Authenticate(ClientCredentials ClientCredentials, SecurityTokenResponse DeviceSecurityToken)
        {
            return null;
        }

        public SecurityTokenResponse AuthenticateDevice(ClientCredentials ClientCredentials)
        {
            return null;
        }

        public IdentityProvider GetIdentityProvider(string UserPrincipalName)
        {
            return null;
        }

        #endregion

        #region IEndpointSwitch

        // A single endpoint: there is never an alternate one to switch to.
        public event EventHandler<EndpointSwitchEventArgs> EndpointSwitched
        {
            add { }
            remove { }
        }

        public event EventHandler<EndpointSwitchEventArgs> EndpointSwitchRequired
        {
            add { }
            remove { }
        }

        public bool EndpointAutoSwitchEnabled { get; set; }

        public Uri AlternateEndpoint
        {
            get { return null; }
        }

        public Uri PrimaryEndpoint
        {
            get { return mServiceUri; }
        }

        public bool IsPrimaryEndpoint
        {
            get { return true; }
        }

        public bool CanSwitch(Uri CurrentUri)
        {
            return false;
        }

        public void SwitchEndpoint()
        {
        }

        public bool HandleEndpointSwitch()
        {
            return false;
        }

        #endregion
    }
}
