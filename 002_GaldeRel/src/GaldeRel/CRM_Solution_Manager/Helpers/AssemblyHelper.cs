/*
 * Inspects a compiled customization assembly in a temporary application domain and returns a
 * CustomizationAssembly describing its plugin and workflow classes. GetCustomizationAssembly can
 * first copy every DLL in the assembly's folder to temp files. It then hands the main copy and the
 * other copies to an AppDomainContext. The context's AssemblyReader proxy preloads those other
 * assemblies, loads the main one and classifies its exported types. Disposing the context unloads
 * the domain, and the temp copies are deleted after the result is returned from the proxy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{

    public class AssemblyHelper
    {
        public static CustomizationAssembly GetCustomizationAssembly(string AssemblyPath, bool CopyToTempLocationAndLoad)
        {
            if (CopyToTempLocationAndLoad)
            {
                string sourceFolder = Path.GetDirectoryName(AssemblyPath);
                string assView = "";
                // Every DLL beside the target is copied, so its dependencies can be preloaded from
                // the copies rather than from the source folder.
                List<string> assemblyCopies = Directory.GetFiles(sourceFolder, "*.dll").ToList();
                List<string> filesToDelete = new List<string>();
                foreach (string ass in assemblyCopies)
                {
                    // GetTempFileName creates an empty file, so it is deleted first; otherwise
                    // File.Copy would throw because the target already exists.
                    string tempFileName = Path.GetTempFileName();
                    System.IO.File.Delete(tempFileName);
                    System.IO.File.Copy(ass, tempFileName);

                    // Only an entry that is string-equal to AssemblyPath becomes the main copy;
                    // every other copy is passed along for preloading and deleted afterwards.
                    if (ass == AssemblyPath) assView = tempFileName;
                    else filesToDelete.Add(tempFileName);
                }

                {
                    CustomizationAssembly c = GetCustomizationAssemblyInternal(assView, filesToDelete);
                    // Delete failures are ignored so that the loaded result is still returned.
                    try { File.Delete(assView); }
                    catch (Exception) { }
                    foreach (string f in filesToDelete)
                    {
                        try { File.Delete(f); }
                        catch (Exception) { }
                    }

                    return c;
                }
            }
            return GetCustomizationAssemblyInternal(AssemblyPath);
        }

        private static CustomizationAssembly GetCustomizationAssemblyInternal(string AssemblyPath, List<string> OtherAssembliesToLoad = null)
        {
            // The using block unloads the temporary domain as soon as the proxy call returns.
            using (AppDomainContext<AssemblyReader> ctx = new AppDomainContext<AssemblyReader>())
            {
                return ctx.Proxy.GetCustomizationAssembly(AssemblyPath, OtherAssembliesToLoad);
            }
        }
    }

    /// <summary>
    /// Owns a temporary AppDomain and a proxy object created inside it; disposing unloads the whole
    /// domain together with every assembly loaded there.
    /// </summary>
    public sealed class AppDomainContext<TProxy> : IDisposable
        where TProxy : class, new()
    {
        private AppDomain _domain;
        public TProxy Proxy { get; private set; }
        private bool _disposed;

        public AppDomainContext()
            : this("TemporaryDomain")
        {

        }

        public AppDomainContext(string domainName)
        {
            if (string.IsNullOrWhiteSpace(domainName))
            {
                throw new ArgumentNullException("domainName");
            }

            // The resolver is attached to the calling domain before the new domain is created, and
            // to the new domain once the proxy exists.
            AssemblyResolver.AttachResolver(AppDomain.CurrentDomain);

            /* Shadow copy the assemblies to prevent locking the files */
            AppDomainSetup domainSetup = new AppDomainSetup();
            domainSetup.ShadowCopyFiles = "true";
            domainSetup.LoaderOptimization = LoaderOptimization.MultiDomainHost;
            // The new domain probes for assemblies in the folder that holds this helper's
            // assembly.
            domainSetup.ApplicationBase = Path.GetDirectoryName(typeof(AssemblyHelper).Assembly.Location);

            _domain = AppDomain.CreateDomain(domainName, null, domainSetup);

            Type type = typeof(AssemblyReader);

#pragma warning disable 618
            // The instance is always an AssemblyReader whatever TProxy is, so the cast succeeds
            // only when TProxy is AssemblyReader or a type it derives from or implements.
            Proxy = (TProxy)_domain.CreateInstanceFromAndUnwrap(typeof(AssemblyReader).Assembly.Location, type.FullName);
