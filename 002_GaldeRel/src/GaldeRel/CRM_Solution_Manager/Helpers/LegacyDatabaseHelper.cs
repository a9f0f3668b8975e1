/*
 * Gives the package short calls into the legacy XPO settings database, which holds computer,
 * solution, project, solution-file and user-settings records. A single data layer is built lazily
 * from an encrypted configuration file in the application data directory and shared behind a
 * double-checked lock. `ResetDatabaseConnections` clears that layer so the next unit of work
 * rebuilds it. Lookups start from the current computer record, then narrow to a user solution by
 * solution path and organization URL, to a project by file or directory path, and to a solution
 * file by project-relative path. The last region maps stored records back to live Visual Studio
 * projects and items by walking the open solution.
 */
using BitFactory.Logging;
using CRM_Solution_Manager.XPO;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using System;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager;
// Both namespaces above hold a ProjectBase and a UserSettings; this helper reads the legacy database's.
using ProjectBase = CRM_Solution_Manager.XPO.ProjectBase;
using UserSettings = CRM_Solution_Manager.XPO.UserSettings;
using DatabaseStatus = CRM_Solution_Manager.DatabaseInfo.eTestConnectionResult;
#pragma warning disable 0618

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
	/// <summary>
	/// Helper class that makes getting database info shorter and easier to call.
	/// </summary>
	class LegacyDatabaseHelper
	{
		private BitFactory.Logging.Logger Logger
		{
			get
			{
				return CRM_Solution_ManagerPackage.Logger;
			}
		}

		private static readonly object lockObject = new object();
		/// <summary>
		/// The field is volatile so the unlocked check in `DataLayer` sees a fully assigned value
		/// from other threads. Null means the layer is not built yet, has been reset, or no
		/// configuration file exists.
		/// </summary>
		private static volatile IDataLayer fDataLayer;

		/// <summary>
		/// Returns null when no configuration file exists, so callers must check. Because a null
		/// layer is never cached, each call retries reading the file.
		/// </summary>
		internal static UnitOfWork GetNewUnitOfWork()
		{
			var DataLayerTemp = DataLayer;
			if(DataLayer != null)
			{
				return new UnitOfWork(DataLayerTemp);
			}
			return null;
		}

		internal static void ResetDatabaseConnections()
		{
			// Clearing the cached layer makes the next `DataLayer` access rebuild it from the
			// configuration file as it is then.
			fDataLayer = null;
		}

		/// <summary>
		/// Gets the shared data layer, creating it on first use.
		/// </summary>
		private static IDataLayer DataLayer
		{
			get
			{
				if (fDataLayer == null)
				{
					lock (lockObject)
					{
						// The second null check inside the lock stops two threads that both saw
						// null from each building a layer.
						if (fDataLayer == null)
						{
							DatabaseConfigurationInfo info = GetDatabaseConfigurationInfo();
							fDataLayer = GetDataLayer(info);
						}
					}
				}
				return fDataLayer;
			}
		}

		internal static IDataLayer GetDataLayer(DatabaseConfigurationInfo ConfigurationInfo)
		{
			// XPO's global default session is cleared before a new layer is created.
			XpoDefault.Session = null;
			if (ConfigurationInfo != null)
			{
				var dict = new DevExpress.Xpo.Metadata.ReflectionDictionary();
                IDataStore store = null;
                // `DatabaseAndSchema` lets XPO create the database and any missing tables on
                // connect.
                store = XpoDefault.GetConnectionProvider(ConfigurationInfo.GetConnectionString(false), DevExpress.Xpo.DB.AutoCreateOption.DatabaseAndSchema);

                // The schema is taken from the persistent classes in the assembly that contains
                // `UserSolution`.
                dict.GetDataStoreSchema(new System.Reflection.Assembly[] { typeof(global::CRM_Solution_Manager.XPO.UserSolution).Assembly });
				return new DevExpress.Xpo.SimpleDataLayer(dict, store);
			}
			return null;
		}

		internal static DatabaseConfigurationInfo GetDatabaseConfigurationInfo()
		{
			string Path = DatabaseConfigurationFilePath;
			// Returns null when the file is absent. Otherwise the file is read using the key and
			// IV supplied by `Encryption`.
			if (System.IO.File.Exists(Path))
			{
				Encryption EncryptTemp = new Encryption();
				return DatabaseConfigurationInfo.GetDatabaseConfigurationInfo(Path, EncryptTemp.Key, EncryptTemp.IV);
			}
			return null;
		}

		public static string DatabaseConfigurationFilePath
		{
			get
			{
				// The file name is appended with no separator, so `ApplicationDataDirectory` must
				// already end with one.
				return FileHelper.ApplicationDataDirectory + "CRM Solution Manager.config";
			}
		}

		internal static ComputerInfo FindComputerInfo(UnitOfWork UnitOfWork)
		{
            // Looks first for a record tied to the current user name. If none exists, it looks for
            // one matching both MAC address and computer name, creating it if needed.
            BinaryOperator OperatorTemp = new BinaryOperator("UserName", CRM_Solution_ManagerPackage.mUserName);
            ComputerInfo ComputerInfoTemp = UnitOfWork.FindObject<ComputerInfo>(OperatorTemp);
            if (ComputerInfoTemp == null)
            {
                var ComputerNameOperator = new BinaryOperator("ComputerName", CRM_Solution_ManagerPackage.mComputerName);
                var MacAddressOperator = new BinaryOperator("MacAddress", CRM_Solution_ManagerPackage.mMacAddress);

                ComputerInfoTemp = UnitOfWork.FindObject<ComputerInfo>(new GroupOperator(MacAddressOperator, ComputerNameOperator));
                //if ComputerInfoTemp is not null then we found an existing config for this computer.
                //in that case, it just updates the ComputerInfo object to reference the current user.
                if (ComputerInfoTemp == null)
                {
                    ComputerInfoTemp = new ComputerInfo(UnitOfWork);
                }
                ComputerInfoTemp.UserName = CRM_Solution_ManagerPackage.mUserName;
                // This commit runs only when the user-name lookup fails. It also saves any other
                // pending changes in the caller's unit of work.
                UnitOfWork.CommitChanges();
            }
            return ComputerInfoTemp;
        }

		internal static GlobalSolution FindGlobalSolution(UnitOfWork UnitOfWork, string URL)
		{
			// The URL is passed through `GlobalSolution.FormatURL` before it is compared with
			// stored organization URLs.
			BinaryOperator GlobalSolutionFilterTemp = new BinaryOperator("OrganizationURL", GlobalSolution.FormatURL(URL));
			return UnitOfWork.FindObject<GlobalSolution>(GlobalSolutionFilterTemp);
		}

		internal UserSolution FindUserSolution(UnitOfWork UnitOfWork)
		{
			return FindUserSolution(UnitOfWork, CRM_Solution_ManagerPackage.Instance.Solution, CRM_Solution_ManagerPackage.OrganizationURL);
		}

		internal static UserSolution FindUserSolution(UnitOfWork UnitOfWork, EnvDTE.Solution Solution, string OrganizationURL)
		{
			if (Solution != null)
			{
				return FindUserSolution(UnitOfWork, Solution.FullName, OrganizationURL);
			}
			return null;
		}

		internal static UserSolution FindUserSolution(UnitOfWork UnitOfWork, string SolutionName, string OrganizationURL)
		{
			// With both a name and a URL, the match must agree on file path, computer and
			// organization URL. With only a name, a result is returned only if exactly one of this
			// computer's solutions has that path. For example, the same solution stored for two
			// organizations gives null.
			if (!(string.IsNullOrEmpty(SolutionName)) && !(string.IsNullOrEmpty(OrganizationURL)))
			{
				ComputerInfo ComputerInfoTemp = FindComputerInfo(UnitOfWork);
				if (ComputerInfoTemp != null)
				{
					BinaryOperator OrganizationURLFilterTemp = new BinaryOperator("GlobalSolution.OrganizationURL", OrganizationURL);
					BinaryOperator FilePathFilterTemp = new BinaryOperator("FilePath", SolutionName);
					BinaryOperator ComputerInfoFilterTemp = new BinaryOperator("ComputerInfo", ComputerInfoTemp);
					UserSolution UserSolutionTemp = UnitOfWork.FindObject<UserSolution>(new GroupOperator(FilePathFilterTemp, ComputerInfoFilterTemp, OrganizationURLFilterTemp));
					return UserSolutionTemp;
				}
				return null;
			}
			else if (!(string.IsNullOrEmpty(SolutionName)))
			{
				// The collection is filtered to this computer's solutions with the given file
				// path.
				XPCollection<UserSolution> UserSolutionsTemp = FindUserSolutions(UnitOfWork, SolutionName);
				if (UserSolutionsTemp != null && UserSolutionsTemp.Count == 1)
				{
					return UserSolutionsTemp[0];
				}
			}
			return null;
		}

		internal static XPCollection<UserSolution> FindUserSolutions(UnitOfWork UnitOfWork, string SolutionName)
		{
			if (!(string.IsNullOrEmpty(SolutionName)))
			{
				ComputerInfo ComputerInfoTemp = FindComputerInfo(UnitOfWork);
				if (ComputerInfoTemp != null)
				{
					BinaryOperator FilePathFilterTemp = new BinaryOperator("FilePath", SolutionName);
					BinaryOperator ComputerInfoFilterTemp = new BinaryOperator("ComputerInfo", ComputerInfoTemp);
					GroupOperator GroupTemp = new GroupOperator(FilePathFilterTemp, ComputerInfoFilterTemp);
					return new XPCollection<UserSolution>(UnitOfWork, GroupTemp);
				}
				return null;
			}
			return null;
		}

		internal static ProjectBase FindUserProject(UnitOfWork UnitOfWork, UserSolution Solution, EnvDTE.ProjectItem Item)
		{
			if (Item != null)
			{
				// A project item is resolved through the full path of its containing project.
				return FindUserProject(UnitOfWork, Solution, Item.ContainingProject.FullName);
			}
			return null;
		}

		internal static ProjectBase FindUserProject(UnitOfWork UnitOfWork, UserSolution Solution, EnvDTE.Project Item)
		{
			if (Item != null)
			{
				return FindUserProject(UnitOfWork, Solution, Item.FullName);
			}
			return null;
		}

		/// <summary>
		/// Returns the stored project with the given file path in the given solution.
		/// </summary>
		internal static ProjectBase FindUserProject(UnitOfWork UnitOfWork, UserSolution Solution, string ProjectFilePath)
		{
			CriteriaOperator ProjectBaseFilterTemp = new GroupOperator(GroupOperatorType.And, new BinaryOperator("FilePath", ProjectFilePath), new BinaryOperator("UserSolution", Solution));
			return UnitOfWork.FindObject<ProjectBase>(ProjectBaseFilterTemp);
		}

		internal static ProjectBase FindUserProjectFromDirectoryPath(UnitOfWork UnitOfWork, UserSolution Solution, string ProjectDirectoryPath)
		{
			// Matches on the project's directory rather than its project file.
			// `FindUserProjectFromItem` uses this while walking up a path.
			CriteriaOperator ProjectBaseFilterTemp = new GroupOperator(GroupOperatorType.And, new BinaryOperator("DirectoryPath", ProjectDirectoryPath), new BinaryOperator("UserSolution", Solution));
			return UnitOfWork.FindObject<ProjectBase>(ProjectBaseFilterTemp);
		}

		/// <summary>
		/// Returns the stored solution file for the given project item.
		/// </summary>
		internal UserSolutionFile FindUserSolutionFile(UnitOfWork UnitOfWork, EnvDTE.ProjectItem Item)
		{
			return FindUserSolutionFile(UnitOfWork, CRM_Solution_ManagerPackage.Instance.Solution, Item);
		}

		internal UserSolutionFile FindUserSolutionFile(UnitOfWork UnitOfWork, EnvDTE.Document Document)
		{
			return this.FindUserSolutionFile(UnitOfWork, Document.ProjectItem);
		}

		internal static UserSolutionFile FindUserSolutionFile(UnitOfWork UnitOfWork, EnvDTE.Solution Solution, EnvDTE.ProjectItem Item)
		{
			UserSolution SolutionTemp = FindUserSolution(UnitOfWork, Solution, CRM_Solution_ManagerPackage.OrganizationURL);
			if (SolutionTemp != null)
			{
				ProjectBase ProjectTemp = FindUserProject(UnitOfWork, SolutionTemp, Item);
				if (ProjectTemp != null)
				{
					// The stored file is keyed by its path relative to the project, as produced by
					// the package helper.
					return FindUserSolutionFile(UnitOfWork, ProjectTemp, CRM_Solution_ManagerPackage.GetResourceRelativeFilePath(Item));
				}
			}
			return null;
		}

		internal UserSolutionFile FindUserSolutionFile(UnitOfWork UnitOfWork, string FileName)
		{
			UserSolution SolutionTemp = FindUserSolution(UnitOfWork, CRM_Solution_ManagerPackage.Instance.Solution, CRM_Solution_ManagerPackage.OrganizationURL);
			if (SolutionTemp != null)
			{
				ProjectBase ProjectTemp = FindUserProjectFromItem(UnitOfWork, FileName);
				if (ProjectTemp != null)
				{
					// The relative path is measured from the project file's directory. For
					// example, `C:\Src\P\P.csproj` and `C:\Src\P\Web\a.js` give a path under
					// `Web`.
					string Directory = System.IO.Path.GetDirectoryName(ProjectTemp.FilePath);
					string RelativePath = CRM_Solution_ManagerPackage.GetRelativePath(Directory, FileName);
					return FindUserSolutionFile(UnitOfWork, ProjectTemp, RelativePath);
				}
			}
			return null;
		}

		internal ProjectBase FindUserProjectFromItem(UnitOfWork UnitOfWork, string ProjectItemFilePath)
		{
			UserSolution SolutionTemp = FindUserSolution(UnitOfWork, CRM_Solution_ManagerPackage.Instance.Solution, CRM_Solution_ManagerPackage.OrganizationURL);
			if (SolutionTemp != null)
			{
				string Directory = System.IO.Path.GetDirectoryName(ProjectItemFilePath);
				ProjectBase ProjectTemp = FindUserProjectFromDirectoryPath(UnitOfWork, SolutionTemp, Directory);
				// Walks up one parent at a time until a stored project matches. For example,
				// `C:\Src\P\Sub\a.cs` tries `C:\Src\P\Sub`, then `C:\Src\P`, and so on. At the
				// root `GetParent` returns null, the exception sets the path to empty, one last
				// query runs, and the loop ends.
				while (!(string.IsNullOrEmpty(Directory)) && ProjectTemp == null)
				{
					try
					{
						Directory = System.IO.Directory.GetParent(Directory).FullName;
					}
					catch
					{
						Directory = string.Empty;
					}
					ProjectTemp = FindUserProjectFromDirectoryPath(UnitOfWork, SolutionTemp, Directory);
				}
				return ProjectTemp;
			}
			return null;
		}

		internal static UserSolutionFile FindUserSolutionFile(UnitOfWork UnitOfWork, ProjectBase Project, string RelativeFilePath)
		{
			GroupOperator GroupTemp = new GroupOperator(GroupOperatorType.And, new BinaryOperator("RelativeFilePath", RelativeFilePath), new BinaryOperator("Project", Project));
			return UnitOfWork.FindObject<UserSolutionFile>(GroupTemp);
		}

		/// <summary>
		/// Checks whether the database configuration exists and the database is accessible.
		/// </summary>
		internal bool CheckForDatabaseSetup()
		{
			Logger.LogInfo("Checking for database setup");
			Encryption EncryptTemp = new Encryption();
			Logger.LogInfo("Configuration filepath: " + DatabaseConfigurationFilePath);
			Logger.LogInfo("Configuration info exists: " + System.IO.File.Exists(DatabaseConfigurationFilePath));
			// The configuration file is read again here instead of using the cached layer, so the
			// connection test reflects the file's current contents.
			DatabaseConfigurationInfo ConfigurationInfo = DatabaseConfigurationInfo.GetDatabaseConfigurationInfo(DatabaseConfigurationFilePath, EncryptTemp.Key, EncryptTemp.IV);
			// Returns true only when the configuration loads and the connection test reports
			// `Success`. In that case the connection details are logged.
			if (ConfigurationInfo != null && ConfigurationInfo.TestDatabaseConfiguration(true) == DatabaseStatus.Success)
			{
				Logger.LogInfo("Configuration info is valid");
				Logger.LogInfo("Database Type: " + ConfigurationInfo.DatabaseType);
				Logger.LogInfo("Database Server Name: " + ConfigurationInfo.ServerName);
				Logger.LogInfo("Database Name: " + ConfigurationInfo.DatabaseName);
				Logger.LogInfo("Database Port: " + ConfigurationInfo.PortNumber);
				Logger.LogInfo("Database User Name: " + ConfigurationInfo.UserName);
				return true;
			}
			else
			{
				Logger.LogInfo("Configuration info is either not valid or the database is unaccessible.");
				return false;
			}
		}

		/// <summary>
		/// Returns the settings for the current user and computer, creating new settings if there are none yet.
		/// </summary>
		/// <param name="UnitOfWork"></param>
		/// <returns></returns>
		internal static UserSettings GetUserSettings(UnitOfWork UnitOfWork)
		{
			ComputerInfo InfoTemp = FindComputerInfo(UnitOfWork);
			return GetUserSettings(UnitOfWork, InfoTemp);
		}

		/// <summary>
		/// Settings are looked up per computer record. New settings are only created in the unit of
		/// work, so the caller must commit to save them.
		/// </summary>
		internal static UserSettings GetUserSettings(UnitOfWork UnitOfWork, ComputerInfo Info)
		{
			BinaryOperator SettingsFilter = new BinaryOperator("ComputerInfo", Info);
			UserSettings SettingsTemp = UnitOfWork.FindObject<UserSettings>(SettingsFilter);
			Encryption EncryptTemp = new Encryption();
			if (SettingsTemp == null)
			{
				SettingsTemp = new UserSettings(UnitOfWork);
				SettingsTemp.ComputerInfo = Info;
			}
			return SettingsTemp;
		}
		#region OldItemLinksWithDocType Code

		/// <summary>
		/// Only top-level solution entries are searched, recursing into solution folders, and the
		/// first project whose full path matches is returned.
		/// </summary>
		internal static EnvDTE.Project FindProject(ProjectBase ProjectBase)
		{
			foreach (EnvDTE.Project ItemTemp in CRM_Solution_ManagerPackage.Instance.Solution.Projects)
			{
				EnvDTE.Project ProjectTemp = FindProjectInternal(ProjectBase.FilePath, ItemTemp);
				if (ProjectTemp != null)
				{
					return ProjectTemp;
				}
			}
			return null;
		}

		private static EnvDTE.Project FindProjectInternal(string ProjectFilePath, EnvDTE.Project ItemTemp)
		{
			// Paths are compared after lowercasing, so differences in case alone do not prevent a
			// match.
			if (ItemTemp.FullName.ToLower() == ProjectFilePath.ToLower())
			{
				return ItemTemp;
			}
			//If the project is a solution folder then search its children.
			else if (ItemTemp.Kind == "{66A26720-8FB5-11D2-AA7E-00C04F688DDE}")
			{
				foreach (EnvDTE.ProjectItem ProjectItemTemp in ItemTemp.ProjectItems)
				{
					if (ProjectItemTemp.SubProject != null)
					{
						EnvDTE.Project ProjectTemp = FindProjectInternal(ProjectFilePath, ProjectItemTemp.SubProject);
						if (ProjectTemp != null)
						{
							return ProjectTemp;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the Visual Studio project item for the given user solution file.
		/// </summary>
		/// <param name="File"></param>
		/// <returns></returns>
		private static EnvDTE.ProjectItem FindProjectItem(UserSolutionFile File)
		{
			// Resolves the stored file's project first, then searches that project's items depth
			// first.
			EnvDTE.Project ProjectTemp = FindProject(File.Project);
			if (ProjectTemp != null)
			{
				foreach (EnvDTE.ProjectItem ItemTemp in ProjectTemp.ProjectItems)
				{
					EnvDTE.ProjectItem ProjectItemTemp = FindProjectItem(ItemTemp, File);
					if (ProjectItemTemp != null)
					{
						return ProjectItemTemp;
					}
				}
			}
			return null;
		}

		private static EnvDTE.ProjectItem FindProjectItem(EnvDTE.ProjectItem ParentItem, UserSolutionFile File)
		{
			string FilePath = CRM_Solution_ManagerPackage.GetProjectItemFilePath(ParentItem);
			// The item itself is checked before its children, comparing full paths without regard
			// to case.
			if (FilePath.ToLower() == File.FilePath.ToLower())
			{
				return ParentItem;
			}

			if (ParentItem.ProjectItems != null)
			{
				foreach (EnvDTE.ProjectItem ItemTemp in ParentItem.ProjectItems)
				{
					EnvDTE.ProjectItem ProjectItemTemp = FindProjectItem(ItemTemp, File);
					if (ProjectItemTemp != null)
					{
						return ProjectItemTemp;
					}
				}
			}
			return null;
		}

		#endregion
	}
}
