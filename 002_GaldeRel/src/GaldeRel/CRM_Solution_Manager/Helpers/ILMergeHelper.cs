/*
 * Builds the ILMerge command line for a Visual Studio project from its stored CRM project settings
 * and returns it together with the merged assembly's output path. Options are appended in a fixed
 * order: library directories, target kind, key file, attribute and duplicate switches, target
 * platform, logging, `/out`, the project's own build output, then each copy-local reference chosen
 * for merging. As side effects it creates the output directory and deletes an earlier log file. It
 * throws when the project is signed with a PFX key.
 */
using Microsoft.VisualStudio.Shell;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    class ILMergeHelper
    {
		/// <summary>
		/// Builds the ILMerge command line arguments for the given project.
		/// </summary>
		public static ILMergeBuildArgs GetILMergeCommandArgs(AssemblyProject CRMProject, EnvDTE.Project Project, string LibraryDirectory)
		{
			StringBuilder ComandLineArgsBuilder = new StringBuilder();
			// The override directory is used only when its flag is set, it is non-empty and it
			// exists on disk. Otherwise `LibraryDirectory` is used, so exactly one primary `/lib`
			// comes first.
			if (CRMProject.OverrideCRMReferenceDirectory && !string.IsNullOrEmpty(CRMProject.CRMReferenceDirectory) && Directory.Exists(CRMProject.CRMReferenceDirectory))
			{
				ComandLineArgsBuilder.Append("/lib:" + CRMProject.CRMReferenceDirectory.SurroundWithQuotes() + " ");
			}
			else
			{
				ComandLineArgsBuilder.Append("/lib:" + LibraryDirectory.SurroundWithQuotes() + " ");
			}

			if (CRMProject.ReferenceDirectories != null && CRMProject.ReferenceDirectories.Count > 0)
			{
				foreach (ILMergeReferenceDirectory ReferenceDirectoryTemp in CRMProject.ReferenceDirectories)
				{
					// Extra reference directories that are missing are logged and skipped, so they
					// do not stop the merge.
					if (Directory.Exists(ReferenceDirectoryTemp.FilePath))
					{
						ComandLineArgsBuilder.Append("/lib:" + ReferenceDirectoryTemp.FilePath.SurroundWithQuotes() + " ");
					}
					else
					{
						CRM_Solution_ManagerPackage.Logger.LogError("The ILMerge referenced directory does not exist: " + ReferenceDirectoryTemp.FilePath);
					}
				}
			}
			ComandLineArgsBuilder.Append("/target:library ");

			string SigningXmlNode = VisualStudioHelper.GetKeyFile(Project);
			// The project's key file name is joined to the project directory with a backslash. For
			// example, `C:\Proj` and `key.snk` give `C:\Proj\key.snk`.
			SigningXmlNode = CRMProject.DirectoryPath + "\\" + SigningXmlNode;

			string ExtensionTemp = System.IO.Path.GetExtension(SigningXmlNode);
			// The extension check ignores case, so `Key.PFX` yields `.PFX`, lowercases to `.pfx`
			// and throws before any further arguments are built.
			if(ExtensionTemp.ToLowerInvariant().EndsWith("pfx"))
			{
				throw new Exception("ILMerge does not support using password protected PFX keys for signing. Please use a non-password protected SNK key for signing your assembly.");
			}

			ComandLineArgsBuilder.Append("/keyfile:" + SigningXmlNode.SurroundWithQuotes() + " ");

			if (CRMProject.CopyAttributes)
			{
				ComandLineArgsBuilder.Append("/copyattrs ");
			}
			if (CRMProject.AllowDuplicateResources)
			{
				ComandLineArgsBuilder.Append("/allowDuplicateResources ");
			}
			// Allowing duplicates with no type list emits a bare `/allowDup`. With a list, one
			// `/allowDup:Name` is emitted per entry. With the flag off, nothing is emitted.
			if (CRMProject.AllowDuplicateTypes && (CRMProject.DuplicateTypes == null || CRMProject.DuplicateTypes.Count == 0))
			{
				ComandLineArgsBuilder.Append("/allowDup ");
			}
			else if (CRMProject.AllowDuplicateTypes && CRMProject.DuplicateTypes.Count > 0)
			{
				foreach (ILMergeDuplicateType DuplicateTypeTemp in CRMProject.DuplicateTypes)
				{
					ComandLineArgsBuilder.Append("/allowDup:" + DuplicateTypeTemp.TypeName + " ");
				}
			}
			string BuildOutputPath = VisualStudioHelper.GetAssemblyPath(Project);
			CRM_Solution_ManagerPackage.Logger.LogInfo(String.Format("ILMerge Output Directory: {0}", CRMProject.ILMergeOuputDirectory));
            string PackageILMergeFilePath = CRMProject.GetOutputFilePath();
			string ILMergeDirectoryPath = Path.GetDirectoryName(PackageILMergeFilePath);
			// The directory of the output file is created here, before ILMerge runs.
			if (!Directory.Exists(ILMergeDirectoryPath))
			{
				Directory.CreateDirectory(ILMergeDirectoryPath);
			}

			var VersionTemp = VisualStudioHelper.GetTargetFrameworkVersion(Project);
			string TargetFrameworkLocation = VisualStudioHelper.GetTargetFrameworkLocation(VersionTemp);
			// The override replaces the location derived from the project's framework version
			// without checking it.
			if(CRMProject.OverrideTargetFrameworkLocation)
			{
                TargetFrameworkLocation = CRMProject.TargetFrameworkLocation;
			}

			ComandLineArgsBuilder.Append("/targetplatform:v4," + TargetFrameworkLocation.SurroundWithQuotes() + " ");
			if(CRMProject.Closed)
			{
				ComandLineArgsBuilder.Append("/closed ");
			}
			if (!CRMProject.ProduceDebugInfo)
			{
				ComandLineArgsBuilder.Append("/ndebug ");
			}

			if (CRMProject.Log)
			{
				// The log sits beside the output and takes its base name. For example,
				// `C:\Out\Plugins.dll` logs to `C:\Out\Plugins.log`.
				string LogFilePath = ILMergeDirectoryPath + "\\" + System.IO.Path.GetFileNameWithoutExtension(PackageILMergeFilePath);
				LogFilePath += ".log";
				ComandLineArgsBuilder.Append("/log:" + LogFilePath.SurroundWithQuotes() + " ");

				if (File.Exists(LogFilePath))
				{
					// A log file that cannot be deleted is ignored, and the merge still proceeds.
					try
					{
						File.Delete(LogFilePath);
					}
					catch (System.Exception)
					{
					}
				}
			}

			ComandLineArgsBuilder.Append("/out:" + PackageILMergeFilePath.SurroundWithQuotes() + " ");
			// The project's own build output follows `/out` as the first input assembly, ahead of
			// every reference.
			ComandLineArgsBuilder.Append(BuildOutputPath.SurroundWithQuotes() + " ");

			VSLangProj.VSProject VisualStudioProject = Project.Object as VSLangProj.VSProject;
			foreach (VSLangProj.Reference ReferenceTemp in VisualStudioProject.References)
			{
				if (ReferenceTemp.CopyLocal)
				{
					// A reference found in the stored list by name uses that entry's
					// `IncludeInILMerge` setting.
					AssemblyReference AssemblyReferenceTemp = CRMProject.AssemblyReferences.Where(ChildAssemblyReferenceTemp => ChildAssemblyReferenceTemp.Name == ReferenceTemp.Name).FirstOrDefault();

					if (AssemblyReferenceTemp == null)
					{
						AssemblyReferenceTemp = new AssemblyReference();
						AssemblyReferenceTemp.Name = ReferenceTemp.Name;
                        // A reference with no stored entry is included unless its name starts with
                        // `microsoft.xrm` or `microsoft.crm` (ignoring case). The temporary entry
                        // is not added to `AssemblyReferences`.
                        if (!AssemblyReferenceTemp.Name.ToLowerInvariant().StartsWith("microsoft.xrm") && !AssemblyReferenceTemp.Name.ToLowerInvariant().StartsWith("microsoft.crm"))
                        {
                            AssemblyReferenceTemp.IncludeInILMerge = true;
                        }
					}

					if (AssemblyReferenceTemp.IncludeInILMerge)
					{
						ComandLineArgsBuilder.Append(ReferenceTemp.Path.SurroundWithQuotes() + " ");
					}
				}
			}
			ILMergeBuildArgs ILMergeBuildArgsTemp = new ILMergeBuildArgs();
			ILMergeBuildArgsTemp.ILMergeCommandLineArgs = ComandLineArgsBuilder.ToString();
            ILMergeBuildArgsTemp.OutputFilePath = PackageILMergeFilePath;
			return ILMergeBuildArgsTemp;
		}
	}

	class ILMergeBuildArgs
	{
		public string ILMergeCommandLineArgs { get; set; }

		public string OutputFilePath { get; set; }
	}
}
