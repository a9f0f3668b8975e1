// Stand-in for the licensing service: the entry point. It serves the program's own ILicensing2
// contract over SOAP 1.1 (BasicHttpBinding, no security) at 127.0.0.1 only:
//   http://127.0.0.1:<port>/Licensing2.svc
// and refuses every request (see LicensingService). Usage: mono LicenseServer.exe <port>
using System;
using System.ServiceModel;
using System.Threading;
using GaldeRel.CRM_Solution_Manager.CRMSolutionManager.Licensing;

namespace LicenseServer
{
    internal static class Program
    {
        public static int Main(string[] Args)
        {
            int Port;
            if (Args.Length != 1 || !int.TryParse(Args[0], out Port) || Port <= 0 || Port > 65535)
            {
                Console.Error.WriteLine("usage: mono LicenseServer.exe <port>");
                return 2;
            }

            ServiceHost Host = new ServiceHost(new LicensingService(), new Uri("http://127.0.0.1:" + Port + "/"));
            Host.AddServiceEndpoint(typeof(ILicensing2), new BasicHttpBinding(), "Licensing2.svc");
            Host.Open();
            Console.WriteLine("Licensing stand-in listening on 127.0.0.1:" + Port);
            Console.WriteLine("  address: http://127.0.0.1:" + Port + "/Licensing2.svc");
            Console.Out.Flush();

            // Runs until the process is stopped.
            new ManualResetEvent(false).WaitOne();
            GC.KeepAlive(Host);
            return 0;
        }
    }
}
