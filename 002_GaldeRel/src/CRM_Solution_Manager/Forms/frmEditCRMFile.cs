/*
 * Shows a dialog that edits one file link's local settings and, when the file maps to a CRM
 * record, that record's name, display name, description, customizable and personal flags. The
 * constructor decides which rows and debug options appear, from the file's category and type and
 * from whether it implements the debug and minify interfaces. The Load handler then fetches the
 * CRM record and the entity metadata and fills the controls. ValidateForm runs after load and on
 * each debug-related change, and shows only the inputs the chosen debug type needs. The OK handler
 * writes debug, minify and backup settings back to the file object, saves the record through its
 * proxy when something changed, and publishes web resources or charts.
 */
using DevExpress.XtraEditors.Controls;
using GaldeRel.CRM_Solution_Manager;
using GaldeRel.CRM_Solution_Manager.ApplicationObjects;
using GaldeRel.CRM_Solution_Manager.Forms;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using CRM_Solution_Manager_Common.ProxyClasses;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using EntityReference = Microsoft.Xrm.Sdk.EntityReference;

namespace CRM_Solution_Manager.Forms
{
    /// <summary>
    /// Form for editing file details
    /// </summary>
    public partial class frmEditCRMFile : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Contains if form is currently loading
        /// </summary>
        private bool mIsLoading = true;
        /// <summary>
        /// Contains the file being edited
        /// </summary>
        private FileLinkBase mFile = null;
        /// <summary>
        /// Contains the Entity CRM entity if the file is an entity
        /// </summary>
        private Entity CurrentEntity = null;
        /// <summary>
        /// For file's that are entities a proxy class for editing the entity
        /// </summary>
        private BaseProxyClass CurrentProxyEntity = null;
        /// <summary>
        /// CRM service to interact with CRM
        /// </summary>
        private IOrganizationService mService = null;

