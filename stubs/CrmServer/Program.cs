// Stand-in for the CRM server: the entry point. It loads the seed data file, then serves the
// SDK's own IOrganizationService and IDiscoveryService contracts over SOAP 1.2 / WS-Addressing on
// plain HTTP (no security) at 127.0.0.1 only, at the addresses an on-premises CRM 2013 server uses:
//   http://127.0.0.1:<port>/<Org>/XRMServices/2011/Organization.svc
//   http://127.0.0.1:<port>[/<Org>]/XRMServices/2011/Discovery.svc
// Usage: mono CrmServer.exe <port> [--data <seed file>]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Xml;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;

namespace CrmServer
{
    internal static class Program
    {
        public static int Main(string[] Args)
        {
            int Port = 0;
            string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CrmServer.seed.xml");
            for (int Index = 0; Index < Args.Length; Index++)
            {
                if (Args[Index] == "--data" && Index + 1 < Args.Length)
                {
                    DataFile = Args[++Index];
                }
                else if (!int.TryParse(Args[Index], out Port))
                {
                    Port = 0;
                    break;
                }
            }

            if (Port <= 0 || Port > 65535)
            {
                Console.Error.WriteLine("usage: mono CrmServer.exe <port> [--data <seed file>]");
                return 2;
            }

            // The server-side serializer must find the request and response types of
            // Microsoft.Crm.Sdk.Proxy, which KnownTypesResolver only sees once it is loaded.
            GC.KeepAlive(typeof(Microsoft.Crm.Sdk.Messages.WhoAmIRequest));

            CrmState State = SeedLoader.Load(DataFile);
            ServiceHost Host = Open(State, Port);
            Console.WriteLine("CRM stand-in listening on 127.0.0.1:" + Port);
            Console.WriteLine("  organization URL: http://127.0.0.1:" + Port + "/" + State.Organization.UrlName);
            Console.WriteLine("  discovery URL:    http://127.0.0.1:" + Port + "/" + State.Organization.UrlName + " (or http://127.0.0.1:" + Port + ")");
            Console.Out.Flush();

            // Runs until the process is stopped.
            new ManualResetEvent(false).WaitOne();
            GC.KeepAlive(Host);
            return 0;
        }

        /// <summary>
        /// One host for both contracts, every endpoint listening at the root. Mono's HTTP transport
        /// hands every POST to the first channel of a port, so all endpoints share one channel and
        /// are told apart by their address (the To header, matched case-sensitively: each path is
        /// registered in the spellings CRM clients use) and action. A request for any other path,
        /// such as a wrong organization URL, is refused at once with EndpointNotFoundException.
        /// </summary>
        public static ServiceHost Open(CrmState State, int Port)
        {
            CrmService Service = new CrmService(State);
            Uri Root = new Uri("http://127.0.0.1:" + Port + "/");
            ServiceHost Host = new ServiceHost(Service, Root);
            Binding Binding = Microsoft.Xrm.Sdk.Client.StandInWire.CreateBinding();
            string[] OrganizationPrefixes = new[] { State.Organization.UrlName, State.Organization.UrlName.ToLowerInvariant() }.Distinct().ToArray();

            List<ServiceEndpoint> Endpoints = new List<ServiceEndpoint>();
            Endpoints.Add(Host.AddServiceEndpoint(typeof(IOrganizationService), Binding, "XRMServices/2011/Organization.svc", Root));
            foreach (string Prefix in OrganizationPrefixes)
            {
                Endpoints.Add(Host.AddServiceEndpoint(typeof(IOrganizationService), Binding, Prefix + "/XRMServices/2011/Organization.svc", Root));
            }

            foreach (string Prefix in new[] { "" }.Concat(OrganizationPrefixes.Select(PrefixTemp => PrefixTemp + "/")))
            {
                foreach (string Services in new[] { "XRMServices", "XrmServices" })
                {
                    Endpoints.Add(Host.AddServiceEndpoint(typeof(IDiscoveryService), Binding, Prefix + Services + "/2011/Discovery.svc", Root));
                }
            }

            foreach (ServiceEndpoint Endpoint in Endpoints)
            {
                Microsoft.Xrm.Sdk.Client.StandInWire.UseKnownTypesResolver(Endpoint.Contract);
            }

            Host.Open();
            return Host;
        }
    }
}
