/*
 * Edits one plug-in assembly record before it is registered in CRM, or before an existing
 * registration is updated, through the organization service. Load fills the controls from the
 * assembly, from matching "pluginassembly" records when the assembly is new, and, when a file link
 * is present, from that link's ILMerge settings and the Visual Studio project's copy-local
 * references. The Update click writes the controls back, builds the project for a new
 * registration, publishes the assembly and its classes, then records a history item. The remaining
 * handlers only switch controls on and off or edit the duplicate-type and reference-directory
 * lists. Those lists are copies of the project's lists until Update copies them back.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using BitFactory.Logging;

using EnvDTE;

using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;

using VSLangProj;

using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using MyXtraForms;

using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Helpers;

#endregion

namespace GaldeRel.CRM_Solution_Manager.Forms
{
	public partial class frmEditAssembly : DevExpress.XtraEditors.XtraForm
	{
		private Microsoft.Xrm.Sdk.IOrganizationService mService;
		private EnvDTE.Project mProject;
		/// <summary>
		/// Null when no file link was given, and also when the link is not an AssemblyFile, because
		/// of the "as" cast in the constructor; the ILMerge and backup branches test for it.
		/// </summary>
		private AssemblyFile mUserSolutionFile;
		/// <summary>
		/// An Id of Guid.Empty marks an assembly not yet registered; Load, Update and the button
		/// caption all branch on that.
		/// </summary>
		private GaldeRel.CRM_Solution_Manager.Helpers.CustomizationAssembly mAssembly;

		/// <summary>
		/// Stays true until the end of Load so that setting CheckBoxAutoBackup from saved settings
		/// does not show the size warning.
		/// </summary>
		private bool mIsLoading = true;

		private Logger Logger
		{
			get { return CRM_Solution_ManagerPackage.Logger; }
		}

		public frmEditAssembly()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor so the designer controls exist first. mProject
		/// is only resolved here, from the link's project, so the reference scan in Load and the
		/// build in Update depend on a link being passed.
		/// </summary>
		public frmEditAssembly(Microsoft.Xrm.Sdk.IOrganizationService Service, CustomizationAssembly Assembly, FileLinkBase UserSolutionFile = null) : this()
		{
			mService = Service;
			if (UserSolutionFile != null)
			{
				mProject = VisualStudioHelper.FindVisualStudioProject(UserSolutionFile.Project);
				mUserSolutionFile = UserSolutionFile as AssemblyFile;
			}
			mAssembly = Assembly;
		}

		private void frmEditAssembly_Load(object sender, EventArgs e)
		{
			if (mAssembly.Id == Guid.Empty)
			{
				SimpleButtonUpdate.Text = "Register Assembly";

				// Default from user preferences; when a file link exists, the link's own saved
				// value replaces it further down in Load.
				this.CheckBoxAutoBackup.Checked = CRM_Solution_ManagerPackage.UserSettings.DefaultOrganizationPreferences.BackupCustomAssemblyFiles;

				ConditionExpression expr = new ConditionExpression("name", Microsoft.Xrm.Sdk.Query.ConditionOperator.Equal, mAssembly.Name);
				DataCollection<Entity> entities = mService.FindEntities("pluginassembly", false, expr).Entities;
				// Sorted from highest to lowest parsed version, so each FirstOrDefault below
				// returns the highest record that meets its test.
				List<Entity> entitiesOrdered = entities.OrderByDescending(a => new Version(a.GetAttributeValue<string>("version"))).ToList();

				if (entitiesOrdered.Count > 0)
				{
					// A single record with the same name is linked as is, whatever its version.
					if (entitiesOrdered.Count == 1)
					{
						mUserSolutionFile.CRMId = entitiesOrdered[0].Id;
						mUserSolutionFile.PopulateFromEntity(entitiesOrdered[0]);
						mAssembly.PopulateFromEntity(entitiesOrdered[0]);
					}
					else
					{
						// Several matches are narrowed in steps: same major.minor, then same
						// major, then a higher major, then the highest overall. Example with CRM
						// versions 3.0, 2.1.5 and 2.0: local 2.1 picks 2.1.5, local 2.3 picks
						// 2.1.5 by major, and local 1.0 or 4.0 both pick 3.0.
						Entity tempEnt = entitiesOrdered.FirstOrDefault(a => new Version(a.GetAttributeValue<string>("version")).ToString(2) == mAssembly.Version.ToString(2));
						if (tempEnt == null)
						{
							tempEnt = entitiesOrdered.FirstOrDefault(a => new System.Version(a.GetAttributeValue<string>("version")).Major == mAssembly.Version.Major);
						}
						if (tempEnt == null)
						{
							tempEnt = entitiesOrdered.FirstOrDefault(a => new Version(a.GetAttributeValue<string>("version")).Major > mAssembly.Version.Major);
						}
						if (tempEnt == null)
						{
							tempEnt = entitiesOrdered.FirstOrDefault();
						}

						mUserSolutionFile.CRMId = tempEnt.Id;
						mUserSolutionFile.PopulateFromEntity(tempEnt);
						mAssembly.PopulateFromEntity(tempEnt);
					}

					CRM_Solution_ManagerPackage.ShowInformationMessage("There is already an assembly in CRM with the same name." + Environment.NewLine + "This assembly has been automatically linked.", "Matching assembly found");
				}
			}
			else
			{
				// Only the created and modified dates are fetched for an existing registration,
				// for the two date fields shown at the end of Load.
				Entity assemblyEntity = mService.GetEntityById("pluginassembly", mAssembly.Id, new string[] { "createdon", "modifiedon" });
				mAssembly.PopulateFromEntity(assemblyEntity);

				SimpleButtonUpdate.Text = "Update";
			}

			List<TargetFrameworkValue> versions = new List<TargetFrameworkValue>()
			{
				new TargetFrameworkValue() { DisplayName = ".Net 4.0, 4.5, 4.5.1, 4.5.2", Location = @"C:\Windows\Microsoft.NET\Framework\v4.0.30319" },
				new TargetFrameworkValue() { DisplayName = ".Net 4.0", Location = @"C:\Program Files (x86)\Reference Assemblies\Microsoft\Framework\.NETFramework\v4.0" },
				new TargetFrameworkValue() { DisplayName = ".Net 4.5", Location = @"C:\Program Files (x86)\Reference Assemblies\Microsoft\Framework\.NETFramework\v4.5" },
				new TargetFrameworkValue() { DisplayName = ".Net 4.5.1", Location = @"C:\Program Files (x86)\Reference Assemblies\Microsoft\Framework\.NETFramework\v4.5.1" },
				new TargetFrameworkValue() { DisplayName = ".Net 4.5.2", Location = @"C:\Program Files (x86)\Reference Assemblies\Microsoft\Framework\.NETFramework\v4.5.2" },
				new TargetFrameworkValue() { DisplayName = ".Net 4.6.0", Location = @"C:\Program Files (x86)\Reference Assemblies\Microsoft\Framework\.NETFramework\v4.6" }
			};

			// Missing folders are gathered first and removed in a second loop, because removing
			// from the list inside its own foreach would throw InvalidOperationException.
			List<TargetFrameworkValue> removeList = new List<TargetFrameworkValue>();
			foreach (TargetFrameworkValue curValue in versions)
			{
				if (!Directory.Exists(curValue.Location))
				{
					removeList.Add(curValue);
				}
			}

			foreach (TargetFrameworkValue curValue in removeList)
			{
				versions.Remove(curValue);
			}

			// ValueMember is Location, so the lookup's EditValue is a folder path string; Update
			// casts it to string and saves it as TargetFrameworkLocation.
			lookUpEditTargetFrameworkVersion.Properties.DataSource = versions;
			lookUpEditTargetFrameworkVersion.Properties.ValueMember = "Location";
			lookUpEditTargetFrameworkVersion.Properties.DisplayMember = "DisplayName";

			TextEditName.Text = mAssembly.Name;
			// The enum values are cast to int to match the radio item values (isolation 2 Sandbox,
			// 1 None; location 0 Database, 1 Disk, 2 GAC). Setting the location fires
			// RadioGroupAssemblyLocation_EditValueChanged, which sets the layout groups; for Disk
			// or GAC it also clears CheckEditUseILMerge before the link's saved value is loaded
			// below.
			RadioGroupIsolationMode.EditValue = (int)mAssembly.IsolationMode;
			RadioGroupAssemblyLocation.EditValue = (int)mAssembly.SourceType;
			MemoEditDescription.Text = mAssembly.Description;
			TextEditVersion.Text = mAssembly.Version.ToString();
			TextEditAssemblyFileName.Text = mAssembly.ServerPath;
			// A new registration proposes the assembly name plus ".dll" instead of a server path.
			if (mAssembly.Id == Guid.Empty)
			{
				TextEditAssemblyFileName.Text = mAssembly.Name + ".dll";
			}

			if (mUserSolutionFile != null)
			{
				CheckEditUseILMerge.Checked = mUserSolutionFile.AssemblyProject.UseILMerge;
				CheckEditCopyAttributes.Checked = mUserSolutionFile.AssemblyProject.CopyAttributes;
				CheckEditClosed.Checked = mUserSolutionFile.AssemblyProject.Closed;
				CheckBoxAutoBackup.Checked = mUserSolutionFile.AutoBackupFileOnPublish;
				CheckEditOutputLogFile.Checked = mUserSolutionFile.AssemblyProject.Log;
				checkEditOverrideReferenceDirectory.Checked = mUserSolutionFile.AssemblyProject.OverrideCRMReferenceDirectory;

				string crmReferencePath = FileHelper.LocalCRMReferenceDirectory;

				if (mUserSolutionFile.AssemblyProject.OverrideCRMReferenceDirectory)
				{
					crmReferencePath = mUserSolutionFile.AssemblyProject.CRMReferenceDirectory;
				}
				else
				{
					// When not overridden, the reference folder follows the organization's
					// version: below the 2013 rollup it uses the 2011 folder, and from 2013 on the
					// 2013 folder.
					GaldeRel.Crm.Common2011.eRollupVersion eProductVersion = GaldeRel.Crm.Common2011.Helpers.ObjectHelper.GetOrganizationRollupVersion(CRM_Solution_ManagerPackage.DiscoveryService, CRM_Solution_ManagerPackage.CurrentOrganization.OrganizationName);
					if (eProductVersion < GaldeRel.Crm.Common2011.eRollupVersion.is2013)
					{
						crmReferencePath = FileHelper.CRM2011ReferenceDirectory;
					}
					else if (eProductVersion >= GaldeRel.Crm.Common2011.eRollupVersion.is2013)
					{
						crmReferencePath = FileHelper.CRM2013ReferenceDirectory;
					}
				}
			
				checkEditDebugInfo.Checked = mUserSolutionFile.AssemblyProject.ProduceDebugInfo;
				buttonEditReferenceDirectory.Text = crmReferencePath;
				checkEditAllowDuplicateTypes.Checked = mUserSolutionFile.AssemblyProject.AllowDuplicateTypes;
				CheckEditAllowDuplicateResources.Checked = mUserSolutionFile.AssemblyProject.AllowDuplicateResources;

				// Directory and file name are joined with a backslash for display; Update splits
				// them again. Example: "bin\Merged" and "Out.dll" show as "bin\Merged\Out.dll" and
				// save back as the same two parts.
				buttonEditILMergeOutputDirectory.Text = mUserSolutionFile.AssemblyProject.ILMergeOuputDirectory + @"\" + mUserSolutionFile.AssemblyProject.ILMergeOutputAssemblyName;
				
				// The list boxes are bound to new lists, so add and remove act on these copies
				// only; the project's lists change when Update clears them and refills them, and
				// Cancel leaves them as they were.
				listBoxControlDuplicateTypes.DataSource = new List<ILMergeDuplicateType>(mUserSolutionFile.AssemblyProject.DuplicateTypes);
				listBoxControlReferenceDirectories.DataSource = new List<ILMergeReferenceDirectory>(mUserSolutionFile.AssemblyProject.ReferenceDirectories);

				VSProject VSProject = mProject.Object as VSProject;
				// Only copy-local references are shown. Entries already saved are matched by Name
				// and keep their flags. Unlike the two lists above, new entries are added straight
				// to the project's AssemblyReferences, so they remain even if the dialog is
				// cancelled.
				foreach (Reference ReferenceTemp in VSProject.References)
				{
					if (ReferenceTemp.CopyLocal)
					{
						AssemblyReference ChildAssemblyReferenceTemp = mUserSolutionFile.AssemblyProject.AssemblyReferences.Where(a => a.Name == ReferenceTemp.Name).FirstOrDefault();
						if (ChildAssemblyReferenceTemp == null)
						{
							ChildAssemblyReferenceTemp = new AssemblyReference();
							ChildAssemblyReferenceTemp.Name = ReferenceTemp.Name;

							//Crm references should not be included in the merge
							if (!ChildAssemblyReferenceTemp.Name.ToLowerInvariant().StartsWith("microsoft.xrm") && !ChildAssemblyReferenceTemp.Name.ToLowerInvariant().StartsWith("microsoft.crm"))
							{
								// The prefix test is case-insensitive. Other references are marked
								// for merging, and for a new registration finding one also turns
								// ILMerge on.
								ChildAssemblyReferenceTemp.IncludeInILMerge = true;
								if (mAssembly.Id == Guid.Empty)
								{
									CheckEditUseILMerge.Checked = true;
								}
							}
							mUserSolutionFile.AssemblyProject.AssemblyReferences.Add(ChildAssemblyReferenceTemp);
						}
					}
				}
				// The grid is bound to the project's own list, so ticks in the IncludeInILMerge
				// column change it directly, with no copy step in Update.
				GridControlReferences.DataSource = mUserSolutionFile.AssemblyProject.AssemblyReferences;

				checkEditOverrideTargetFramework.Checked = mUserSolutionFile.AssemblyProject.OverrideTargetFrameworkLocation;
				if (!checkEditOverrideTargetFramework.Checked)
				{
					// Without an override, the lookup shows the location derived from the
					// project's target framework rather than the saved one.
					Version targetFramework = VisualStudioHelper.GetTargetFrameworkVersion(mProject);
					lookUpEditTargetFrameworkVersion.EditValue = VisualStudioHelper.GetTargetFrameworkLocation(targetFramework);
				}
				else
				{
					lookUpEditTargetFrameworkVersion.EditValue = mUserSolutionFile.AssemblyProject.TargetFrameworkLocation;
				}
			}
			else
			{
				LayoutControlItemILMerge.Visibility = LayoutVisibility.Never;
				TabbedControlGroupILMerge.Visibility = LayoutVisibility.Never;
				// With no file link the ILMerge check box and tabs are hidden and the form is made
				// 185 pixels shorter to drop their space.
				this.Height -= 185;
			}

			// The backup option is shown only when there is a file link and its organization has
			// auto-backup enabled.
			if ((mUserSolutionFile == null) || (!mUserSolutionFile.Project.Organization.AutoBackupFilesOnPublish))
			{
				layoutControlItemAutoBackup.Visibility = LayoutVisibility.Never;
			}

			// Called once by hand because CheckedChanged only fires on a change; if the loaded
			// value matched the current one, the tabs would keep their designer state.
			OnCheckEditUseILMergeChanged();

			// Both date items start hidden in the designer and appear only when CRM returned a
			// date, shown in local time.
			if (mAssembly.CreatedOn != null)
			{
				layoutControlItemCreatedOn.Visibility = LayoutVisibility.Always;
				DateEditCreatedOn.EditValue = mAssembly.CreatedOn.GetValueOrDefault().ToLocalTime();
			}

			if (mAssembly.ModifiedOn != null)
			{
				layoutControlItemModifiedOn.Visibility = LayoutVisibility.Always;
				DateEditModifiedOn.EditValue = mAssembly.ModifiedOn.GetValueOrDefault().ToLocalTime();
			}

			this.mIsLoading = false;
			CRM_Solution_ManagerPackage.CloseSplashScreen();
		}

		/// <summary>
		/// Copies the controls into the assembly and the link, builds a new registration,
		/// publishes, and closes with OK only when every step succeeds.
		/// </summary>
		private void SimpleButtonUpdate_Click(object sender, EventArgs e)
		{
			Cursor = Cursors.WaitCursor;
			string description = string.Empty;
			if (mAssembly.Id == Guid.Empty)
			{
				description = "Registering plugin...";
			}
			else
			{
				description = "Updating plugin...";
			}
			CRM_Solution_ManagerPackage.ShowSplashScreen(description, "");

			// TextEditName is disabled in the designer, so this normally writes back the name that
			// Load put there.
			mAssembly.Name = TextEditName.Text;
			mAssembly.Description = MemoEditDescription.Text;

			// Project settings are saved only when a link with an assembly project exists; without
			// one only the assembly's own fields are set.
			if ((mUserSolutionFile != null) && (mUserSolutionFile.AssemblyProject != null))
			{
				mUserSolutionFile.AssemblyProject.UseILMerge = CheckEditUseILMerge.Checked;
				mUserSolutionFile.AssemblyProject.CopyAttributes = CheckEditCopyAttributes.Checked;
				mUserSolutionFile.AssemblyProject.Closed = CheckEditClosed.Checked;
				mUserSolutionFile.AssemblyProject.Log = CheckEditOutputLogFile.Checked;
				mUserSolutionFile.AutoBackupFileOnPublish = CheckBoxAutoBackup.Checked;

				mUserSolutionFile.AssemblyProject.OverrideCRMReferenceDirectory = checkEditOverrideReferenceDirectory.Checked;
				mUserSolutionFile.AssemblyProject.OverrideTargetFrameworkLocation = checkEditOverrideTargetFramework.Checked;
				mUserSolutionFile.AssemblyProject.TargetFrameworkLocation = (string)lookUpEditTargetFrameworkVersion.EditValue;
				mUserSolutionFile.AssemblyProject.CRMReferenceDirectory = buttonEditReferenceDirectory.Text;
				mUserSolutionFile.AssemblyProject.AllowDuplicateTypes = checkEditAllowDuplicateTypes.Checked;
				mUserSolutionFile.AssemblyProject.AllowDuplicateResources = CheckEditAllowDuplicateResources.Checked;
				mUserSolutionFile.AssemblyProject.ProduceDebugInfo = checkEditDebugInfo.Checked;
				// Reverses the join made in Load; a bare file name gives an empty directory part.
				mUserSolutionFile.AssemblyProject.ILMergeOuputDirectory = Path.GetDirectoryName(buttonEditILMergeOutputDirectory.Text);
				mUserSolutionFile.AssemblyProject.ILMergeOutputAssemblyName = Path.GetFileName(buttonEditILMergeOutputDirectory.Text);

				mUserSolutionFile.AssemblyProject.DuplicateTypes.Clear();
				// The project lists are replaced in full with the edited copies that the list
				// boxes are bound to.
				mUserSolutionFile.AssemblyProject.DuplicateTypes.AddRange(listBoxControlDuplicateTypes.DataSource as List<ILMergeDuplicateType>);
				mUserSolutionFile.AssemblyProject.ReferenceDirectories.Clear();
				mUserSolutionFile.AssemblyProject.ReferenceDirectories.AddRange(listBoxControlReferenceDirectories.DataSource as List<ILMergeReferenceDirectory>);
			}

			// EditValue holds a boxed int, so it is unboxed to int before the enum cast.
			mAssembly.IsolationMode = (eAssemblyIsolationMode)(int)RadioGroupIsolationMode.EditValue;
			mAssembly.SourceType = (eAssemblySourceType)(int)RadioGroupAssemblyLocation.EditValue;
			// Only Disk keeps a server path; Database and GAC clear it.
			switch (mAssembly.SourceType)
			{
				case eAssemblySourceType.Database:
					mAssembly.ServerPath = null;
					break;
				case eAssemblySourceType.Disk:
					mAssembly.ServerPath = TextEditAssemblyFileName.Text;
					break;
				case eAssemblySourceType.GAC:
					mAssembly.ServerPath = null;
					break;
			}

			if (mAssembly.Id == Guid.Empty)
			{
				CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Building assembly");
				// A new registration is built first and its content read from the link's output
				// file. On a build error the method returns, the dialog stays open and nothing is
				// published.
				CRM_Solution_ManagerPackage.BuildResult buildResult = CRM_Solution_ManagerPackage.Instance.BuildProject(mUserSolutionFile.Project, mProject);

				if (buildResult.Successfull)
				{
					mAssembly.Content = mUserSolutionFile.GetFileContent();
				}
				else
				{
					CRM_Solution_ManagerPackage.ShowErrorMessage("There was an error building the assembly." + Environment.NewLine + buildResult.Error, "Build Error", null);
					Cursor = Cursors.Default;
					return;
				}
			}

			try
			{
				CRM_Solution_ManagerPackage.UpdateSplashScreenDescription("Updating CRM");
				// Publish runs before PublishClasses and assigns the Id of a new registration,
				// which the link copies next.
				mAssembly.Publish(mService);
				mAssembly.PublishClasses(mService);
				// Publish assigns the Id on a new registration, so the file link is copied after
				// it. An assembly opened from the plug-ins window may have no file link.
				if (mUserSolutionFile != null)
				{
					mUserSolutionFile.CRMId = mAssembly.Id;

					CRM_Solution_ManagerPackage.CreateHistoryItem(mUserSolutionFile, mAssembly.GetEntity());
				}
			}
			catch (Exception ex)
			{
				CRM_Solution_ManagerPackage.CloseSplashScreen();
				Logger.LogException(ex);
				CRM_Solution_ManagerPackage.ShowErrorMessage("There was an error registering the plugin.", "Plugin Error", ex);
				Cursor = Cursors.Default;
				return;
			}
			finally
			{
				CRM_Solution_ManagerPackage.CloseSplashScreen();
				Cursor = Cursors.Default;
			}

			// Reached only when the publish step did not throw.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void SimpleButtonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void CheckEditUseILMerge_CheckedChanged(object sender, EventArgs e)
		{
			OnCheckEditUseILMergeChanged();
		}

		/// <summary>
		/// Enables or disables every ILMerge tab page together with the Use ILMerge check box.
		/// </summary>
		private void OnCheckEditUseILMergeChanged()
		{
			foreach (LayoutGroup curGroup in TabbedControlGroupILMerge.TabPages)
			{
				curGroup.Enabled = CheckEditUseILMerge.Checked;
			}
		}

		/// <summary>
		/// BeginUpdate and EndUpdate batch the visibility changes into one relayout. Choosing Disk
		/// or GAC hides the ILMerge group and clears CheckEditUseILMerge, which through its
		/// CheckedChanged also disables the tabs.
		/// </summary>
		private void RadioGroupAssemblyLocation_EditValueChanged(object sender, EventArgs e)
		{
			layoutControl1.BeginUpdate();

			switch ((eAssemblySourceType)RadioGroupAssemblyLocation.EditValue)
			{
				case eAssemblySourceType.Database:
					layoutControlGroupDiskLocation.Visibility = LayoutVisibility.Never;
					layoutControlGroupILMerge.Visibility = LayoutVisibility.Always;

					simpleLabelItemGAC.Visibility = LayoutVisibility.Never;
					break;
				case eAssemblySourceType.Disk:
					layoutControlGroupILMerge.Visibility = LayoutVisibility.Never;
					layoutControlGroupDiskLocation.Visibility = LayoutVisibility.Always;

					simpleLabelItemGAC.Visibility = LayoutVisibility.Never;

					CheckEditUseILMerge.Checked = false;
					break;
				case eAssemblySourceType.GAC:
					simpleLabelItemGAC.Visibility = LayoutVisibility.Always;

					layoutControlGroupDiskLocation.Visibility = LayoutVisibility.Never;
					layoutControlGroupILMerge.Visibility = LayoutVisibility.Never;

					CheckEditUseILMerge.Checked = false;
					break;
			}

			layoutControl1.EndUpdate();
		}

		private void CheckBoxAutoBackup_CheckedChanged(object sender, EventArgs e)
		{
			// Warns only on user changes that turn backup on, not while Load sets the value.
			if (this.CheckBoxAutoBackup.Checked && !mIsLoading)
			{
				XtraMessageBox.Show("Assemblies can be large in size and take up more space in the database." + Environment.NewLine + "Use this option only where deemed appropriate.", "Warning", MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// The text editor is disabled in the designer, so this dialog is the only way to change
		/// the folder; cancelling keeps the old text.
		/// </summary>
		private void buttonEditReferenceDirectory_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				buttonEditReferenceDirectory.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// The folder picker can be used only while the override is ticked.
		/// </summary>
		private void checkEditOverrideReferenceDirectory_CheckedChanged(object sender, EventArgs e)
		{
			buttonEditReferenceDirectory.Enabled = checkEditOverrideReferenceDirectory.Checked;
		}

		private void barButtonItemAddDuplicateType_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			frmTextInput inputForm = new frmTextInput("Duplicate Type", "Please enter the name of the duplicate type:");
			if (inputForm.ShowDialog() == DialogResult.OK)
			{
				// Adds to the bound copy; the project list is updated only by Update.
				List<ILMergeDuplicateType> source = listBoxControlDuplicateTypes.DataSource as List<ILMergeDuplicateType>;
				source.Add(new ILMergeDuplicateType() { TypeName = inputForm.EditValueText });
			}
		}

		private void barButtonItemRemoveDuplicateType_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Does nothing when no item is selected.
			if (listBoxControlDuplicateTypes.SelectedItem != null)
			{
				List<ILMergeDuplicateType> source = listBoxControlDuplicateTypes.DataSource as List<ILMergeDuplicateType>;
				source.Remove(listBoxControlDuplicateTypes.SelectedItem as ILMergeDuplicateType);
			}
		}

		private void barButtonItemAddReference_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				List<ILMergeReferenceDirectory> source = listBoxControlReferenceDirectories.DataSource as List<ILMergeReferenceDirectory>;
				source.Add(new ILMergeReferenceDirectory() { FilePath = dialog.SelectedPath });
			}
		}

		private void barButtonItemRemoveReference_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (listBoxControlReferenceDirectories.SelectedItem != null)
			{
				List<ILMergeReferenceDirectory> source = listBoxControlReferenceDirectories.DataSource as List<ILMergeReferenceDirectory>;
				source.Remove(listBoxControlReferenceDirectories.SelectedItem as ILMergeReferenceDirectory);
			}
		}

		/// <summary>
		/// Add and Remove for duplicate types follow this check box; the designer starts both
		/// disabled.
		/// </summary>
		private void checkEditAllowDuplicateTypes_CheckedChanged(object sender, EventArgs e)
		{
			barButtonItemAddDuplicateType.Enabled = checkEditAllowDuplicateTypes.Checked;
			barButtonItemRemoveDuplicateType.Enabled = checkEditAllowDuplicateTypes.Checked;
		}

		/// <summary>
		/// Picks the merged output file. The current text is resolved against the project's build
		/// output folder, and that folder is created if missing so the dialog can open there. A
		/// choice inside the output folder is stored relative to it, compared case-insensitively:
		/// with output "C:\P\bin\Debug", picking "C:\P\bin\Debug\Merged\Out.dll" stores
		/// "Merged\Out.dll", where the +1 skips the separator.
		/// </summary>
		private void buttonEditILMergeOutputDirectory_ButtonClick(object sender, ButtonPressedEventArgs e)
		{
			EnvDTE.Project project = VisualStudioHelper.FindVisualStudioProject(mUserSolutionFile.AssemblyProject);
			string projectDllLocation = Path.GetDirectoryName(VisualStudioHelper.GetAssemblyPath(project));

			SaveFileDialog saveDialog = new SaveFileDialog()
			{
				CheckFileExists = false,
				AddExtension = true,
				FileName = FileHelper.GetFilePath(buttonEditILMergeOutputDirectory.Text, projectDllLocation),
				Filter = "*.dll|*.dll",
				InitialDirectory = Path.GetDirectoryName(FileHelper.GetFilePath(buttonEditILMergeOutputDirectory.Text, projectDllLocation)),
				OverwritePrompt = false,
				CheckPathExists = false
			};

			if (!Directory.Exists(Path.GetDirectoryName(saveDialog.FileName)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(saveDialog.FileName));
			}

			if (saveDialog.ShowDialog() == DialogResult.OK)
			{
				string fileName = saveDialog.FileName;
				if (fileName.ToLowerInvariant().StartsWith(projectDllLocation.ToLowerInvariant()))
				{
					fileName = fileName.Substring(projectDllLocation.Length + 1);
				}

				buttonEditILMergeOutputDirectory.Text = fileName;
			}
		}

		/// <summary>
		/// The framework lookup can be edited only while the override is ticked; it starts disabled
		/// in the designer.
		/// </summary>
		private void checkEditOverrideTargetFramework_CheckedChanged(object sender, EventArgs e)
		{
			lookUpEditTargetFrameworkVersion.Enabled = checkEditOverrideTargetFramework.Checked;
		}

		/// <summary>
		/// One row of the target framework lookup: the text shown and the folder path stored as its
		/// value.
		/// </summary>
		private class TargetFrameworkValue
		{
			public string DisplayName { get; set; }
			public string Location { get; set; }
		}
	}
}
