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
        /// SOAP 1.2 with WS-Addressing 1.0 text messages over HTTP, with no security and quotas
        /// large enough for whole-organization metadata.
        /// </summary>
        internal static Binding CreateBinding()
        {
            TextMessageEncodingBindingElement Encoding = new TextMessageEncodingBindingElement(MessageVersion.Soap12WSAddressing10, System.Text.Encoding.UTF8);
            XmlDictionaryReaderQuotas.Max.CopyTo(Encoding.ReaderQuotas);
            HttpTransportBindingElement Transport = new HttpTransportBindingElement();
            Transport.MaxReceivedMessageSize = int.MaxValue;
            Transport.MaxBufferSize = int.MaxValue;
            CustomBinding Binding = new CustomBinding(Encoding, Transport);
            Binding.SendTimeout = TimeSpan.FromMinutes(5);
            Binding.ReceiveTimeout = TimeSpan.FromMinutes(5);
            return Binding;
        }

        /// <summary>
        /// Mono's WCF does not pass the SDK's KnownTypesResolver to the serializer, so request and
        /// response types such as WhoAmIRequest are refused. Each operation gets a serializer
        /// behaviour that passes it.
        /// </summary>
        internal static void UseKnownTypesResolver(ContractDescription Contract)
        {
            foreach (OperationDescription Operation in Contract.Operations)
            {
                DataContractSerializerOperationBehavior Existing = Operation.Behaviors.Find<DataContractSerializerOperationBehavior>();
                if (Existing is KnownTypesSerializerBehavior)
                {
                    continue;
                }

                if (Existing != null)
                {
                    Operation.Behaviors.Remove(Existing);
                }

                Operation.Behaviors.Add(new KnownTypesSerializerBehavior(Operation));
            }
        }

        private sealed class KnownTypesSerializerBehavior : DataContractSerializerOperationBehavior
        {
            public KnownTypesSerializerBehavior(OperationDescription Operation) : base(Operation)
            {
                this.MaxItemsInObjectGraph = int.MaxValue;
            }

            public override XmlObjectSerializer CreateSerializer(Type SerializedType, string Name, string Ns, IList<Type> KnownTypes)
            {
                return new DataContractSerializer(SerializedType, Name, Ns, KnownTypes, int.MaxValue, false, false, null, new KnownTypesResolver());
            }

            public override XmlObjectSerializer CreateSerializer(Type SerializedType, XmlDictionaryString Name, XmlDictionaryString Ns, IList<Type> KnownTypes)
            {
                return new DataContractSerializer(SerializedType, Name, Ns, KnownTypes, int.MaxValue, false, false, null, new KnownTypesResolver());
            }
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
            UseKnownTypesResolver(Factory.Endpoint.Contract);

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