        /// <summary>
        /// Initializes the form for editing CRM file
        /// </summary>
        public frmEditCRMFile()
        {
            // Creates every control, so the file constructor chains here before it touches any of
            // them.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the form for editing a CRM file
        /// </summary>
        /// <param name="File">CRM file to edit</param>
        /// <param name="OpenToDebugTab">If true the forms opens to the debug tab</param>
        public frmEditCRMFile(FileLinkBase File, bool OpenToDebugTab = false)
            : this()
        {
            // A null file throws on the next line. Every later handler reads mFile without a null
            // check.
            mFile = File;
            // Load can also hide this row when the record has no name attribute. Nothing in this
            // form shows it again.
            if (mFile.FileCategory == eFileCategory.Main)
            {
                //can't edit schema name of main files
                LayoutControlItemName.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }

            if (mFile.FileType == eResourceType.PersonalView)
            {
                //allow for editing the name only if it is a personal view
                TextEditName.Enabled = true;
                // The OK handler writes the name back only when this ReadOnly flag is false, so
                // only personal views ever save a changed name.
                TextEditName.Properties.ReadOnly = false;

                // The Is Personal row is hidden by default. Showing it here is also what lets the
                // OK handler write ispersonal, because it checks this visibility.
                LayoutControlItemIsPersonal.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }

            //can be files or even a project currently
            IDebuggable DebuggableFile = mFile as IDebuggable;

            //only files currenlty require a debug tab as we can only debug files not the entire project
            tabbedControlGroup1.ShowTabHeader = DebuggableFile != null ? DevExpress.Utils.DefaultBoolean.True : DevExpress.Utils.DefaultBoolean.False;
            // The debug tab starts hidden, so files without IDebuggable keep a single page with no
            // tab header.
            this.layoutControlGroupDebug.Visibility = DebuggableFile != null ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            //list of debug options possible
            List<eDebugType> DebugValues = new List<eDebugType> { eDebugType.None, eDebugType.CreateEntity, eDebugType.EditEntity, eDebugType.CustomURL };
            //add open web resource if it is a web resource
            if (File.FileType == eResourceType.Webresource)
            {
                // Inserting at index 3 gives the order None, CreateEntity, EditEntity,
                // OpenWebResource, CustomURL.
                DebugValues.Insert(3, eDebugType.OpenWebResource);
            }
            // ValidateForm and the OK handler cast the radio group's value to eDebugType, so it
            // must hold one of these values before they run.
            EnumRadioGroupDebugType.Properties.SetEnumValues(DebugValues);
            // Starts at None so the cast always succeeds. Load replaces it with the stored debug
            // type when one exists.
            EnumRadioGroupDebugType.EditValue = eDebugType.None;

            // File is the same object as mFile. The value is written back by OK whether or not its
            // row is visible.
            CheckEditAutoBackup.Checked = File.AutoBackupFileOnPublish;

            if (DebuggableFile != null)
            {
                // Honoured only for debuggable files, because the debug tab is hidden for all
                // others.
                if (OpenToDebugTab)
                    tabbedControlGroup1.SelectedTabPage = layoutControlGroupDebug;
            }

            IMinifiable Minifiable = mFile as IMinifiable;
            // Files without IMinifiable keep the minify row hidden, and the OK handler leaves
            // their MinifyMode alone.
            if (Minifiable != null)
            {
                EnumLookupEditMinify.Properties.SetEnumValues(new List<eMinifyMode> { eMinifyMode.Never, eMinifyMode.Always, eMinifyMode.ReleaseOnly });
                layoutControlItemMinify.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                // The stored mode is shown as-is. It is expected to be one of the three values
                // offered above.
                EnumLookupEditMinify.EditValue = Minifiable.MinifyMode;
            }
        }

        /// <summary>
        /// Loads information from CRM and displays the form
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private async void frmEditCRMFile_Load(object sender, EventArgs e)
        {
            DateEditPublished.Visible = true;
            // A fresh service is created for each form and kept in mService, which the OK handler
            // reuses for the save and the publish calls.
            mService = CRM_Solution_ManagerPackage.CreateNewService();
            // The entity name is derived from the file type. When no record is returned,
            // CurrentProxyEntity stays null and the OK handler skips every CRM update.
            CurrentEntity = ObjectHelper.GetEntityById(mService, ObjectHelper.GetEntityName(mFile.FileType), mFile.CRMId);

            if (CurrentEntity != null)
            {
                //load the entity for editing
                CurrentProxyEntity = BaseProxyClass.CreateProxyType(CurrentEntity);

                // Each optional attribute either fills its editor or hides its row. The OK handler
                // skips rows hidden here, so it never writes an attribute the record did not have.
                if (CurrentEntity.Contains("name"))
                    TextEditName.Text = CurrentEntity.Attribute<string>("name");
                else
                {
                    LayoutControlItemName.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                if (CurrentEntity.Contains("displayname"))
                    TextEditDisplayName.Text = CurrentEntity.Attribute<string>("displayname");
                else
                {
                    LayoutControlItemDisplayName.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                // iscustomizable is a managed property; only its Value flag is shown and edited.
                if (CurrentEntity.Contains("iscustomizable"))
                    CheckEditIsCustomizable.Checked = CurrentEntity.Attribute<BooleanManagedProperty>("iscustomizable").Value;
                else
                {
                    LayoutControlItemIsCustomizable.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
                // The description row is never hidden, so the OK handler writes the description
                // whenever a record was loaded, even if the record had no description attribute.
                if (CurrentEntity.Contains("description"))
                    MemoEditDescription.Text = CurrentEntity.Attribute<string>("description");
                // The value is loaded for any record that has it, but it is written back only when
                // the Is Personal row is visible, which happens for personal views only.
                if (CurrentEntity.Attributes.Contains("ispersonal"))
                    CheckEditIsPersonal.Checked = CurrentEntity.Attribute<bool>("ispersonal");
            }

            // Visibility follows the organization-wide setting. The checkbox was already filled in
            // the constructor.
            layoutControlItemAutoBackup.Visibility = mFile.Project.Organization.AutoBackupFilesOnPublish ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

            var DebuggableFile = mFile as IDebuggable;
            if (DebuggableFile != null)
            {
                EnumRadioGroupDebugType.BorderStyle = BorderStyles.NoBorder;

                // Awaiting lets the form show while the metadata loads. The lines below, including
                // ValidateForm and clearing mIsLoading, run only after it arrives.
                var entities = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);
                lookUpEditEntityType.Properties.DataSource = entities;

                // With no stored DebugInfo, the None default from the constructor stays selected.
                if (DebuggableFile.DebugInfo != null)
                {
                    EnumRadioGroupDebugType.EditValue = DebuggableFile.DebugInfo.DebugType;
                    TextEditCustomDebugURL.Text = DebuggableFile.DebugInfo.CustomDebugURL;

                    // An empty id means no record was stored, so the stored entity type is not
                    // restored into the type lookup either.
                    if (DebuggableFile.DebugInfo.Entity != null && DebuggableFile.DebugInfo.Entity.Id != Guid.Empty)
                    {
                        // The first metadata entry whose logical name matches the stored reference
                        // is used, for example "account".
                        var EntityMeta = entities.Where(EntityMetaTemp => EntityMetaTemp.LogicalName == DebuggableFile.DebugInfo.Entity.LogicalName).FirstOrDefault();
                        if (EntityMeta != null)
                        {
                            lookUpEditEntityType.EditValue = EntityMeta;
                        }

                        // Only the primary name column is fetched, and it is used as the display
                        // text for the reference. EntityMeta comes from the lookup above, and the
                        // record is not fetched when no metadata matched the logical name.
                        var entity = EntityMeta == null ? null : ObjectHelper.GetEntityById(mService, DebuggableFile.DebugInfo.Entity.LogicalName, DebuggableFile.DebugInfo.Entity.Id, new string[] { EntityMeta.PrimaryNameAttribute });
                        // Null when the record was not found, or when no metadata matched and the
                        // fetch was skipped.
                        if (entity != null)
                        {
                            var reference = entity.ToEntityReference();
                            // The primary name is copied into Name so that
                            // buttonEditEntity_CustomDisplayText can show it.
                            reference.Name = entity.Attribute<string>(EntityMeta.PrimaryNameAttribute);
                            buttonEditEntity.EditValue = reference;
                        }
                    }
                }
            }

            // Runs after the stored debug type has been restored, so the rows shown match it.
            ValidateForm();
            mIsLoading = false;
        }

        /// <summary>
        /// Used to clear the Entity Type selection
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void lookUpEditEntityType_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The Delete button clears the type. Any other button, such as the drop-down, only
            // revalidates.
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                var lookup = sender as DevExpress.XtraEditors.LookUpEdit;
                lookup.EditValue = null;
            }
            ValidateForm();
        }

        /// <summary>
        /// When the user wants to lookup an entity record selects the entity and record to debug with
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void buttonEditEntity_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Delete clears the chosen record. Any other button opens the record picker.
            if (e.Button.Kind == ButtonPredefines.Delete)
            {
                var lookup = sender as DevExpress.XtraEditors.ButtonEdit;
                lookup.EditValue = null;
            }
            else
            {
                try
                {
                    // This local shadows the CurrentEntity field. It holds the reference already
                    // chosen, and passes its logical name and name to the picker.
                    var CurrentEntity = buttonEditEntity.EditValue as EntityReference;

                    //Display the entity select form
                    frmLookup Lookup = new frmLookup(CurrentEntity != null ? CurrentEntity.LogicalName : null, CurrentEntity != null ? CurrentEntity.Name : null);
                    // Cancelling the picker leaves both editors unchanged.
                    if (Lookup.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Unlike the awaited call in Load, the metadata call below waits
                        // synchronously through Result. It then takes the entry whose logical name
                        // matches the picked record.
                        Entity SelectedEntity = Lookup.SelectedEntity;

                        //set this is the entity meta version
                        var EntityMeta = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService).Result.Where(EntityMetaTemp => EntityMetaTemp.LogicalName == SelectedEntity.LogicalName).FirstOrDefault();

                        //fake an entity reference so the primary name is set
                        var reference = SelectedEntity.ToEntityReference();
                        // Name comes from the entity's primary name attribute, which gives the
                        // display text for the button edit.
                        reference.Name = Lookup.SelectedEntity.Attribute<string>(EntityMeta.PrimaryNameAttribute);

                        //set the edit values
                        buttonEditEntity.EditValue = reference;
                        // Setting the type lookup as well keeps it in step with the record. For
                        // EditEntity the OK handler reads the logical name from this lookup even
                        // though its row is hidden.
                        lookUpEditEntityType.EditValue = EntityMeta;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the picker or the metadata lookup is logged and
                    // swallowed. The editors keep whatever values they held before the failure.
                    CRM_Solution_ManagerPackage.Logger.LogException(ex);
                }
            }
            ValidateForm();
        }

