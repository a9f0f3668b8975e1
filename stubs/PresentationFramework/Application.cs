// Stand-in for WPF's System.Windows.Application: no WPF application runs in the host, so there is no
// current one, and the framework takes the UI thread's dispatcher that it recorded itself.
using System.Reflection;
using System.Windows.Threading;

[assembly: AssemblyVersion("4.0.0.0")]

namespace System.Windows
{
    public class Application : DispatcherObject
    {
        public static Application Current
        {
            get { return null; }
        }
    }
}
