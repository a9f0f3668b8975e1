using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Mono.Cecil;

using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// Used to perform operations on assemblies using the Mono Cecil Library
    /// </summary>
    class MonoHelper
    {
        /// <summary>
        /// Gets a list of plugin types from the assembly
        /// </summary>
        /// <param name="Assembly"></param>
        /// <returns></returns>
        public static CustomizationAssembly GetCustomizationAssembly(string AssemblyPath,Version CRMOrganiationVersion)
        {
            List<string> Errors = new List<string>();
            CRM_Solution_ManagerPackage.Logger.LogInfo("Loading the customization assembly from path: '" + AssemblyPath+"'");
            // Referenced assemblies are looked up in the folder of the assembly being read, so its
            // own dependencies resolve from the build output.
            var resolver = new DefaultAssemblyResolver();
            resolver.AddSearchDirectory(Path.GetDirectoryName(AssemblyPath));

            //Check the Parents of the assembly folder, this will be the original build folder
            if(AssemblyPath.Contains("ILMerge"))
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Assembly path contains ILMerge");
                DirectoryInfo Parent = new DirectoryInfo(Path.GetDirectoryName(AssemblyPath));
                resolver.AddSearchDirectory(Parent.Parent.FullName);
                
            }
            // Versions 6.0 and above get the CRM 2013 reference folder, 5.x gets the CRM 2011
            // folder, and anything below 5.0 adds neither. Example: 5.0.9690.0 gets the 2011
            // folder.
            if(CRMOrganiationVersion >= new Version(6,0,0,0))
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Adding the CRM 6.0 directory");
                resolver.AddSearchDirectory(FileHelper.CRM2013ReferenceDirectory);
            }
            else if (CRMOrganiationVersion >= new Version(5, 0, 0, 0))
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Adding the CRM 5.0 directory");
                resolver.AddSearchDirectory(FileHelper.CRM2011ReferenceDirectory);
            }

            resolver.ResolveFailure += (o, e) => null;

            CRM_Solution_ManagerPackage.Logger.LogInfo("Reading the assembly...");
            AssemblyDefinition Assm =AssemblyDefinition.ReadAssembly(AssemblyPath, new ReaderParameters { AssemblyResolver = resolver });

            CRM_Solution_ManagerPackage.Logger.LogInfo("Creating the new 'CustomizationAssembly'");
            CustomizationAssembly Ret = new CustomizationAssembly(Assm);

            CRM_Solution_ManagerPackage.Logger.LogInfo("Loading the types in the assembly");
            // Only top-level types of the main module are listed. Sorting by full name makes the
            // order of added classes repeatable, and with it which type's SDK version and group
            // name end up on the result.
            List<TypeDefinition> Types = Assm.MainModule.Types.OrderBy(TypeTemp => TypeTemp.FullName).ToList();

            CRM_Solution_ManagerPackage.Logger.LogInfo("Iterating each type in the assembly");
            foreach (var Type in Types)
            {
                // Only concrete classes are classified; abstract classes and non-class types are
                // passed over.
                if (!Type.IsAbstract && Type.IsClass)
                {
                    string ErrorText = null;
                    // Interfaces are matched by full name and include those inherited from base
                    // classes, so a class deriving from a base that implements IPlugin still
                    // counts as a plugin.
                    var NewPluginInterface = Type.AllInterfaces().Where(InterfaceTemp => InterfaceTemp.FullName == typeof(Microsoft.Xrm.Sdk.IPlugin).FullName).FirstOrDefault();
                    var OldPluginInterface = Type.AllInterfaces().Where(InterfaceTemp => InterfaceTemp.FullName == "Microsoft.Crm.Sdk.IPlugin").FirstOrDefault();

                    string ClassName = Type.FullName;
                    eClassType ClassType;
                    bool Isolatable = false;
                    Version SdkVersion = null;
                    
                    // The checks run in this order. A class implementing both plugin interfaces is
                    // treated as the newer kind, and one that is both a plugin and an activity is
                    // a plugin.
                    if (NewPluginInterface != null)
                    {
                        ClassType = eClassType.Plugin;
                        Isolatable = true;
                        // The version comes from the assembly the interface reference points to,
                        // which is the SDK the plugin was compiled against.
                        SdkVersion = ((AssemblyNameReference)NewPluginInterface.Scope).Version;
                    }
                    else if (OldPluginInterface != null)
                    {
                        ClassType = eClassType.Plugin;
                        Isolatable = false;
                        // No version is read for the older interface; it is fixed at 4.0 and the
                        // class is marked not isolatable.
                        SdkVersion = new Version(4, 0);
                    }
                    // The workflow bases are named by their full names only, as Cecil compares
                    // them: where the framework lacks their assemblies (Mono), naming the types
                    // would stop this method loading.
                    else if (Type.IsSubclassOf("System.Workflow.ComponentModel.Activity") || Type.IsSubclassOf("System.Activities.Activity"))
                    {
                        ClassType = eClassType.Workflow;
                        // Only the older workflow base needs the attribute. Classes on the
                        // System.Activities base skip this check and keep their full type name as
                        // ClassName.
                        if (Type.IsSubclassOf("System.Workflow.ComponentModel.Activity"))
                        {
                            // Set up front and cleared only when the attribute is found with a
                            // non-empty Name, so a class without the attribute is reported and
                            // skipped.
                            ErrorText = string.Format("The Custom Workflow Activity {0} class must have the CrmWorkflowActivity attribute set",Type.FullName);
                            foreach (Mono.Cecil.CustomAttribute Att in Type.CustomAttributes)
                            {
                                if (Att != null)
                                {
                                    if (Att.AttributeType.FullName == "Microsoft.Crm.Workflow.CrmWorkflowActivityAttribute")
                                    {
                                        // Cecil gives the attribute's arguments, not an instance:
                                        // the name and group are the constructor's first and second
                                        // arguments, unless set as named properties. Each matching
                                        // class overwrites the group name on the result, so the
                                        // last one in sorted order wins.
                                        Ret.GroupName = (string)(Att.Properties.Where(PropertyTemp => PropertyTemp.Name == "GroupName").Select(PropertyTemp => PropertyTemp.Argument.Value).FirstOrDefault()
                                            ?? Att.ConstructorArguments.Skip(1).Select(ArgumentTemp => ArgumentTemp.Value).FirstOrDefault());
                                        ClassName = (string)(Att.Properties.Where(PropertyTemp => PropertyTemp.Name == "Name").Select(PropertyTemp => PropertyTemp.Argument.Value).FirstOrDefault()
                                            ?? Att.ConstructorArguments.Select(ArgumentTemp => ArgumentTemp.Value).FirstOrDefault());
                                        if(string.IsNullOrEmpty(ClassName))
                                        {
                                            ErrorText = string.Format("The Custom Workflow Activity {0} class's CrmWorkflowActivity attribute must have the Name property set",Type.FullName);
                                        }
                                        else
                                        {
                                            ErrorText = null;
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                    }
                    else
                    {
                        // Classes that are neither plugins nor activities are ignored without an
                        // error.
                        continue;
                    }
                    if (SdkVersion != null)
                    {
                        // Every plugin overwrites the result's version, so the last plugin in name
                        // order decides it. Any exception from the setter is discarded and the
                        // scan carries on.
                        try
                        {
                            Ret.SdkVersion = SdkVersion;
                        }
                        catch (Exception)
                        { }
                    }

                    // A class with an error is recorded and not added to the result.
                    if (ErrorText != null)
                    {
                        Errors.Add(ErrorText);
                        continue;
                    }
                    else
                    {
                        
                        CRM_Solution_ManagerPackage.Logger.LogInfo(string.Format("Valid type found: '{0}'; Type: {1}",Type.FullName,ClassType.ToString()));
                        var NewClass = new CustomizationClass();
                        NewClass.TypeName = Type.FullName;
                        NewClass.Name = ClassName;
                        NewClass.FriendlyName = ClassName;
                        NewClass.CustomizationType = ClassType;
                        NewClass.Isolatable = Isolatable;
                        if (NewClass.CustomizationType == eClassType.Workflow)
                        {
                            NewClass.WorkflowActivityGroupName = Ret.Name;
                        }

                        Ret.AddClass(NewClass);
                            
                    }
                }
            }

            CRM_Solution_ManagerPackage.Logger.LogInfo("GetCustomizationAssembly complete");
            return Ret;
            
        }
    }

    /// <summary>
    /// A class used to provide methods to Mono Cecil library members
    /// </summary>
    static class CecilExtensions
    {
        /// <summary>
        /// Returns a bool value indicting if the passed in type inherits from another type
        /// </summary>
        /// <param name="CurrentType">The type extended</param>
        /// <param name="TypeToCompare">The TypeDefinition to compare to</param>
        /// <returns></returns>
        public static bool IsSubclassOf(this TypeDefinition CurrentType, TypeDefinition TypeToCompare)
        {
            
            // A null on either side gives false rather than an exception.
            if (CurrentType == null || TypeToCompare == null)
            {
                return false;
            }
            // A type counts as a subclass of itself, so passing the base class itself returns
            // true.
            if (CurrentType.Equals(TypeToCompare))
            {
                return true;
            }
            if (CurrentType.BaseType != null)
            {
                // The base chain is walked by resolving each reference. If a base can't be
                // resolved the walk ends with false, even when a further ancestor would have
                // matched.
                var BaseTypeDef = CurrentType.BaseType.Resolve();
                if (BaseTypeDef != null)
                {
                    return IsSubclassOf(BaseTypeDef, TypeToCompare);
                }
            }
            return false;
            
        }

        /// <summary>
        /// Returns a bool value indicting if the passed in type inherits from another type
        /// </summary>
        /// <param name="CurrentType">The type extended</param>
        /// <param name="TypeFullName">The full name of the type to compare to</param>
        /// <returns></returns>
        public static bool IsSubclassOf(this TypeDefinition CurrentType, string TypeFullName)
        {
            if (CurrentType == null)
            {
                return false;
            }
            // Compared by full name only, so a type with the same name from any assembly matches.
            if (CurrentType.FullName == TypeFullName)
            {
                return true;
            }
            if (CurrentType.BaseType != null)
            {
                var BaseTypeDef = CurrentType.BaseType.Resolve();
                if (BaseTypeDef != null)
                {
                    return IsSubclassOf(BaseTypeDef, TypeFullName);
                }
            }
            return false;
            
        }

        /// <summary>
        /// Returns all the interfaces the type implements
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public static List<TypeReference> AllInterfaces(this TypeDefinition Type)
        {
            if (Type == null)
            {
                return new List<TypeReference>();
            }
            // The type's own interfaces come first and base class interfaces are appended
            // recursively. Duplicates by full name are then dropped, keeping the first.
            var interfaces = new List<TypeReference>(Type.Interfaces.Select(InterfaceTemp => InterfaceTemp.InterfaceType));
            if (Type.BaseType != null)
            {
                var BaseTypeDef = Type.BaseType.Resolve();
                if (BaseTypeDef != null)
                {
                    interfaces.AddRange(BaseTypeDef.AllInterfaces());
                }
                
            }
            return interfaces.DistinctBy(i => i.FullName).ToList();
        }

        //
        // Summary:
        //     Returns distinct elements from a sequence by using a specifief key selector
        //
        // Parameters:
        //   source:
        //     The sequense to remove duplicate elements from.
        //
        //   keySelector:
        //     A keySelector function to perform Distinct upon
        //
        // Type parameters:
        //   TSource:
        //     The type of the elements of source.
        //
        //   TKey:
        //     The type of the key selected by keySelector function
        //
        // Returns:
        //     An System.Collections.Generic.IEnumerable`1 that containse distinct elements
        //     from the source sequense.
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            return source.DistinctBy(keySelector, null);
        }

        //
        // Summary:
        //     Returns distinct elements from a sequence by using a specifief key selector
        //
        // Parameters:
        //   source:
        //     The sequense to remove duplicate elements from.
        //
        //   keySelector:
        //     A keySelector function to perform Distinct upon
        //
        //   comparer:
        //     A comparer to compare keys
        //
        // Type parameters:
        //   TSource:
        //     The type of the elements of source.
        //
        //   TKey:
        //     The type of the key selected by keySelector function
        //
        // Returns:
        //     An System.Collections.Generic.IEnumerable`1 that containse distinct elements
        //     from the source sequense.
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            return DistinctByImpl(source, keySelector, comparer);
        }

        /// <summary>
        /// Runs lazily: nothing is read from source until the result is enumerated, and elements
        /// keep their original order. A null comparer makes the set use the key type's default
        /// equality.
        /// </summary>
        private static IEnumerable<TSource> DistinctByImpl<TSource, TKey>(IEnumerable<TSource> source, Func<TSource, TKey> keySelector, IEqualityComparer<TKey> comparer)
        {
            HashSet<TKey> knownKeys = new HashSet<TKey>(comparer);
            foreach (TSource element in source)
            {
                // Add returns false for a key already seen, so only the first element for each key
                // is yielded.
                if (knownKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }
    }


}