        /// <summary>
        /// Handler for when the user changes the type of entity to debug
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void lookUpEditEntityType_EditValueChanged(object sender, EventArgs e)
        {
            ValidateForm();
        }

        /// <summary>
        /// Handler for when the user changes the type of debugging to do
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void EnumRadioGroupDebugType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both this and the EditValueChanged handler can fire for one change. ValidateForm
            // only sets visibility, so running it twice has the same effect as once.
            ValidateForm();
        }

        /// <summary>
        /// Handler for when the user changes the type of debugging to do
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void EnumRadioGroupDebugType_EditValueChanged(object sender, EventArgs e)
        {
            ValidateForm();
        }

        /// <summary>
        /// Handler for when the user changes the custom debug URL
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void TextEditCustomDebugURL_EditValueChanged(object sender, EventArgs e)
        {
            // ValidateForm does not read the URL text, so this call only refreshes row visibility.
            ValidateForm();
        }

        /// <summary>
        /// Validates the form's fields
        /// </summary>
        private void ValidateForm()
        {
            // The cast throws if EditValue is null. The constructor sets None before the form is
            // shown, which prevents that.
            var DebugType = (eDebugType)EnumRadioGroupDebugType.EditValue;
            // CustomURL shows only the URL row, CreateEntity only the type lookup, and EditEntity
            // only the record picker. OpenWebResource and None show none of the three.
            if (DebugType == eDebugType.CustomURL)
            {
                layoutControlItemEntity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntityType.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemCustomURL.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else if (DebugType == eDebugType.CreateEntity)
            {
                layoutControlItemCustomURL.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntityType.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else if (DebugType == eDebugType.EditEntity)
            {
                layoutControlItemCustomURL.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntityType.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                // The type lookup stays hidden here, but the record picker fills it, and the OK
                // handler uses it for the logical name.
                layoutControlItemEntity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else if (DebugType == eDebugType.OpenWebResource)
            {
                layoutControlItemCustomURL.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntityType.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else if (DebugType == eDebugType.None)
            {
                layoutControlItemCustomURL.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntityType.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlItemEntity.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// Handler for custom display text for the entity lookup edit field
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void buttonEditEntity_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Shows the reference's Name in place of the default text. With no reference, the
            // editor's NullText prompt stays.
            var CurrentEntity = buttonEditEntity.EditValue as EntityReference;
            if (CurrentEntity != null)
            {
                e.DisplayText = CurrentEntity.Name;
            }
        }

        /// <summary>
        /// OK button press handler to save debug type and entity selected
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // Only debuggable files get debug settings. Their DebugInfo is created on the first
            // save.
            if (mFile as IDebuggable != null)
            {
                var DebuggableFile = mFile as IDebuggable;
                if (DebuggableFile.DebugInfo == null) DebuggableFile.DebugInfo = new DebugInfo();

                // The custom URL text is stored for every debug type, not only CustomURL.
                DebuggableFile.DebugInfo.DebugType = (eDebugType)EnumRadioGroupDebugType.EditValue;
                DebuggableFile.DebugInfo.CustomDebugURL = TextEditCustomDebugURL.Text;

                if (DebuggableFile.DebugInfo.DebugType == eDebugType.CreateEntity
                    || DebuggableFile.DebugInfo.DebugType == eDebugType.EditEntity)
                {
                    // The stored reference is created only when CreateEntity or EditEntity is
                    // chosen. Other debug types leave any existing reference untouched.
                    if (DebuggableFile.DebugInfo.Entity == null)
                        DebuggableFile.DebugInfo.Entity = new GaldeRel.CRM_Solution_Manager.ApplicationObjects.EntityReference();

                    // Both CreateEntity and EditEntity read the entity type lookup. A cleared
                    // lookup keeps the stored logical name. The
                    // entity id is only copied for EditEntity, which means a CreateEntity setting
                    // keeps whatever id was stored before.
                    if (lookUpEditEntityType.EditValue is EntityMetadata)
                        DebuggableFile.DebugInfo.Entity.LogicalName = ((EntityMetadata)lookUpEditEntityType.EditValue).LogicalName;

                    if (DebuggableFile.DebugInfo.DebugType == eDebugType.EditEntity && buttonEditEntity.EditValue is EntityReference)
                    {
                        // For example, EditEntity with type "account" and a picked record stores
                        // LogicalName "account" and that record's Id.
                        DebuggableFile.DebugInfo.Entity.Id = ((EntityReference)buttonEditEntity.EditValue).Id;
                    }
                }
            }

            if (mFile as IMinifiable != null)
            {
                var MinifiableFile = mFile as IMinifiable;
                // The editor was given a value in the constructor for every minifiable file, so
                // the cast has a value to read.
                MinifiableFile.MinifyMode = (eMinifyMode)EnumLookupEditMinify.EditValue;
            }

            //update CRM properties
            if (CurrentProxyEntity != null && !TextEditName.Properties.ReadOnly)
                CurrentProxyEntity.SetPropertyValue("name", TextEditName.Text);
            // These visibility checks mirror Load: rows hidden there because the record lacked the
            // attribute are skipped here.
            if (CurrentProxyEntity != null && LayoutControlItemDisplayName.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                CurrentProxyEntity.SetPropertyValue("displayname", TextEditDisplayName.Text);
            if (CurrentProxyEntity != null && LayoutControlItemDescription.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                CurrentProxyEntity.SetPropertyValue("description", MemoEditDescription.Text);
            if (CurrentProxyEntity != null && LayoutControlItemIsCustomizable.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                CurrentProxyEntity.SetPropertyValue("iscustomizable", new BooleanManagedProperty { Value = CheckEditIsCustomizable.Checked });
            // The Is Personal row is visible only for personal views, so ispersonal is written
            // back only for them.
            if (CurrentProxyEntity != null && LayoutControlItemIsPersonal.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                CurrentProxyEntity.SetPropertyValue("ispersonal", CheckEditIsPersonal.Checked);

            // Nothing is saved or published unless the proxy reports a change.
            if (CurrentProxyEntity != null && CurrentProxyEntity.IsDirty)
            {
                //save to CRM
                CRM_Solution_ManagerPackage.ShowSplashScreen("Updating Entity", "");

                // Uses the same service that Load used to read the record.
                CurrentProxyEntity.Save(mService);

                // Main, AppResource and SecondaryResource files are published as web resources by
                // their CRM id.
                if (mFile.FileCategory == eFileCategory.Main
                    || mFile.FileCategory == eFileCategory.AppResource
                    || mFile.FileCategory == eFileCategory.SecondaryResource)
                {
                    //publish the web resource
                    CRM_Solution_ManagerPackage.UpdateSplashScreenCaption("Publishing Web Resource...");
                    ObjectHelper.PublishWebResource(mService, mFile.CRMId);
                }
                // Charts are published by publishing the entity named in the record's
                // primaryentitytypecode attribute.
                if (mFile.FileType == eResourceType.SavedQueryVisualization)
                {
                    //publish the entity
                    CRM_Solution_ManagerPackage.UpdateSplashScreenCaption("Publishing Chart...");
                    ObjectHelper.PublishEntity(mService, CurrentEntity.Attribute<string>("primaryentitytypecode"));
                }
                CRM_Solution_ManagerPackage.CloseSplashScreen();
            }

            // The backup flag is written for every file, even when its row is hidden by the
            // organization setting.
            mFile.AutoBackupFileOnPublish = CheckEditAutoBackup.Checked;

            // The caller reads OK through ShowDialog's result. All changes to mFile in this form
            // happen only in this handler.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Cancel button press handler
        /// </summary>
        /// <param name="sender">Not used</param>
        /// <param name="e">Not used</param>
        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            // Nothing in this form changes mFile before OK, so cancelling leaves the file object
            // as it was.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit dispose, not when finalizing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEditCRMFile));
            this.layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            this.EnumLookupEditMinify = new EnumLookupEdit();
            this.CheckEditAutoBackup = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditIsPersonal = new DevExpress.XtraEditors.CheckEdit();
            this.CheckEditIsCustomizable = new DevExpress.XtraEditors.CheckEdit();
            this.DateEditPublished = new DevExpress.XtraEditors.DateEdit();
            this.MemoEditDescription = new DevExpress.XtraEditors.MemoEdit();
            this.TextEditDisplayName = new DevExpress.XtraEditors.TextEdit();
            this.TextEditName = new DevExpress.XtraEditors.TextEdit();
            this.buttonEditEntity = new DevExpress.XtraEditors.ButtonEdit();
            this.lookUpEditEntityType = new DevExpress.XtraEditors.LookUpEdit();
            this.TextEditCustomDebugURL = new DevExpress.XtraEditors.TextEdit();
            this.EnumRadioGroupDebugType = new CustomControls.MyEnumRadioGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroupDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemIsPersonal = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemIsCustomizable = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemDisplayName = new DevExpress.XtraLayout.LayoutControlItem();
            this.LayoutControlItemName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAutoBackup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMinify = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDebug = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCustomURL = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEntityType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemEntity = new DevExpress.XtraLayout.LayoutControlItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).BeginInit();
            this.layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoBackup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsPersonal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsCustomizable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEditPublished.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEditPublished.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditDescription.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDisplayName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditEntityType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditCustomDebugURL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsPersonal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsCustomizable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemDisplayName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDebug)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustomURL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEntityType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEntity)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // layoutControl2
            // 
            this.layoutControl2.Controls.Add(this.EnumLookupEditMinify);
            this.layoutControl2.Controls.Add(this.CheckEditAutoBackup);
            this.layoutControl2.Controls.Add(this.CheckEditIsPersonal);
            this.layoutControl2.Controls.Add(this.CheckEditIsCustomizable);
            this.layoutControl2.Controls.Add(this.DateEditPublished);
            this.layoutControl2.Controls.Add(this.MemoEditDescription);
            this.layoutControl2.Controls.Add(this.TextEditDisplayName);
            this.layoutControl2.Controls.Add(this.TextEditName);
            this.layoutControl2.Controls.Add(this.buttonEditEntity);
            this.layoutControl2.Controls.Add(this.lookUpEditEntityType);
            this.layoutControl2.Controls.Add(this.TextEditCustomDebugURL);
            this.layoutControl2.Controls.Add(this.EnumRadioGroupDebugType);
            this.layoutControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl2.Location = new System.Drawing.Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(646, 164, 445, 442);
            this.layoutControl2.Root = this.layoutControlGroup2;
            this.layoutControl2.Size = new System.Drawing.Size(455, 378);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = "layoutControl2";
            // 
            // EnumLookupEditMinify
            // 
            this.EnumLookupEditMinify.Location = new System.Drawing.Point(138, 166);
            this.EnumLookupEditMinify.Name = "EnumLookupEditMinify";
            this.EnumLookupEditMinify.Size = new System.Drawing.Size(293, 20);
            this.EnumLookupEditMinify.StyleController = this.layoutControl2;
            this.EnumLookupEditMinify.TabIndex = 25;
            // 
            // CheckEditAutoBackup
            // 
            this.CheckEditAutoBackup.Location = new System.Drawing.Point(138, 143);
            this.CheckEditAutoBackup.Name = "CheckEditAutoBackup";
            this.CheckEditAutoBackup.Properties.Caption = "";
            this.CheckEditAutoBackup.Size = new System.Drawing.Size(293, 19);
            this.CheckEditAutoBackup.StyleController = this.layoutControl2;
            this.CheckEditAutoBackup.TabIndex = 23;
            // 
            // CheckEditIsPersonal
            // 
            this.CheckEditIsPersonal.Location = new System.Drawing.Point(138, 120);
            this.CheckEditIsPersonal.Name = "CheckEditIsPersonal";
            this.CheckEditIsPersonal.Properties.Caption = "";
            this.CheckEditIsPersonal.Size = new System.Drawing.Size(293, 19);
            this.CheckEditIsPersonal.StyleController = this.layoutControl2;
            this.CheckEditIsPersonal.TabIndex = 15;
            // 
            // CheckEditIsCustomizable
            // 
            this.CheckEditIsCustomizable.Location = new System.Drawing.Point(138, 97);
            this.CheckEditIsCustomizable.Name = "CheckEditIsCustomizable";
            this.CheckEditIsCustomizable.Properties.Caption = "";
            this.CheckEditIsCustomizable.Size = new System.Drawing.Size(293, 19);
            this.CheckEditIsCustomizable.StyleController = this.layoutControl2;
            this.CheckEditIsCustomizable.TabIndex = 14;
            // 
            // DateEditPublished
            // 
            this.DateEditPublished.EditValue = null;
            this.DateEditPublished.Location = new System.Drawing.Point(138, 334);
            this.DateEditPublished.Name = "DateEditPublished";
            this.DateEditPublished.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.DateEditPublished.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DateEditPublished.Properties.Mask.EditMask = "M/d/yyyy h:mm tt";
            this.DateEditPublished.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.DateEditPublished.Properties.ReadOnly = true;
            this.DateEditPublished.Size = new System.Drawing.Size(293, 20);
            this.DateEditPublished.StyleController = this.layoutControl2;
            this.DateEditPublished.TabIndex = 13;
            // 
            // MemoEditDescription
            // 
            this.MemoEditDescription.Location = new System.Drawing.Point(138, 190);
            this.MemoEditDescription.Name = "MemoEditDescription";
            this.MemoEditDescription.Size = new System.Drawing.Size(293, 140);
            this.MemoEditDescription.StyleController = this.layoutControl2;
            this.MemoEditDescription.TabIndex = 12;
            // 
            // TextEditDisplayName
            // 
            this.TextEditDisplayName.Location = new System.Drawing.Point(138, 73);
            this.TextEditDisplayName.Name = "TextEditDisplayName";
            this.TextEditDisplayName.Size = new System.Drawing.Size(293, 20);
            this.TextEditDisplayName.StyleController = this.layoutControl2;
            this.TextEditDisplayName.TabIndex = 5;
            // 
            // TextEditName
            // 
            this.TextEditName.Enabled = false;
            this.TextEditName.Location = new System.Drawing.Point(138, 49);
            this.TextEditName.Name = "TextEditName";
            this.TextEditName.Properties.ReadOnly = true;
            this.TextEditName.Size = new System.Drawing.Size(293, 20);
            this.TextEditName.StyleController = this.layoutControl2;
            this.TextEditName.TabIndex = 4;
            // 
            // buttonEditEntity
            // 
            this.buttonEditEntity.Location = new System.Drawing.Point(138, 192);
            this.buttonEditEntity.Name = "buttonEditEntity";
            this.buttonEditEntity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.buttonEditEntity.Properties.NullText = "[Please select an entity]";
            this.buttonEditEntity.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.buttonEditEntity.Size = new System.Drawing.Size(293, 20);
            this.buttonEditEntity.StyleController = this.layoutControl2;
            this.buttonEditEntity.TabIndex = 22;
            this.buttonEditEntity.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditEntity_ButtonClick);
            this.buttonEditEntity.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.buttonEditEntity_CustomDisplayText);
            // 
            // lookUpEditEntityType
            // 
            this.lookUpEditEntityType.Location = new System.Drawing.Point(138, 168);
            this.lookUpEditEntityType.Name = "lookUpEditEntityType";
            this.lookUpEditEntityType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.lookUpEditEntityType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LogicalName", "Logical Name")});
            this.lookUpEditEntityType.Properties.DisplayMember = "DisplayName";
            this.lookUpEditEntityType.Properties.NullText = "[Please select an entity type]";
            this.lookUpEditEntityType.Size = new System.Drawing.Size(293, 20);
            this.lookUpEditEntityType.StyleController = this.layoutControl2;
            this.lookUpEditEntityType.TabIndex = 20;
            this.lookUpEditEntityType.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lookUpEditEntityType_ButtonPressed);
            this.lookUpEditEntityType.EditValueChanged += new System.EventHandler(this.lookUpEditEntityType_EditValueChanged);
            // 
            // TextEditCustomDebugURL
            // 
            this.TextEditCustomDebugURL.Location = new System.Drawing.Point(138, 216);
            this.TextEditCustomDebugURL.Name = "TextEditCustomDebugURL";
            this.TextEditCustomDebugURL.Size = new System.Drawing.Size(293, 20);
            this.TextEditCustomDebugURL.StyleController = this.layoutControl2;
            this.TextEditCustomDebugURL.TabIndex = 17;
            this.TextEditCustomDebugURL.EditValueChanged += new System.EventHandler(this.TextEditCustomDebugURL_EditValueChanged);
            // 
            // EnumRadioGroupDebugType
            // 
            this.EnumRadioGroupDebugType.Location = new System.Drawing.Point(24, 49);
            this.EnumRadioGroupDebugType.Name = "EnumRadioGroupDebugType";
            this.EnumRadioGroupDebugType.Size = new System.Drawing.Size(407, 115);
            this.EnumRadioGroupDebugType.StyleController = this.layoutControl2;
            this.EnumRadioGroupDebugType.TabIndex = 16;
            this.EnumRadioGroupDebugType.SelectedIndexChanged += new System.EventHandler(this.EnumRadioGroupDebugType_SelectedIndexChanged);
            this.EnumRadioGroupDebugType.EditValueChanged += new System.EventHandler(this.EnumRadioGroupDebugType_EditValueChanged);
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.CustomizationFormText = "layoutControlGroup2";
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedControlGroup1});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Size = new System.Drawing.Size(455, 378);
            this.layoutControlGroup2.Text = "layoutControlGroup2";
            this.layoutControlGroup2.TextVisible = false;
            // 
            // tabbedControlGroup1
            // 
            this.tabbedControlGroup1.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroupDetails;
            this.tabbedControlGroup1.SelectedTabPageIndex = 0;
            this.tabbedControlGroup1.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tabbedControlGroup1.Size = new System.Drawing.Size(435, 358);
            this.tabbedControlGroup1.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupDetails,
            this.layoutControlGroupDebug});
            this.tabbedControlGroup1.Text = "tabbedControlGroup1";
            // 
            // layoutControlGroupDetails
            // 
            this.layoutControlGroupDetails.CustomizationFormText = "Details";
            this.layoutControlGroupDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem6,
            this.LayoutControlItemDescription,
            this.LayoutControlItemIsPersonal,
            this.LayoutControlItemIsCustomizable,
            this.LayoutControlItemDisplayName,
            this.LayoutControlItemName,
            this.layoutControlItemAutoBackup,
            this.layoutControlItemMinify});
            this.layoutControlGroupDetails.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDetails.Name = "layoutControlGroupDetails";
            this.layoutControlGroupDetails.Size = new System.Drawing.Size(411, 309);
            this.layoutControlGroupDetails.Text = "Details";
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.DateEditPublished;
            this.layoutControlItem6.CustomizationFormText = "Published";
            this.layoutControlItem6.Location = new System.Drawing.Point(0, 285);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(411, 24);
            this.layoutControlItem6.Text = "Last Published";
            this.layoutControlItem6.TextSize = new System.Drawing.Size(111, 13);
            // 
            // LayoutControlItemDescription
            // 
            this.LayoutControlItemDescription.Control = this.MemoEditDescription;
            this.LayoutControlItemDescription.CustomizationFormText = "Description";
            this.LayoutControlItemDescription.Location = new System.Drawing.Point(0, 141);
            this.LayoutControlItemDescription.Name = "LayoutControlItemDescription";
            this.LayoutControlItemDescription.Size = new System.Drawing.Size(411, 144);
            this.LayoutControlItemDescription.Text = "Description";
            this.LayoutControlItemDescription.TextLocation = DevExpress.Utils.Locations.Top;
            this.LayoutControlItemDescription.TextSize = new System.Drawing.Size(111, 13);
            // 
            // LayoutControlItemIsPersonal
            // 
            this.LayoutControlItemIsPersonal.Control = this.CheckEditIsPersonal;
            this.LayoutControlItemIsPersonal.CustomizationFormText = "Is Personal";
            this.LayoutControlItemIsPersonal.Location = new System.Drawing.Point(0, 71);
            this.LayoutControlItemIsPersonal.Name = "LayoutControlItemIsPersonal";
            this.LayoutControlItemIsPersonal.Size = new System.Drawing.Size(411, 23);
            this.LayoutControlItemIsPersonal.Text = "Is Personal";
            this.LayoutControlItemIsPersonal.TextSize = new System.Drawing.Size(111, 13);
            this.LayoutControlItemIsPersonal.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // LayoutControlItemIsCustomizable
            // 
            this.LayoutControlItemIsCustomizable.Control = this.CheckEditIsCustomizable;
            this.LayoutControlItemIsCustomizable.CustomizationFormText = "Customizable";
            this.LayoutControlItemIsCustomizable.Location = new System.Drawing.Point(0, 48);
            this.LayoutControlItemIsCustomizable.Name = "LayoutControlItemIsCustomizable";
            this.LayoutControlItemIsCustomizable.Size = new System.Drawing.Size(411, 23);
            this.LayoutControlItemIsCustomizable.Text = "Customizable";
            this.LayoutControlItemIsCustomizable.TextSize = new System.Drawing.Size(111, 13);
            // 
            // LayoutControlItemDisplayName
            // 
            this.LayoutControlItemDisplayName.Control = this.TextEditDisplayName;
            this.LayoutControlItemDisplayName.CustomizationFormText = "Display Name";
            this.LayoutControlItemDisplayName.Location = new System.Drawing.Point(0, 24);
            this.LayoutControlItemDisplayName.Name = "LayoutControlItemDisplayName";
            this.LayoutControlItemDisplayName.Size = new System.Drawing.Size(411, 24);
            this.LayoutControlItemDisplayName.Text = "Display Name";
            this.LayoutControlItemDisplayName.TextSize = new System.Drawing.Size(111, 13);
            // 
            // LayoutControlItemName
            // 
            this.LayoutControlItemName.Control = this.TextEditName;
            this.LayoutControlItemName.CustomizationFormText = "Name";
            this.LayoutControlItemName.Location = new System.Drawing.Point(0, 0);
            this.LayoutControlItemName.Name = "LayoutControlItemName";
            this.LayoutControlItemName.Size = new System.Drawing.Size(411, 24);
            this.LayoutControlItemName.Text = "Name";
            this.LayoutControlItemName.TextSize = new System.Drawing.Size(111, 13);
            // 
            // layoutControlItemAutoBackup
            // 
            this.layoutControlItemAutoBackup.Control = this.CheckEditAutoBackup;
            this.layoutControlItemAutoBackup.CustomizationFormText = "Auto Backup on Publish";
            this.layoutControlItemAutoBackup.Location = new System.Drawing.Point(0, 94);
            this.layoutControlItemAutoBackup.Name = "layoutControlItemAutoBackup";
            this.layoutControlItemAutoBackup.Size = new System.Drawing.Size(411, 23);
            this.layoutControlItemAutoBackup.Text = "Auto Backup on Publish";
            this.layoutControlItemAutoBackup.TextSize = new System.Drawing.Size(111, 13);
            // 
            // layoutControlItemMinify
            // 
            this.layoutControlItemMinify.Control = this.EnumLookupEditMinify;
            this.layoutControlItemMinify.CustomizationFormText = "Minify on Publish";
            this.layoutControlItemMinify.Location = new System.Drawing.Point(0, 117);
            this.layoutControlItemMinify.Name = "layoutControlItemMinify";
            this.layoutControlItemMinify.Size = new System.Drawing.Size(411, 24);
            this.layoutControlItemMinify.Text = "Minify on Publish";
            this.layoutControlItemMinify.TextSize = new System.Drawing.Size(111, 13);
            this.layoutControlItemMinify.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlGroupDebug
            // 
            this.layoutControlGroupDebug.CustomizationFormText = "Debug";
            this.layoutControlGroupDebug.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItemCustomURL,
            this.layoutControlItemEntityType,
            this.layoutControlItemEntity});
            this.layoutControlGroupDebug.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDebug.Name = "layoutControlGroupDebug";
            this.layoutControlGroupDebug.Size = new System.Drawing.Size(411, 309);
            this.layoutControlGroupDebug.Text = "Debug";
            this.layoutControlGroupDebug.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.EnumRadioGroupDebugType;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(0, 119);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(54, 119);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(411, 119);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.Text = "layoutControlItem1";
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextToControlDistance = 0;
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItemCustomURL
            // 
            this.layoutControlItemCustomURL.Control = this.TextEditCustomDebugURL;
            this.layoutControlItemCustomURL.CustomizationFormText = "Custom URL";
            this.layoutControlItemCustomURL.Location = new System.Drawing.Point(0, 167);
            this.layoutControlItemCustomURL.Name = "layoutControlItemCustomURL";
            this.layoutControlItemCustomURL.Size = new System.Drawing.Size(411, 142);
            this.layoutControlItemCustomURL.Text = "Custom URL";
            this.layoutControlItemCustomURL.TextSize = new System.Drawing.Size(111, 13);
            // 
            // layoutControlItemEntityType
            // 
            this.layoutControlItemEntityType.Control = this.lookUpEditEntityType;
            this.layoutControlItemEntityType.CustomizationFormText = "Entity";
            this.layoutControlItemEntityType.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItemEntityType.Name = "layoutControlItemEntityType";
            this.layoutControlItemEntityType.Size = new System.Drawing.Size(411, 24);
            this.layoutControlItemEntityType.Text = "Entity Type";
            this.layoutControlItemEntityType.TextSize = new System.Drawing.Size(111, 13);
            // 
            // layoutControlItemEntity
            // 
            this.layoutControlItemEntity.Control = this.buttonEditEntity;
            this.layoutControlItemEntity.CustomizationFormText = "Entity";
            this.layoutControlItemEntity.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItemEntity.Name = "layoutControlItemEntity";
            this.layoutControlItemEntity.Size = new System.Drawing.Size(411, 24);
            this.layoutControlItemEntity.Text = "Entity";
            this.layoutControlItemEntity.TextSize = new System.Drawing.Size(111, 13);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonOK, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.simpleButtonCancel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 378);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(455, 30);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.AllowDrop = true;
            this.simpleButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.simpleButtonOK.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleButtonOK.Appearance.Options.UseFont = true;
            this.simpleButtonOK.Location = new System.Drawing.Point(230, 3);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 24);
            this.simpleButtonOK.TabIndex = 0;
            this.simpleButtonOK.Text = "OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(149, 3);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 24);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Text = "Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // frmEditCRMFile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(455, 408);
            this.Controls.Add(this.layoutControl2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmEditCRMFile";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Edit File Properties";
            this.Load += new System.EventHandler(this.frmEditCRMFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditAutoBackup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsPersonal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CheckEditIsCustomizable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEditPublished.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DateEditPublished.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MemoEditDescription.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditDisplayName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditEntity.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditEntityType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TextEditCustomDebugURL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsPersonal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemIsCustomizable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemDisplayName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutControlItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAutoBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMinify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDebug)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustomURL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEntityType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemEntity)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        /// <summary>
        /// Disabled and read-only unless the file is a personal view. Its ReadOnly flag decides
        /// whether the name is saved.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit TextEditName;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemName;
        private DevExpress.XtraEditors.TextEdit TextEditDisplayName;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemDisplayName;
        private DevExpress.XtraEditors.MemoEdit MemoEditDescription;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemDescription;
        /// <summary>
        /// A read-only date editor with a month/day/year, hour:minute mask. Load makes it visible.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit DateEditPublished;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraEditors.CheckEdit CheckEditIsCustomizable;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemIsCustomizable;
        private DevExpress.XtraEditors.CheckEdit CheckEditIsPersonal;
        private DevExpress.XtraLayout.LayoutControlItem LayoutControlItemIsPersonal;
        /// <summary>
        /// Its edit value is always cast to eDebugType, and every change to it reruns ValidateForm.
        /// </summary>
        private CustomControls.MyEnumRadioGroup EnumRadioGroupDebugType;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup1;
        /// <summary>
        /// The debug tab, shown only for files that implement IDebuggable.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDebug;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDetails;
        private DevExpress.XtraEditors.TextEdit TextEditCustomDebugURL;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCustomURL;
        /// <summary>
        /// Its data source is the entity metadata list set in Load. It displays DisplayName and
        /// holds the selected metadata object as its value.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit lookUpEditEntityType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEntityType;
        /// <summary>
        /// Holds an Xrm EntityReference whose Name is filled from the entity's primary name
        /// attribute.
        /// </summary>
        private DevExpress.XtraEditors.ButtonEdit buttonEditEntity;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEntity;
        private DevExpress.XtraEditors.CheckEdit CheckEditAutoBackup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAutoBackup;
        /// <summary>
        /// Offers Never, Always and ReleaseOnly, and is visible only for minifiable files.
        /// </summary>
        private EnumLookupEdit EnumLookupEditMinify;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMinify;
        /// <summary>
        /// Holds the Cancel and OK buttons side by side, docked below the layout control.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    }
}
