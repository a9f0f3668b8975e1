/*
 * Edits or creates one plugin step registration held in mStep. Load fills the message, entity and
 * user lookups from package-wide data, then copies the step's values into the controls. While the
 * user edits, the message and entity lookups narrow each other. Each selection rebuilds an
 * allowable list, and the matching FilterItem handler reads that list when the bound list is
 * re-filtered. Other handlers enable or disable the images, secure-configuration and async-delete
 * controls. The Register click writes the control values back onto mStep and publishes it. It then
 * creates, updates or deletes the secure configuration record and, for a new step, publishes an
 * image.
 */
using DevExpress.XtraEditors.Controls;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Discovery;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    public partial class frmEditStep : DevExpress.XtraEditors.XtraForm
    {
        #region Fields
        
        /// <summary>
        /// Organization service used to read the secure configuration and to publish the class,
        /// step and image. It also updates, creates or deletes the secure configuration record.
        /// </summary>
        private Microsoft.Xrm.Sdk.IOrganizationService mService;
        /// <summary>
        /// The step being edited. Load reads every control value from it, and the Register click
        /// writes them back before publishing; an Id of Guid.Empty marks a new step.
        /// </summary>
        private CustomizationStep mStep;
        private bool mIsLoading = true;
        /// <summary>
        /// Set in Load from the step's Id. Only a new step gets an image created when it is
        /// registered.
        /// </summary>
        private bool mIsNew = true;
        /// <summary>
        /// Bound list behind the message lookup. It holds every package message, and
        /// SDKMessages_FilterItem rejects those not allowed for the chosen entity.
        /// </summary>
        private BindingListView<CRM_Solution_Manager_Common.ProxyClasses.SdkMessage> mSDKMessages;
        /// <summary>
        /// Primary and secondary lists are filled from the same sorted metadata, but each is
        /// filtered by its own allowable list.
        /// </summary>
        private BindingListView<GaldeRel.Crm.Common2011.Metadata.EntityMetadata> mPrimaryEntityMetadatas;
        private BindingListView<GaldeRel.Crm.Common2011.Metadata.EntityMetadata> mSecondaryEntityMetadatas;
        /// <summary>
        /// A null allowable list means no restriction. LookUpEditEntity_EditValueChanged fills the
        /// message list, and LookUpEditMessage_EditValueChanged fills both entity lists.
        /// </summary>
        private System.Collections.Generic.List<CRM_Solution_Manager_Common.ProxyClasses.SdkMessage> mAllowableSDKMessages = null;
        private System.Collections.Generic.List<GaldeRel.Crm.Common2011.Metadata.EntityMetadata> mAllowablePrimaryEntityInfos = null;
        private System.Collections.Generic.List<GaldeRel.Crm.Common2011.Metadata.EntityMetadata> mAllowableSecondaryEntityInfos = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds the designer controls only. Load dereferences mStep, so the form has to be opened
        /// through the two-argument constructor.
        /// </summary>
        public frmEditStep()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the designer constructor, then keeps the service and step for Load and the
        /// Register click.
        /// </summary>
        public frmEditStep(Microsoft.Xrm.Sdk.IOrganizationService Service, CustomizationStep Step) : this()
        {
            mService = Service;
            mStep = Step;
        }

        #endregion

        #region Form Event Handlers

        /// <summary>
        /// Assigning EditValue below raises the controls' change handlers, so the message and
        /// entity lookups filter each other while the step loads. Because this is async void, the
        /// form is already on screen while the metadata is awaited.
        /// </summary>
        private async void frmEditStep_Load(object sender, EventArgs e)
        {
            mIsNew = mStep.Id == Guid.Empty;
            mSDKMessages = new BindingListView<CRM_Solution_Manager_Common.ProxyClasses.SdkMessage>();
            foreach (var messageTemp in CRM_Solution_ManagerPackage.SDKMessages)
            {
                mSDKMessages.Add(messageTemp);
            }
            mSDKMessages.FilterItem += SDKMessages_FilterItem;
            mPrimaryEntityMetadatas = new BindingListView<EntityMetadata>();
            // Until this await completes, the message lookup is filled but the three lookups have
            // no data source assigned.
            var entityMetadatas = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);
            // Sorted once by ControlDisplayName, so both entity lists share the same order.
            var entityMetadatasOrdered = entityMetadatas.OrderBy(EntityTemp => EntityTemp.ControlDisplayName).ToList();
            foreach (var entityInfoTemp in entityMetadatasOrdered)
            {
                mPrimaryEntityMetadatas.Add(entityInfoTemp);
            }
            mPrimaryEntityMetadatas.FilterItem += PrimaryEntityMetadatas_FilterItem;
            mSecondaryEntityMetadatas = new BindingListView<EntityMetadata>();
            foreach (var entityInfoTemp in entityMetadatasOrdered)
            {
                mSecondaryEntityMetadatas.Add(entityInfoTemp);
            }
            mSecondaryEntityMetadatas.FilterItem += SecondaryEntityMetadatas_FilterItem;
            LookUpEditMessage.Properties.DataSource = mSDKMessages;
            LookUpEditEntity.Properties.DataSource = mPrimaryEntityMetadatas;
            LookUpEditSecondaryEntity.Properties.DataSource = mSecondaryEntityMetadatas;
            var clonedUsers = CRM_Solution_ManagerPackage.Users.Clone();
            // The placeholder row is built with only a fullname and no Id, so the Register click
            // can tell it apart from real users.
            var userEntity = new Entity();
            userEntity.Attributes.Add("fullname", "Executing User");
            var pluginTypeTemp = new CRMUser(userEntity);
            clonedUsers.Insert(0, pluginTypeTemp);
            LookUpEditExecutingUser.Properties.DataSource = clonedUsers;
            LookUpEditExecutingUser.EditValue = pluginTypeTemp;
            if (mStep.Class.Assembly.SdkVersion.Major == 4)
            {
                RadioGroupExecutingPipeline.Properties.SetEnumValues(new System.Collections.Generic.List<ePipelineExecutionStage>() { ePipelineExecutionStage.PreValidation, ePipelineExecutionStage.PostOperation40 });
                RadioGroupExecutingPipeline.EditValue = ePipelineExecutionStage.PostOperation40;
            }
            else
            {
                RadioGroupExecutingPipeline.Properties.SetEnumValues(new System.Collections.Generic.List<ePipelineExecutionStage>() { ePipelineExecutionStage.PreValidation, ePipelineExecutionStage.PreOperation2011, ePipelineExecutionStage.PostOperation2011 });
                RadioGroupExecutingPipeline.EditValue = ePipelineExecutionStage.PostOperation2011;
            }
            RadioGroupExecutionMode.Properties.SetEnumValues(new System.Collections.Generic.List<ePipelineExecutionMode>() { ePipelineExecutionMode.Synchronous, ePipelineExecutionMode.Asynchronous });
            RadioGroupExecutionMode.EditValue = ePipelineExecutionMode.Synchronous;
            TextEditStepName.Text = mStep.Name;
            // Assigning the message raises LookUpEditMessage_EditValueChanged, which narrows the
            // entity lists and may clear and disable the secondary entity.
            LookUpEditMessage.EditValue = mStep.Message;
            // Only a step with a message filter gets the Update caption. Entities are matched by
            // logical name against the loaded metadata, and FirstOrDefault leaves the lookup null
            // when nothing matches.
            if (mStep.MessageFilter != null)
            {
                SimpleButtonRegister.Text = "Update Step";
                LookUpEditEntity.EditValue = entityMetadatas.Where(EntityInfoTemp => EntityInfoTemp.LogicalName == mStep.MessageFilter.PrimaryObjectTypeCode).FirstOrDefault();
                if (!string.IsNullOrEmpty(mStep.MessageFilter.SecondaryObjectTypeCode))
                {
                    LookUpEditSecondaryEntity.EditValue = entityMetadatas.Where(EntityInfoTemp => EntityInfoTemp.LogicalName == mStep.MessageFilter.SecondaryObjectTypeCode).FirstOrDefault();
                }
            }
            // Without an impersonating user the placeholder stays selected. With one, the user is
            // looked up by entity Id, giving null if no package user matches.
            if (mStep.ImpersonatingUser != null)
            {
                LookUpEditExecutingUser.EditValue = CRM_Solution_ManagerPackage.Users.Where(UserTemp => UserTemp.Entity.Id == mStep.ImpersonatingUser.Id).FirstOrDefault();
            }
            SpinEditExecutingOrder.EditValue = mStep.Rank;
            // Item 0 is Server and item 1 is Offline. Both checks the two items, and each single
            // type checks its own item.
            if (mStep.DeploymentType == eDeploymentType.Both)
            {
                CheckedComboBoxEditDeployment.Properties.Items[0].CheckState = CheckState.Checked;
                CheckedComboBoxEditDeployment.Properties.Items[1].CheckState = CheckState.Checked;
            }
            else if (mStep.DeploymentType == eDeploymentType.Server)
            {
                CheckedComboBoxEditDeployment.Properties.Items[0].CheckState = CheckState.Checked;
            }
            else if (mStep.DeploymentType == eDeploymentType.Offline)
            {
                CheckedComboBoxEditDeployment.Properties.Items[1].CheckState = CheckState.Checked;
            }
            RadioGroupExecutingPipeline.EditValue = mStep.ExecutionStage;
            RadioGroupExecutionMode.EditValue = mStep.ExecutionMode;
            CheckEditDeleteAsyncOperation.Checked = mStep.AsyncAutoDelete;
            MemoEditDescription.Text = mStep.Description;
            MemoEditUnsecureInformation.Text = mStep.UnsecureConfiguration;
            // Assigned before UpdateFilteringAttributesVisibility, which clears the value again
            // unless the selected message is named "Update".
            ButtonEditFilteringAttributes.EditValue = mStep.FilteringAttributes;
            UpdateFilteringAttributesVisibility();
            // The secure text is fetched through the stored reference. If no entity comes back,
            // the memo stays empty.
            if (mStep.SecureConfiguration != null)
            {
                var entityTemp = ObjectHelper.GetEntityFromEntityReference(mService, mStep.SecureConfiguration);
                if (entityTemp != null)
                {
                    MemoEditSecureInformation.Text = entityTemp.Attribute<string>("secureconfig");
                }
            }
            // Existing steps hide the images tab, matching the Register click, which creates an
            // image only when mIsNew.
            if (mStep.Id != Guid.Empty)
            {
                LayoutControlGroupImages.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            // Brings the async-delete checkbox in line with the loaded execution mode before
            // loading ends.
            OnExecutionModeChanged();
            mIsLoading = false;
        }

        #endregion

        /// <summary>
        /// Shared package logger, used by the Register click to record failures.
        /// </summary>
        private BitFactory.Logging.Logger Logger
        {
            get { return CRM_Solution_ManagerPackage.Logger; }
        }

        /// <summary>
        /// Detaches the message and primary entity filter handlers when the form closes.
        /// </summary>
        private void frmEditStep_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            mSDKMessages.FilterItem -= SDKMessages_FilterItem;
            mPrimaryEntityMetadatas.FilterItem -= PrimaryEntityMetadatas_FilterItem;
        }

        /// <summary>
        /// Sets ShouldFilter for any message missing from mAllowableSDKMessages. While that list is
        /// null the flag is left untouched, so no message is excluded.
        /// </summary>
        private void SDKMessages_FilterItem(object sender, BindingListView<CRM_Solution_Manager_Common.ProxyClasses.SdkMessage>.FilterItemEventArgs<CRM_Solution_Manager_Common.ProxyClasses.SdkMessage> e)
        {
            if (mAllowableSDKMessages != null)
            {
                if (!mAllowableSDKMessages.Contains(e.Item))
                {
                    e.ShouldFilter = true;
                }
            }
        }

        /// <summary>
        /// Same rule for the primary entity list, driven by mAllowablePrimaryEntityInfos, which is
        /// computed from the selected message's filters.
        /// </summary>
        private void PrimaryEntityMetadatas_FilterItem(object sender, BindingListView<GaldeRel.Crm.Common2011.Metadata.EntityMetadata>.FilterItemEventArgs<GaldeRel.Crm.Common2011.Metadata.EntityMetadata> e)
        {
            if (mAllowablePrimaryEntityInfos != null)
            {
                if (!mAllowablePrimaryEntityInfos.Contains(e.Item))
                {
                    e.ShouldFilter = true;
                }
            }
        }


        /// <summary>
        /// Same rule for the secondary entity list, driven by mAllowableSecondaryEntityInfos.
        /// </summary>
        private void SecondaryEntityMetadatas_FilterItem(object sender, BindingListView<GaldeRel.Crm.Common2011.Metadata.EntityMetadata>.FilterItemEventArgs<GaldeRel.Crm.Common2011.Metadata.EntityMetadata> e)
        {
            if (mAllowableSecondaryEntityInfos != null)
            {
                if (!mAllowableSecondaryEntityInfos.Contains(e.Item))
                {
                    e.ShouldFilter = true;
                }
            }
        }

        /// <summary>
        /// Null when nothing is selected or the value is not a message. Most handlers check this
        /// before reading the message Name or Id.
        /// </summary>
        private CRM_Solution_Manager_Common.ProxyClasses.SdkMessage SelectedMessage
        {
            get { return LookUpEditMessage.EditValue as CRM_Solution_Manager_Common.ProxyClasses.SdkMessage; }
        }

        /// <summary>
        /// Null when no primary entity is selected; the images group and the message filter lookup
        /// depend on it.
        /// </summary>
        private EntityMetadata SelectedEntity
        {
            get { return LookUpEditEntity.EditValue as EntityMetadata; }
        }

        /// <summary>
        /// Null when the secondary lookup is empty; a value makes the Register click also match the
        /// filter's secondary object type.
        /// </summary>
        private EntityMetadata SelectedSecondaryEntity
        {
            get { return LookUpEditSecondaryEntity.EditValue as EntityMetadata; }
        }

        /// <summary>
        /// Without an entity, both images are unchecked and the group is disabled. With one, a
        /// Create message (compared in lowercase) disables the pre-image and a non-post-operation
        /// stage disables the post-image. Example: message "Create" at PostOperation2011 unchecks
        /// and disables the pre-image and leaves the post-image enabled.
        /// </summary>
        private void EnableDisableImages()
        {
            if (SelectedEntity != null)
            {
                LayoutControlGroupImages.Enabled = true;
                var isValidMessage = SelectedMessage != null && SelectedMessage.Name.ToLower() != "create";
                var isValidPipelineStage = SelectedMessage != null && ((ePipelineExecutionStage)RadioGroupExecutingPipeline.EditValue == ePipelineExecutionStage.PostOperation40 || (ePipelineExecutionStage)RadioGroupExecutingPipeline.EditValue == ePipelineExecutionStage.PostOperation2011);
                if (!isValidMessage)
                {
                    CheckEditPreImage.Checked = false;
                    CheckEditPreImage.Enabled = false;
                }
                else
                {
                    CheckEditPreImage.Enabled = true;
                }
                if (!isValidPipelineStage)
                {
                    CheckEditPostImage.Checked = false;
                    CheckEditPostImage.Enabled = false;
                }
                else
                {
                    CheckEditPostImage.Enabled = true;
                }
            }
            else
            {
                CheckEditPreImage.Checked = false;
                CheckEditPostImage.Checked = false;
                LayoutControlGroupImages.Enabled = false;
            }
        }

        /// <summary>
        /// Registering needs a message and at least one checked deployment item; an entity is not
        /// required.
        /// </summary>
        private void EnableDisableRegisterButton()
        {
            var deploymentTypeSelected = false;
            foreach (CheckedListBoxItem item in CheckedComboBoxEditDeployment.Properties.Items)
            {
                if (item.CheckState == CheckState.Checked)
                {
                    deploymentTypeSelected = true;
                    break;
                }
            }
            SimpleButtonRegister.Enabled = SelectedMessage != null && deploymentTypeSelected;
        }

        /// <summary>
        /// Order matters here. The class is published first, then the fields are copied and the
        /// step is published. Secure configuration is handled next, an old record is deleted, and
        /// finally the image is created. The splash screen and cursor are restored in finally on
        /// every path.
        /// </summary>
        private void SimpleButtonRegister_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                EntityReference oldSecureConfigurationId = null;
                CRM_Solution_ManagerPackage.ShowSplashScreen("Processing", "");
                // A class with an empty Id has not been published yet. It is published first, and
                // a failure stops the click; finally still closes the splash screen.
                if (mStep.Class.Id == Guid.Empty)
                {
                    try
                    {
                        mStep.Class.Publish(mService);
                    }
                    catch (Exception exTemp)
                    {
                        CRM_Solution_ManagerPackage.ShowErrorMessage("There was an error registering the plugin.", "Error Registering Plugin", exTemp);
                        return;
                    }
                }
                mStep.Name = TextEditStepName.Text;
                mStep.UnsecureConfiguration = MemoEditUnsecureInformation.Text;
                // An existing secure configuration is detached when the memo is empty or disabled.
                // Its reference is kept so the record is deleted only after the step has been
                // published without it.
                if (mStep.SecureConfiguration != null)
                {
                    if (String.IsNullOrEmpty(MemoEditSecureInformation.Text) || ! MemoEditSecureInformation.Enabled)
                    {
                        oldSecureConfigurationId = mStep.SecureConfiguration;
                        mStep.SecureConfiguration = null;
                    }
                }
                mStep.ExecutionMode = (ePipelineExecutionMode)RadioGroupExecutionMode.EditValue;
                // The spin value is a decimal kept whole by IsFloatValue false and the N00 mask,
                // within 1 to 1000. ToString then int.Parse turns it into the rank.
                mStep.Rank = int.Parse(SpinEditExecutingOrder.EditValue.ToString());
                mStep.Message = LookUpEditMessage.EditValue as CRM_Solution_Manager_Common.ProxyClasses.SdkMessage;
                // With a secondary entity, the filter must match message, primary and secondary
                // type codes. With only a primary entity, the first filter for that message and
                // primary entity is taken. With no entity, the step gets no filter. FirstOrDefault
                // yields null when nothing matches.
                if (SelectedSecondaryEntity != null)
                {
                    var filterTemp = CRM_Solution_ManagerPackage.SDKMessageFilters.Where(MessageFilterTemp => MessageFilterTemp.PrimaryObjectTypeCode == SelectedEntity.LogicalName && MessageFilterTemp.SDKMessageID.Id == SelectedMessage.Id && MessageFilterTemp.SecondaryObjectTypeCode == SelectedSecondaryEntity.LogicalName).FirstOrDefault();
                    mStep.MessageFilter = filterTemp;
                }
                else if (SelectedEntity != null)
                {
                    var filterTemp = CRM_Solution_ManagerPackage.SDKMessageFilters.Where(MessageFilterTemp => MessageFilterTemp.PrimaryObjectTypeCode == SelectedEntity.LogicalName && MessageFilterTemp.SDKMessageID.Id == SelectedMessage.Id).FirstOrDefault();
                    mStep.MessageFilter = filterTemp;
                }
                else
                {
                    mStep.MessageFilter = null;
                }
                // The first user row is a placeholder with no entity Id. Picking it clears
                // ImpersonatingUser, so the step runs as the calling user, and only a real user is
                // ever written as the impersonating user.
                if (LookUpEditExecutingUser.EditValue != null)
                {
                    if (((CRMUser)LookUpEditExecutingUser.EditValue).Entity != null)
                    {
                        if (((CRMUser)LookUpEditExecutingUser.EditValue).Entity.Id != Guid.Empty)
                        {
                            mStep.ImpersonatingUser = ((CRMUser)LookUpEditExecutingUser.EditValue).Entity.ToEntityReference();
                        }
                        else
                        {
                            mStep.ImpersonatingUser = null;
                        }
                    }
                }
                mStep.ExecutionStage = (ePipelineExecutionStage)RadioGroupExecutingPipeline.EditValue;
                // Example: Server and Offline checked gives Both, only Offline gives Offline, and
                // only Server stays Server. The Register button is disabled when neither is
                // checked.
                eDeploymentType value = eDeploymentType.Server;
                if (CheckedComboBoxEditDeployment.Properties.Items[0].CheckState == CheckState.Checked && CheckedComboBoxEditDeployment.Properties.Items[1].CheckState == CheckState.Checked)
                {
                    value = eDeploymentType.Both;
                }
                else if (CheckedComboBoxEditDeployment.Properties.Items[1].CheckState == CheckState.Checked)
                {
                    value = eDeploymentType.Offline;
                }
                mStep.DeploymentType = value;
                mStep.AsyncAutoDelete = CheckEditDeleteAsyncOperation.Checked;
                mStep.Description = MemoEditDescription.Text;
                // A null or empty value, which shows as "All Attributes", is stored as an empty
                // string.
                if (string.IsNullOrEmpty(ButtonEditFilteringAttributes.EditValue as string))
                {
                    mStep.FilteringAttributes = string.Empty;
                }
                else
                {
                    mStep.FilteringAttributes = ButtonEditFilteringAttributes.EditValue as string;
                }
                // The step is published before the secure configuration is handled. A newly
                // created secure record is then linked, and the step is published a second time to
                // save that link.
                mStep.Publish(mService);
                // The memo is enabled only when Server alone is checked. An existing reference
                // with a non-empty Id is updated in place; otherwise a new
                // sdkmessageprocessingstepsecureconfig record is created and referenced.
                if (MemoEditSecureInformation.Enabled)
                {
                    if (!string.IsNullOrEmpty(MemoEditSecureInformation.Text))
                    {
                        Entity newSecureEntity = null;
                        if (mStep.SecureConfiguration != null && mStep.SecureConfiguration.Id != Guid.Empty)
                        {
                            newSecureEntity = new Entity(mStep.SecureConfiguration.LogicalName) { Id = mStep.SecureConfiguration.Id };
                            newSecureEntity.Attributes.Add("secureconfig", MemoEditSecureInformation.Text);
                            mService.Update(newSecureEntity);
                        }
                        else
                        {
                            newSecureEntity = new Entity("sdkmessageprocessingstepsecureconfig");
                            newSecureEntity.Attributes.Add("secureconfig", MemoEditSecureInformation.Text);
                            ObjectHelper.Create(mService, newSecureEntity);
                            mStep.SecureConfiguration = newSecureEntity.ToEntityReference();
                            mStep.Publish(mService);
                        }
                    }
                }
                // The detached record is removed only now, after the step has been published
                // without pointing at it.
                if (oldSecureConfigurationId != null)
                {
                    GaldeRel.Crm.Common2011.Helpers.Extensions.Delete(mService, oldSecureConfigurationId);
                }
                // Images are created for new steps only, since the images tab is hidden for
                // existing ones. Both is the default, and a single checked box picks PreImage or
                // PostImage.
                if (mIsNew)
                {
                    if (CheckEditPreImage.Checked || CheckEditPostImage.Checked)
                    {
                        if (SelectedEntity != null && SelectedMessage != null)
                        {
                            // The message property name is derived from the chosen message and
                            // entity and stored on the image.
                            var propertyName = PluginHelper.GetMessagePropertyName(SelectedMessage, SelectedEntity);
                            var type = eImageType.Both;
                            if (CheckEditPreImage.Checked && CheckEditPostImage.Checked)
                            {
                                type = eImageType.Both;
                            }
                            else if (CheckEditPreImage.Checked)
                            {
                                type = eImageType.PreImage;
                            }
                            else if (CheckEditPostImage.Checked)
                            {
                                type = eImageType.PostImage;
                            }
                            var imageTemp = new CustomizationImage() { Step = mStep, Name = TextEditImageName.Text, ImageType = type, MessagePropertyName = propertyName, EntityAlias = TextEditImageEntityAlias.Text };
                            imageTemp.Publish(mService);
                        }
                    }
                }
                // OK tells the caller the step was saved.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            catch (Exception exTemp)
            {
                // Any failure after the class publish is logged and shown. The form stays open,
                // and mStep may already hold the edited values.
                Logger.LogException(exTemp);
                CRM_Solution_ManagerPackage.ShowErrorMessage("There was an error processing the step.", "Error", exTemp);
            }
            finally
            {
                CRM_Solution_ManagerPackage.CloseSplashScreen();
                Cursor = Cursors.Default;
            }
        }

        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// The image name and alias can be edited only while at least one of the two image
        /// checkboxes is checked.
        /// </summary>
        private void CheckEditImage_CheckedChanged(object sender, EventArgs e)
        {
            TextEditImageName.Enabled = CheckEditPreImage.Checked || CheckEditPostImage.Checked;
            TextEditImageEntityAlias.Enabled = CheckEditPreImage.Checked || CheckEditPostImage.Checked;
        }

        private void RadioGroupExecutingPipeline_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDisableImages();
        }

        /// <summary>
        /// The secure memo stays enabled only for Server alone. Example: checking both items
        /// disables it, so a later Register drops any existing secure configuration.
        /// </summary>
        private void CheckedComboBoxEditDeployment_EditValueChanged(object sender, EventArgs e)
        {
            EnableDisableRegisterButton();
            MemoEditSecureInformation.Enabled = CheckedComboBoxEditDeployment.Properties.Items[0].CheckState == CheckState.Checked && CheckedComboBoxEditDeployment.Properties.Items[1].CheckState == CheckState.Unchecked;
        }

        /// <summary>
        /// Clearing the message removes the primary entity restriction and disables the secondary
        /// lookup. Choosing a message allows only entities named as primary, or as secondary,
        /// object type codes in that message's filters. The secondary lookup is enabled only for
        /// SetRelated and RemoveRelated.
        /// </summary>
        private async void LookUpEditMessage_EditValueChanged(object sender, EventArgs e)
        {
            UpdateFilteringAttributesVisibility();
            if(SelectedMessage == null)
            {
                mPrimaryEntityMetadatas.ClearFilter();
                mSecondaryEntityMetadatas.ClearFilter();
                mAllowablePrimaryEntityInfos = null;
                LookUpEditSecondaryEntity.EditValue = null;
                LookUpEditSecondaryEntity.Enabled = false;
            }
            else
            {
                // Awaited again so the allowable lists are built from the same metadata objects
                // that fill the bound lists.
                var allEntityInfos = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);
                var AllowablePrimaryEntityNameStrings = CRM_Solution_ManagerPackage.SDKMessageFilters.Where(MessageFilterTemp => SelectedMessage.Id == MessageFilterTemp.SDKMessageID.Id).Select(MessageFilterTemp => MessageFilterTemp.PrimaryObjectTypeCode).ToList();
                mAllowablePrimaryEntityInfos = allEntityInfos.Where(EntityMetaTemp => AllowablePrimaryEntityNameStrings.Contains(EntityMetaTemp.LogicalName)).ToList();
                var AllowableSecondaryEntityNameStrings = CRM_Solution_ManagerPackage.SDKMessageFilters.Where(MessageFilterTemp => SelectedMessage.Id == MessageFilterTemp.SDKMessageID.Id).Select(MessageFilterTemp => MessageFilterTemp.SecondaryObjectTypeCode).ToList();
                mAllowableSecondaryEntityInfos = allEntityInfos.Where(EntityMetaTemp => AllowableSecondaryEntityNameStrings.Contains(EntityMetaTemp.LogicalName)).ToList();
                if (SelectedMessage.Name == "SetRelated" || SelectedMessage.Name == "RemoveRelated")
                {
                    LookUpEditSecondaryEntity.Enabled = true;
                }
                else
                {
                    LookUpEditSecondaryEntity.EditValue = null;
                    LookUpEditSecondaryEntity.Enabled = false;
                }
            }
            // Re-filters both entity lists after their allowable lists change, then refreshes the
            // Register button and image state.
            mPrimaryEntityMetadatas.FilterItems();
            mSecondaryEntityMetadatas.FilterItems();
            EnableDisableRegisterButton();
            EnableDisableImages();
        }
        
        /// <summary>
        /// Shared by the three lookups with a Delete button. Clearing the value raises that
        /// lookup's EditValueChanged handler, if it has one, which resets the related filters.
        /// </summary>
        private void LookUpEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                var lookUpEditTemp = sender as DevExpress.XtraEditors.LookUpEdit;
                lookUpEditTemp.EditValue = null;
            }
        }

        private void RadioGroupExecutionMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnExecutionModeChanged();
        }

        /// <summary>
        /// Deleting the async operation is allowed only in Asynchronous mode. Switching to
        /// Synchronous also unchecks the box, so the Register click writes false.
        /// </summary>
        private void OnExecutionModeChanged()
        {
            if((ePipelineExecutionMode)RadioGroupExecutionMode.EditValue == ePipelineExecutionMode.Asynchronous)
            {
                CheckEditDeleteAsyncOperation.Enabled = true;
            }
            else
            {
                CheckEditDeleteAsyncOperation.Checked = false;
                CheckEditDeleteAsyncOperation.Enabled = false;
            }
        }

        /// <summary>
        /// Filtering attributes are shown only for a message named exactly "Update". Hiding them
        /// also clears the value, so the Register click stores an empty string.
        /// </summary>
        private void UpdateFilteringAttributesVisibility()
        {
            if(SelectedMessage == null || SelectedMessage.Name != "Update")
            {
                ButtonEditFilteringAttributes.EditValue = null;
                LayoutControlItemFilteringAttributes.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
            else
            {
                LayoutControlItemFilteringAttributes.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
        }

        /// <summary>
        /// Choosing an entity allows only messages that have a filter whose primary object type
        /// code equals the entity's logical name. Clearing it lifts the restriction. Filtering
        /// attributes are always cleared because they belong to the previous entity.
        /// </summary>
        private void LookUpEditEntity_EditValueChanged(object sender, EventArgs e)
        {
            if (SelectedEntity == null)
            {
                mSDKMessages.ClearFilter();
                mAllowableSDKMessages = null;
            }
            else
            {
                var AllowableSDKMessageIds = CRM_Solution_ManagerPackage.SDKMessageFilters.Where(MessageFilterTemp => SelectedEntity.LogicalName == MessageFilterTemp.PrimaryObjectTypeCode).Select(MessageFilterTemp => MessageFilterTemp.SDKMessageID.Id).ToList();
                mAllowableSDKMessages = CRM_Solution_ManagerPackage.SDKMessages.Where(MessageTemp => AllowableSDKMessageIds.Contains(MessageTemp.Id)).ToList();
            }
            mSDKMessages.FilterItems();
            EnableDisableImages();
            ButtonEditFilteringAttributes.EditValue = null;
            UpdateFilteringAttributesVisibility();
        }

        /// <summary>
        /// Needs an entity, whose logical name and the current attribute text are passed to
        /// frmFilteringAttributes. On OK, an empty result clears the value so "All Attributes"
        /// shows; Cancel leaves it unchanged.
        /// </summary>
        private void ButtonEditFilteringAttributes_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if(LookUpEditEntity.EditValue == null)
            {
                CRM_Solution_ManagerPackage.ShowInformationMessage("Please select an entity first.", "Select Entity");
                return;
            }
            CRM_Solution_ManagerPackage.ShowSplashScreen("Loading attributes...", "");
            var frm = new frmFilteringAttributes(mService, ButtonEditFilteringAttributes.EditValue as string, ((EntityMetadata)LookUpEditEntity.EditValue).LogicalName);
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (string.IsNullOrEmpty(frm.FilteringAttributes))
                {
                    ButtonEditFilteringAttributes.EditValue = null;
                }
                else
                {
                    ButtonEditFilteringAttributes.EditValue = frm.FilteringAttributes;
                }
            }
        }
    }
}
