// Stand-in wire format shared by the ManagedToken proxies (stubs/CrmSdkSamples) and the CRM server
// stand-in (stubs/CrmServer, which compiles this file too), so that both ends always agree: SOAP 1.2
// with WS-Addressing 1.0 text over plain HTTP, no security, and the SDK's KnownTypesResolver.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Xml;

namespace Microsoft.Xrm.Sdk.Client
{
    internal static class StandInWire
    {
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
            return new CustomBinding(Encoding, Transport);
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
    }
}
