using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// Finds assemblies the runtime cannot locate by probing a fixed list of folders, caching each
    /// result by simple name.
    /// </summary>
    static class AssemblyResolver
    {
        /// <summary>
        /// Hooks resolving assemblies on the current app domain
        /// </summary>
        internal static void AttachResolver()
        {
          AttachResolver(AppDomain.CurrentDomain);
        }

        /// <summary>
        /// Hooks resolving assemblies on the given domain.
        /// </summary>
        /// <param name="domain">Domain that will resolve assemblies</param>
        internal static void AttachResolver(AppDomain domain)
        {
          if (domain == null) throw new ArgumentNullException("domain");

          domain.AssemblyResolve += ResolveAssembly;
        }


        /// <summary>
        /// The resolver is hooked only while the listed paths load, so their dependencies can be
        /// found, then unhooked; a path that fails to load throws and leaves the handler attached.
        /// </summary>
        internal static void PreLoadAssemblies(List<string> AssembliesToLoad)
        {
          AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;

          foreach (string path in AssembliesToLoad)
          {
            try
            {
              LoadAssemby(path);
            }
            catch (BadImageFormatException) { }
          }

          AppDomain.CurrentDomain.AssemblyResolve -= ResolveAssembly;
        }

        /// <summary>
        /// Assemblies that have been resolved.
        /// </summary>
        private static Dictionary<string, Assembly> _resolvedAssemblies = new Dictionary<string, Assembly>();
        /// <summary>
        /// Filled on the first resolve request that misses the cache, not at startup, so the
        /// package directories are read only once they are needed.
        /// </summary>
        private static List<string> _baseDirectories = new List<string>();
    
        /// <summary>
        /// Subdirectories of each base directory that are probed for assemblies.
        /// </summary>
        private static readonly string[] AssemblyProbeSubdirectories = new string[]
        {
            String.Empty,
            "amd64",
            "i386",
            @"..\..\..\..\..\private\lib"
        };

        /// <summary>
        /// Loads the assembly at the given path.
        /// </summary>
        /// <param name="FilePath"></param>
        /// <returns>The assembly loaded</returns>
        private static Assembly LoadAssemby(string FilePath)
        {
          AssemblyName strongName = AssemblyName.GetAssemblyName(FilePath);
          Assembly assembly = null;
          try
          {
            // Loading by identity first lets an already loaded or probed copy win over the file at
            // this path.
            assembly = Assembly.Load(strongName);
          }
          catch (Exception exc)
          {
            try
            {
              // Reached only when loading by identity fails; if either fallback call also fails,
              // the first exception is rethrown.
              Assembly.ReflectionOnlyLoad(File.ReadAllBytes(FilePath));
              assembly = Assembly.LoadFrom(FilePath);
            }
            catch (Exception )
            {
              // Reporting original exception.
              throw exc;
            }
          }

          // Cached under the simple name, while the resolve handler looks up the full requested
          // name.
          _resolvedAssemblies[assembly.GetName().Name] = assembly;
          return assembly;
        }

        /// <summary>
        /// Performs the event of resolve assembly.
        /// </summary>
        /// <param name="sender">Reference object reconize 
        /// <see cref="AppDomain"/></param>
        /// <param name="args">Arguments of event.</param>
        /// <returns>The assembly resolved or loaded from a external reference</returns>
        private static Assembly ResolveAssembly(Object sender, ResolveEventArgs args)
        {
          Assembly assembly;
          // A stored null counts as a hit, so a name that failed once returns null at once without
          // probing again.
          if (_resolvedAssemblies.TryGetValue(args.Name, out assembly))
          {
            return assembly;
          }

          if (_baseDirectories.Count == 0)
          {
            // Only this entry is upper-cased, so the duplicate check below can miss a folder that
            // matches it apart from case.
            _baseDirectories.Add(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory).ToUpperInvariant());
            _baseDirectories.Add(CRM_Solution_ManagerPackage.AssemblyDirectory);
            _baseDirectories.Add(FileHelper.CRM40ReferenceDirectory);
            _baseDirectories.Add(FileHelper.CRM2011ReferenceDirectory);
            _baseDirectories.Add(FileHelper.CRM2013ReferenceDirectory);
            string AltDir = Path.GetDirectoryName(Environment.CurrentDirectory);
            if (!_baseDirectories.Contains(AltDir)) _baseDirectories.Add(AltDir);
            //Add additional directory locations above
          }

          // Only the simple name is used to build the file name, so version, culture and key in
          // the request are ignored when probing.
          AssemblyName partialName = new AssemblyName(args.Name);
          String assemblyFileName = partialName.Name + ".dll";
          foreach (String baseDir in _baseDirectories)
          {
            foreach (String subDir in AssemblyProbeSubdirectories)
            {
              var assemblyPath = Path.Combine(Path.Combine(baseDir, subDir), assemblyFileName);
              if (File.Exists(assemblyPath))
              {
                try
                {
                  return LoadAssemby(assemblyPath);
                }
                catch (BadImageFormatException) { }
              }
            }
          }

          // Records the miss so later requests for the same name skip the file system probe.
          _resolvedAssemblies[args.Name] = null;
          return null;
        }
    }
}
