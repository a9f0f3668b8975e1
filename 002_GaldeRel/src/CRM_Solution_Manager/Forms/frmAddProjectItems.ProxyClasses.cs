using BitFactory.Logging;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using EnvDTE;
using EnvDTE80;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.CRM_Solution_Manager.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;

namespace CRM_Solution_Manager.Forms
{
  /// <summary>
  /// An Xtra Form to display to choose which items you would like to add to the solution.
  /// </summary>
  public partial class frmAddProjectItems : XtraForm
  {
    #region DXTreeList Events
    private void TreeListResources_FilterNode(object sender, FilterNodeEventArgs e)
    {
      
    }

    private void frmAddProjectItems_Shown(object sender, EventArgs e)
    {
      this.BringToFront();
    }
    /// <summary>
    /// This method reads a (Intelli)Sense proxy class from CRM and loads it into the current project.
    /// </summary>
    /// <param name="Project">The project that the proxy class will be added</param>
    /// <param name="ProxyHelper">The helper used to generate the proxy class</param>
    /// <param name="ProxyClassNames">A collection of the proxy class names so they are named correctly.</param>
    /// <param name="EntityMeta">The entity metadata of the entity that the proxy class is for</param>
    /// <param name="ProgrammingLanguage">The programming language used for the proxy class</param>
    /// <param name="ProxyType">The type of proxy class that will be retrieved</param>
    private void ProcessProxyClass(ProjectBase Project, ProxyClassHelper ProxyHelper, Dictionary<string, string> ProxyClassNames, EntityMetadata EntityMeta, eProgrammingLanguage ProgrammingLanguage, ref eDialogResult PromptToOverwriteDialogResult, eProxyType ProxyType)
    {
      CRM_Solution_ManagerPackage.UpdateSplashScreenDescription(EntityMeta.ControlDisplayName);
      FileLinkBase file = mCRMProject.FindFile(EntityMeta.MetadataId.GetValueOrDefault(), eResourceType.Unknown);
      Logger.LogInfo("Solution File Exists: " + (!(file == null)));
      if (file == null)
      {
        Logger.LogInfo("Creating a new Global Solution file");
        file = new ProxyFile
        {
          CRMId = EntityMeta.MetadataId.GetValueOrDefault(),
          EntityLogicalName = EntityMeta.LogicalName,
          ProgrammingLanguage = ProgrammingLanguage,
          AutoRefreshOnChanges = mOrgPrefs.AutoRefreshProxyClassesOnMetadataChanges,
          ProxyType = ProxyType,
        };
        // The new ProxyFile is registered in the solution project even when the file is not
        // written later.
        mCRMProject.Files.Add(file);
      }
      // Throws KeyNotFoundException if ProxyClassNames has no entry for this entity's logical
      // name.
      string ProxyClassName = ProxyClassNames[EntityMeta.LogicalName];
      //Build full path to file
      string filePath = Project.DirectoryPath + mOrgPrefs.GetFolderPath(file.FileType) + @"\" + FileHelper.GetNameForFile(file, ProxyClassName);
      if (File.Exists(filePath))
      {
        FileLinkBase fileTemp = null;
        // The project directory prefix is stripped so the path compares against RelativeFilePath,
        // which is stored without a leading separator.
        string RelativePath = filePath.Replace(mCRMProject.DirectoryPath, "");
        if (RelativePath.StartsWith(@"\")) { RelativePath = RelativePath.Substring(1); }
        fileTemp = CRM_Solution_ManagerPackage.FindFile(mCRMProject, RelativePath);
        // Falls back to a direct search of the tracked files when the package lookup finds
        // nothing.
        if (fileTemp == null) { fileTemp = mCRMProject.Files.Where(FileTemp => FileTemp.RelativeFilePath == RelativePath).FirstOrDefault(); }
        //In this case we have a file where the relative path and names/placement match the same until we get all the way to the filename
        if (fileTemp != null && fileTemp.CRMId != file.CRMId)
        {
          var baseDir = System.IO.Path.GetDirectoryName(filePath);
          var filename = System.IO.Path.GetFileNameWithoutExtension(filePath);
          var extension = System.IO.Path.GetExtension(filePath);
          int counter = 1;
          // Probes name_1, name_2, ... and takes the first suffix with no file on disk, so a clash
          // with another entity's file never overwrites it; e.g. Account.cs and Account_1.cs
          // existing gives Account_2.cs.
          while (System.IO.File.Exists(baseDir + @"\" + filename + "_" + counter + extension))
            counter++;

          filePath = baseDir + @"\" + filename + "_" + counter + extension;
        }
      }
      filePath = FileHelper.GetValidPath(filePath);

      Logger.LogInfo("File path: " + filePath);
      // RelativeFilePath is set from the final, possibly suffixed, path so the tracked entry
      // matches what is written.
      file.RelativeFilePath = CRM_Solution_ManagerPackage.GetRelativePath(Project.DirectoryPath, filePath);
      Logger.LogInfo("Relative Path: " + file.RelativeFilePath);
      bool writeFile = false;
      bool tempFileExists = File.Exists(filePath);

      // YesToAll and NoToAll are passed back by ref, so one answer applies to every remaining
      // entity in the batch and the user is prompted at most once per file until then.
      if (!tempFileExists || PromptToOverwriteDialogResult == eDialogResult.YesToAll)
      {
        writeFile = true;
      }
      else if (PromptToOverwriteDialogResult == eDialogResult.NoToAll)
      {
        writeFile = false;
      }
      else
      {
        // The splash screen is hidden so the modal prompt is not covered, then restored whether or
        // not the user chose to overwrite.
        CRM_Solution_ManagerPackage.HideSplashScreen();
        PromptToOverwriteDialogResult = frmYesNoToAll.ShowDialog("Overwrite Existing File?", String.Format("The file '{0}' already exists.{1}Would you like to overwrite it?", filePath, Environment.NewLine));
        // Plain No, or closing the prompt, skips only this file and leaves the dialog result so
        // the next existing file prompts again.
        if (PromptToOverwriteDialogResult == eDialogResult.Yes || PromptToOverwriteDialogResult == eDialogResult.YesToAll)
        {
          writeFile = true;
        }
        CRM_Solution_ManagerPackage.UnHideSplashScreen();
      }

      if (writeFile)
      {
        // The configured subfolder may not exist yet; WriteFileToDisk is given a path whose
        // directory is created first.
        if (Directory.Exists(Path.GetDirectoryName(filePath)) == false)
        {
          Directory.CreateDirectory(Path.GetDirectoryName(filePath));
        }

        // The class body is generated only when the file will be written, avoiding the generation
        // cost for skipped files.
        string classBody = ProxyHelper.GetProxyClass(Project, EntityMeta, ProxyClassNames);

        //Write the file to disk and then add it to the project.

        CRM_Solution_ManagerPackage.WriteFileToDisk(eResourceType.Unknown, filePath, classBody);
        Logger.LogInfo("Successfully wrote file to disk.");
        Logger.LogInfo("Creating the Visual Studio item.");
        // The item is added to the Visual Studio project after the file exists on disk, since
        // AddFromFile links an existing file.
        EnvDTE.ProjectItem item = mProject.ProjectItems.AddFromFile(filePath);

        Logger.LogInfo("Project item created successfully: " + (!(item == null)));
      }
    }
    #endregion

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
  }
}