#pragma warning restore 618

            AssemblyResolver.AttachResolver(_domain);
        }

        ~AppDomainContext()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Unload failures are swallowed and leave _domain set. _disposed becomes true only on the
        /// Dispose() path, so the finalizer path can still try the unload again.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (_domain != null)
            {
                try
                {
                    AppDomain.Unload(_domain);
                    _domain = null;
                    Proxy = default(TProxy);
                }
                catch (Exception)
                {
                }
            }

            if (disposing)
            {
                _disposed = true;
            }
        }
    }

    // AppDomainContext CreateInstanceFromAndUnwrap only works with a class that derives from MarshalByRefObject
    //  so create separate class which can be used in the context of a different Application Domain
    public sealed class AssemblyReader : MarshalByRefObject
    {
        /// <summary>
        /// Runs inside the temporary domain. For each exported, non-abstract class it either
        /// records a CustomizationClass on the result or records an error text.
        /// </summary>
        public CustomizationAssembly GetCustomizationAssembly(string AssemblyPath, List<string> AssembliesToPreLoad)
        {
            if (AssembliesToPreLoad != null && AssembliesToPreLoad.Count > 0)
            {
                // so that Reflection.Load doesn't load them into the Default AppDomain
                AssemblyResolver.PreLoadAssemblies(AssembliesToPreLoad);
            }

            Assembly ass = Assembly.LoadFrom(AssemblyPath);

            CustomizationAssembly returnObject = new CustomizationAssembly(ass);
            returnObject.Name = ass.GetName().Name; // name is the assembly's simple name, which stays the same when loaded from a temp copy

            // Get classes
            List<string> Errors = new List<string>();
            foreach (Type t in ass.GetExportedTypes())
            {
                // Exported types that are abstract or are not classes are skipped before any
                // classification.
                if (t.IsAbstract || !t.IsClass) continue;

                string Error = null;
                eClassType ctype;
                bool IsIsolated;
                // A match on the Xrm SDK IPlugin marks the class as isolatable and takes the SDK
                // version from the interface's own assembly.
                Type plugin = t.GetInterface(typeof(IPlugin).FullName);
                // The older plugin interface is matched by name only, so its SDK assembly need not
                // be loadable here.
                Type plugin2011 = t.GetInterface("Microsoft.Crm.Sdk.IPlugin");
                string CustomName = t.FullName;
                Version sdkVersion = null;
                if (null != plugin)
                {
                    ctype = eClassType.Plugin;
                    IsIsolated = true;
                    sdkVersion = plugin.Assembly.GetName().Version;
                }
                else if (null != plugin2011)
                {
                    ctype = eClassType.Plugin;
                    IsIsolated = false;
                    sdkVersion = new Version(4, 0); // Use the expected 4.0
                }
                else
                {
                    // Workflow
                    if (t.IsSubclassOf(typeof(System.Workflow.ComponentModel.Activity)) || t.IsSubclassOf(typeof(System.Activities.Activity)))
                    {
                        ctype = eClassType.Workflow;
                        IsIsolated = false; // cant set this for workflows
                        if (t.IsSubclassOf(typeof(System.Workflow.ComponentModel.Activity)))
                        {
                            // the following checks only apply to the Activities derived from System.Workflow.ComponentModel.Activity

                            Error = string.Format("The Custom Workflow Activity {0} class must have the CrmWorkflowActivity attribute set", t.FullName);   // default error if no attribute found
                            // The attribute is matched by full type name and read through dynamic,
                            // so no compile-time reference to its assembly is needed.
                            foreach (Attribute attr in t.GetCustomAttributes(true))
                            {
                                if (attr != null && attr.GetType().FullName == "Microsoft.Crm.Workflow.CrmWorkflowActivityAttribute")
                                {
                                    dynamic workflowAttribute = attr;
                                    // Each matching attribute overwrites the assembly-level
                                    // GroupName, so the last such class processed decides its
                                    // value.
                                    returnObject.GroupName = (string)workflowAttribute.GroupName;
                                    CustomName = (string)workflowAttribute.Name;
                                    if (string.IsNullOrEmpty(CustomName))
                                    {
                                        Error = string.Format("The Custom Workflow Activity {0} class's CrmWorkflowActivity attribute must have the Name property set", t.FullName);
                                        break;
                                    }
                                    Error = null; // passed
                                    break;
                                }
                            }
                        }
                    }
                    else continue;  // other base classes (such as DynamicActivity) are ignored because they could be a helper class for a WF
                }
                // A failure to assign the version is ignored. When several classes match, the
                // assignment made last remains.
                if (sdkVersion != null)
                {
                    try { returnObject.SdkVersion = sdkVersion; }
                    catch (Exception) { }
                }
                if (Error != null) Errors.Add(Error);
                else
                {
                    // Example: a class Acme.Plugins.OnCreate implementing the Xrm IPlugin gets
                    // TypeName, Name and FriendlyName all set to "Acme.Plugins.OnCreate", with
                    // type Plugin and Isolatable true.
                    CustomizationClass customizationClass = new CustomizationClass { TypeName = t.FullName, Name = CustomName, FriendlyName = CustomName, CustomizationType = ctype, Isolatable = IsIsolated };
                    if (customizationClass.CustomizationType == eClassType.Workflow)
                    {
                        // The workflow group is the assembly's name, not the GroupName read
                        // from the attribute.
                        customizationClass.WorkflowActivityGroupName = returnObject.Name;
                    }
                    returnObject.AddClass(customizationClass);
                }
            }

            return returnObject;
        }
        private Assembly LoadAssembly(string path)
        {
            return Assembly.LoadFrom(path);
        }
    }
}
