/*
 * Dialog that registers plugin steps, and optionally their images, for one plugin class against
 * the selected messages and entities. Load binds the two check-box tree lists, fills the user and
 * stage choices, and reuses an existing plugin type id if one matches. Checking a node in either
 * list refilters the other list through FilterNode, so each list only offers items that have a
 * message filter for everything checked on the other side. Register then walks every selected
 * message against every selected entity, creating a step and, if wanted, an image, and counts each
 * record created. The result is shown in a summary box.
 */
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using GaldeRel.CRM_Solution_Manager.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using DXWindows = DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Xrm.Sdk;
using System.Text;
using System.Windows.Forms;
using CRM_Solution_Manager_Common;
using CRM_Solution_Manager_Common.ProxyClasses;
using DevExpress.XtraEditors;

namespace GaldeRel.CRM_Solution_Manager.Forms
{
    public partial class frmRegisterSteps : DXWindows.XtraForm
    {
        /// <summary>
        /// Taken from the class passed in; its Id is used both to find and to create the plugin
        /// type record.
        /// </summary>
        private CustomizationAssembly mAssembly;
        private CustomizationClass mClass;
        private IOrganizationService mService;
        /// <summary>
        /// Counters reset at the start of each Register click and raised only after a record is
        /// created; the summary box reports them.
        /// </summary>
        private int PluginsRegistered;
        private int StepsRegistered;
        private int ImagesRegistered;
        /// <summary>
        /// True until Load has finished all its steps; until then FilterNode returns at once. Load
        /// awaits metadata, so the form can already be interacting before this turns false.
        /// </summary>
        private bool mIsLoading = true;

        public frmRegisterSteps()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the designer constructor first, so the controls exist before the fields are
        /// set. Load reads mClass and mAssembly, so this overload must be the one used.
        /// </summary>
        public frmRegisterSteps(IOrganizationService Service, CustomizationClass Class) : this()
        {
            mService = Service;
            mClass = Class;
            mAssembly = Class.Assembly;
        }

        private async void frmRegisterSteps_Load(object sender, EventArgs e)
        {
            TreeListMessages.DataSource = CRM_Solution_ManagerPackage.SDKMessages;

            // Entities come from the organization metadata call. Only those with a non-empty
            // ControlDisplayName are kept, since that is the field the entity column shows.
            var EntityMetadata = await CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService);
            var EntityInfoList = EntityMetadata.Where(EntityTemp => !String.IsNullOrEmpty(EntityTemp.ControlDisplayName)).ToList();
            TreeListEntities.DataSource = EntityInfoList;

            // A copy, so the placeholder row below never reaches the package's shared user list.
            var Users = CRM_Solution_ManagerPackage.Users.Clone();
            // Placeholder user built on an empty Entity, whose Id is Guid.Empty. RegisterStep only
            // sets an impersonating user when the Id is not empty, so leaving this row selected
            // means the step gets no ImpersonatingUser.
            var ExecutingUser = new Entity();
            ExecutingUser.Attributes.Add("fullname", "Executing User");
            var ExecutingUserCRMUser = new CRMUser(ExecutingUser);
            Users.Insert(0, ExecutingUserCRMUser);

            LookUpEditExecutingUser.Properties.DataSource = Users;
            LookUpEditExecutingUser.EditValue = ExecutingUserCRMUser;

            // SDK major version 4 offers two stages, with PostOperation40 as the default. Any
            // other version offers three, with PostOperation2011 as the default.
            // EnableDisableImages and RegisterImage test both post-operation values, so either set
            // works there.
            if (mClass.Assembly.SdkVersion.Major == 4)
            {
                RadioGroupExecutingPipeline.Properties.SetEnumValues<ePipelineExecutionStage>(new List<ePipelineExecutionStage>()
                {
                    ePipelineExecutionStage.PreValidation, 
                    ePipelineExecutionStage.PostOperation40
                });
                RadioGroupExecutingPipeline.EditValue = ePipelineExecutionStage.PostOperation40;
            }
            else
            {
                RadioGroupExecutingPipeline.Properties.SetEnumValues<ePipelineExecutionStage>(new List<ePipelineExecutionStage>()
                {
                    ePipelineExecutionStage.PreValidation, 
                    ePipelineExecutionStage.PreOperation2011, 
                    ePipelineExecutionStage.PostOperation2011
                });
                RadioGroupExecutingPipeline.EditValue = ePipelineExecutionStage.PostOperation2011;
            }

            RadioGroupExecutionMode.Properties.SetEnumValues<ePipelineExecutionMode>(new List<ePipelineExecutionMode>()
            {
                ePipelineExecutionMode.Synchronous, 
                ePipelineExecutionMode.Asynchronous
            });
            RadioGroupExecutionMode.EditValue = ePipelineExecutionMode.Synchronous;

            // When the class has no id yet, it looks for a plugintype with the same assembly id
            // and type name. If one is found, its id is adopted, so the Register path skips both
            // Publish and the plugintype creation in RegisterStep.
            if (mClass.Id == Guid.Empty)
            {
                var AssemblyIdCondition = new Microsoft.Xrm.Sdk.Query.ConditionExpression("pluginassemblyid", Microsoft.Xrm.Sdk.Query.ConditionOperator.Equal, mAssembly.Id);
                var TypeNameCondition = new Microsoft.Xrm.Sdk.Query.ConditionExpression("typename", Microsoft.Xrm.Sdk.Query.ConditionOperator.Equal, mClass.TypeName);
                var PluginType = ObjectHelper.FindEntity(mService, "plugintype", new Microsoft.Xrm.Sdk.Query.ColumnSet(), true, AssemblyIdCondition, TypeNameCondition);
                if (PluginType != null)
                {
                    mClass.Id = PluginType.Id;
                }
            }

            mIsLoading = false;
        }

        /// <summary>
        /// Puts checked nodes ahead of unchecked ones. When both nodes have the same check state,
        /// e.Result is left as the event supplied it, so the column's ascending name order decides.
        /// </summary>
        private void TreeListMessages_CompareNodeValues(object sender, DevExpress.XtraTreeList.CompareNodeValuesEventArgs e)
        {
            if (e.Node1.Checked && !e.Node2.Checked)
            {
                e.Result = -1;
            }
            else if (e.Node2.Checked && !e.Node1.Checked)
            {
                e.Result = 1;
            }
        }

        /// <summary>
        /// Shared by both tree lists; the sender decides which list to refilter.
        /// </summary>
        private void TreeLists_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            var TreeList = sender as DevExpress.XtraTreeList.TreeList;

            // This code refreshes the sorting of the tree list.
            var SortOrder = TreeList.Columns[0].SortOrder;
            // The comparison depends on check state, so the sort is cleared and reapplied to move
            // the changed node. The node is then refocused because its position may have changed.
            TreeList.BeginSort();
            TreeList.ClearSorting();
            TreeList.Columns[0].SortOrder = SortOrder;
            TreeList.EndSort();
            TreeList.SetFocusedNode(e.Node);

            if (TreeList == TreeListMessages)
            {
                // A message change only affects entity visibility and the Register button. The
                // button does not depend on entities, so the entity branch does not touch it.
                TreeListEntities.FilterNodes();
                this.EnableDisableRegisterButton();
            }
            else if (TreeList == TreeListEntities)
            {
                EnableDisableImages();
                TreeListMessages.FilterNodes();
            }
        }

        private void TreeListMessages_FilterNode(object sender, DevExpress.XtraTreeList.FilterNodeEventArgs e)
        {
            // Checking( MouseClick() ) --> AfterCheckNode() --> FilterNodes() --> FilterNode()
            if (mIsLoading)
            {
                return;
            }

            var TreeList = sender as DevExpress.XtraTreeList.TreeList;
            // Filtering uses checkbox values. You should first select the checkbox, then it wont disappear when filtering.
            if (TreeList == TreeListMessages)
            {
                // A message stays visible only if a filter exists for every checked entity.
                // Example: with Account and Contact checked, two matching filters give 2 == 2 and
                // the message stays; only one filter gives 1 != 2 and it is hidden. SetRelated and
                // RemoveRelated are hidden whenever any entity is checked.
                var SDKMessageTemp      = TreeList.GetDataRecordByNode(e.Node) as SdkMessage;
                var SelectedEntityTypeNames = SelectedEntities.Select(EntityInfoTemp=> EntityInfoTemp.LogicalName).ToList<string>();
                if (SelectedEntityTypeNames.Count > 0)
                {
                    var TypeNamesSet = (from MessageFilterTemp in CRM_Solution_ManagerPackage.SDKMessageFilters
                                        where SelectedEntityTypeNames.Contains(MessageFilterTemp.PrimaryObjectTypeCode)
                                           && MessageFilterTemp.SDKMessageID.Id == SDKMessageTemp.Id
                                        select MessageFilterTemp).ToList();
                    var HideMessageNode
                    // Setting related entitynames are not always valid (invalid => 0 entitynames). 
                    = TypeNamesSet.Count != SelectedEntityTypeNames.Count 
                    || SDKMessageTemp.Name == "SetRelated"
                    || SDKMessageTemp.Name == "RemoveRelated";
                    if (HideMessageNode)
                    {
                        e.Node.Visible = false;
                        e.Handled = true;
                    }
                }
            }
            else if (TreeList == TreeListEntities)
            {
                // This is the mirror of the message rule. An entity is hidden unless it has one
                // matching filter for each checked, visible message. With no message checked,
                // nothing is hidden here.
                var EntityTemp      = TreeList.GetDataRecordByNode(e.Node) as EntityMetadata;
                var SelectedSDKMessages = SelectedMessages.Select(SDKMessageTemp => SDKMessageTemp.Id).ToList<Guid>();
                if (SelectedMessages.Count > 0)
                {
                    var SDKMessagesSet = (from MessageFilterTemp in CRM_Solution_ManagerPackage.SDKMessageFilters
                                          where SelectedSDKMessages.Contains(MessageFilterTemp.SDKMessageID.Id) 
                                             && MessageFilterTemp.PrimaryObjectTypeCode == EntityTemp.LogicalName
                                          select MessageFilterTemp).ToList();
                    var HideEntityNode = SDKMessagesSet.Count != SelectedSDKMessages.Count();
                    if (HideEntityNode)
                    {
                        e.Node.Visible = false;
                        e.Handled = true;
                    }
                }
            }

            // A checked node that no rule above hid is forced visible and marked handled.
            // Unchecked nodes with Handled still false fall back to the list's default filtering,
            // which includes the auto-filter row.
            if (e.Node.Checked && !e.Handled)
            {
                e.Node.Visible = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Rebuilt on every read by walking the top-level nodes and keeping those both visible and
        /// checked. The Register loop reads it more than once, so each read walks the tree again.
        /// </summary>
        private List<SdkMessage> SelectedMessages
        {
            get
            {
                var SDKMessageList = new List<SdkMessage>();
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode NodeTemp in TreeListMessages.Nodes)
                {
                    if (NodeTemp.Visible && NodeTemp.Checked)
                    {
                        SDKMessageList.Add((SdkMessage)TreeListMessages.GetDataRecordByNode(NodeTemp));
                    }
                }
                return SDKMessageList;
            }
        }

        private List<EntityMetadata> SelectedEntities
        {
            get
            {
                var EntityInfoList = new List<EntityMetadata>();
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode NodeTemp in TreeListEntities.Nodes)
                {
                    if (NodeTemp.Visible && NodeTemp.Checked)
                    {
                        EntityInfoList.Add((EntityMetadata)TreeListEntities.GetDataRecordByNode(NodeTemp));
                    }
                }
                return EntityInfoList;
            }
        }

        /// <summary>
        /// With any entity selected, the images group is enabled and Pre-Image is checked.
        /// Post-Image follows the stage: it is unchecked and locked for PreValidation and
        /// PreOperation2011, and checked and editable for either post-operation stage. With no
        /// entity selected, both boxes are cleared and the group is disabled.
        /// </summary>
        private void EnableDisableImages()
        {
            if (SelectedEntities.Count > 0)
            {
                LayoutControlGroupImages.Enabled = true;
                CheckEditPreImage.Checked = true;
                var ExecutionStage = (ePipelineExecutionStage)RadioGroupExecutingPipeline.EditValue;
                switch (ExecutionStage)
                {
                    case ePipelineExecutionStage.PreValidation:
                    case ePipelineExecutionStage.PreOperation2011:
                        CheckEditPostImage.Checked = false;
                        CheckEditPostImage.Enabled = false;
                        break;
                    case ePipelineExecutionStage.PostOperation2011:
                    case ePipelineExecutionStage.PostOperation40:
                        CheckEditPostImage.Checked = true;
                        CheckEditPostImage.Enabled = true;
                        break;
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
        /// The designer starts the button disabled. It is enabled only when at least one visible
        /// message is checked and at least one deployment item (Server or Offline) is checked.
        /// </summary>
        private void EnableDisableRegisterButton()
        {
            var DeploymentTypeSelected = false;
            foreach (CheckedListBoxItem ItemTemp in CheckedComboBoxEditDeployment.Properties.Items)
            {
                if (ItemTemp.CheckState == CheckState.Checked)
                {
                    DeploymentTypeSelected = true;
                    break;
                }
            }
            SimpleButtonRegister.Enabled = SelectedMessages.Count > 0 && DeploymentTypeSelected;
        }

        private void SimpleButtonRegister_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
				// The wait form is shown only if it is not already visible; the finally block
				// closes it on the same test.
				if (!SplashScreenManager.IsSplashFormVisible)
                {
                    SplashScreenManager.ShowWaitForm();
                    SplashScreenManager.SetWaitFormCaption("Processing...");
                    SplashScreenManager.SetWaitFormDescription("");
                }

                PluginsRegistered = 0;
                StepsRegistered = 0;
                ImagesRegistered = 0;

                // Steps are registered for every selected message paired with every selected
                // entity. Example: 2 messages and 3 entities give up to 6 steps. A message with no
                // entity selected produces nothing.
                foreach (var MessageTemp in SelectedMessages)
                {
                    if (SelectedEntities.Count > 0)
                    {
                        // When no plugin type id is known yet, the class is published first;
                        // RegisterStep checks the id again after this.
                        if (mClass.Id == Guid.Empty)
                        {
                            SplashScreenManager.SetWaitFormCaption("Registering Plugin...");
                            SplashScreenManager.SetWaitFormDescription(mClass.FriendlyName);
                            mClass.Publish(mService);
                        }

                        foreach (var EntityInfoItem in SelectedEntities)
                        {
                            SplashScreenManager.SetWaitFormCaption("Registering Step...");
                            SplashScreenManager.SetWaitFormDescription(MessageTemp.Name);
                            var Step = RegisterStep(mClass, MessageTemp, EntityInfoItem);
                            // RegisterStep returns null on failure, and then no image is tried for
                            // that pair.
                            if (Step != null)
                            {
                                if (CheckEditPreImage.Checked || CheckEditPostImage.Checked)
                                {
                                    SplashScreenManager.SetWaitFormCaption("Registering Image...");
                                    RegisterImage(MessageTemp, Step, EntityInfoItem);
                                }
                            }
                        }
                    }
                }

            }
            catch { }
            finally
            {

				// This runs whether or not the loop threw, so the summary shows whatever counts
				// had been reached. The dialog always closes with OK.
				if (SplashScreenManager.IsSplashFormVisible)
                {
                    SplashScreenManager.CloseWaitForm();
                }

                var Message = new StringBuilder();
                Message.AppendLine(PluginsRegistered + " Plugin/s registered");
                Message.AppendLine(StepsRegistered + " Step/s registered");
                Message.AppendLine(ImagesRegistered + " Image/s registered");
                XtraMessageBox.Show(Message.ToString(), "Registration Complete", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                this.Cursor = Cursors.Default;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Builds one step from the form's current settings and publishes it. Failures are caught
        /// here: Step.Class is cleared and null is returned, and StepsRegistered is not raised.
        /// </summary>
        private CustomizationStep RegisterStep(CustomizationClass Class, SdkMessage Message, EntityMetadata MessageFilterEntityMeta)
        {
            var Step = new CustomizationStep();
            try
            {
                // The name is the message name, the entity display name and the stage's display
                // name, joined by " - ".
                Step.Name = Message.Name + " - " + MessageFilterEntityMeta.DisplayName + " - " + CustomControls.EnumDisplayValue.GetDisplayName(RadioGroupExecutingPipeline.EditValue);
                Step.UnsecureConfiguration = MemoEditUnsecureInformation.Text;
                // If the id is still empty after the caller's Publish, a plugintype record is
                // created from the type name. Its new id is stored on mClass so later pairs in the
                // same click reuse it.
                if (mClass.Id == Guid.Empty)
                {
                    var PluginType = new Entity("plugintype");
                    PluginType.Attributes.Add("pluginassemblyid", mAssembly.ToEntityReference());
                    PluginType.Attributes.Add("typename", mClass.TypeName);
                    PluginType.Attributes.Add("friendlyname", mClass.TypeName);
                    PluginType.Attributes.Add("name", mClass.TypeName);
                    ObjectHelper.Create(mService, PluginType);
                    mClass.Id = PluginType.Id;
                    PluginsRegistered++;
                }
                Step.Class = Class;
                Step.ExecutionMode = (ePipelineExecutionMode)RadioGroupExecutionMode.EditValue;
                // The spin edit holds integers from 1 to 1000 with a default of 1, so parsing its
                // text gives the rank.
                Step.Rank = int.Parse(SpinEditExecutingOrder.EditValue.ToString());
                Step.Message = Message;
                if (Message != null)
                {
                    // The first filter matching the entity's logical name and the message id is
                    // used; if none matches, MessageFilter stays unset.
                    var MessageFilter = CRM_Solution_ManagerPackage.SDKMessageFilters.Where(MessageFilterTemp =>
                        MessageFilterTemp.PrimaryObjectTypeCode == MessageFilterEntityMeta.LogicalName
                        && MessageFilterTemp.SDKMessageID.Id == Message.Id).FirstOrDefault();
                    if (MessageFilter != null)
                    {
                        Step.MessageFilter = MessageFilter;
                    }
                }
                if (LookUpEditExecutingUser.EditValue != null
                    && ((CRMUser)LookUpEditExecutingUser.EditValue).Entity != null
                    && ((CRMUser)LookUpEditExecutingUser.EditValue).Entity.Id != Guid.Empty)
                {
                    Step.ImpersonatingUser = ((CRMUser)LookUpEditExecutingUser.EditValue).Entity.ToEntityReference();
                }
                Step.ExecutionStage = (ePipelineExecutionStage)RadioGroupExecutingPipeline.EditValue;
                var DeploymentType = eDeploymentType.Server;
                // The items follow the designer order, with Server at index 0 and Offline at index
                // 1. Both checked gives Both; only Offline gives Offline; every other case stays
                // Server.
                if (CheckedComboBoxEditDeployment.Properties.Items[0].CheckState == CheckState.Checked && CheckedComboBoxEditDeployment.Properties.Items[1].CheckState == CheckState.Checked)
                {
                    DeploymentType = eDeploymentType.Both;
                }
                else if (CheckedComboBoxEditDeployment.Properties.Items[1].CheckState == CheckState.Checked)
                {
                    DeploymentType = eDeploymentType.Offline;
                }
                Step.DeploymentType = DeploymentType;
                Step.AsyncAutoDelete = CheckEditDeleteAsyncOperation.Checked;
                if (!String.IsNullOrEmpty(MemoEditDescription.Text))
                {
                    Step.Description = MemoEditDescription.Text;
                }
                Step.Publish(mService);
                // The memo is enabled only when Server alone is checked. Secure text is saved as
                // its own record, and the step is then published a second time so it carries the
                // reference.
                if (MemoEditSecureInformation.Enabled && !String.IsNullOrEmpty(MemoEditSecureInformation.Text))
                {
                    var SecureConfiguation = new Entity("sdkmessageprocessingstepsecureconfig");
                    SecureConfiguation.Attributes.Add("secureconfig", MemoEditSecureInformation.Text);
                    ObjectHelper.Create(mService, SecureConfiguation);
                    Step.SecureConfiguration = SecureConfiguation.ToEntityReference();
                    Step.Publish(mService);
                }
                StepsRegistered++;
                return Step;
            }
            catch
            {
                Step.Class = null;
                return null;
            }
        }

        /// <summary>
        /// Creates at most one image record per step, whose type covers pre, post or both. It
        /// returns null, with no count, when the message has no property name, when no image type
        /// applies, or on any error.
        /// </summary>
        private CustomizationImage RegisterImage(SdkMessage Message, CustomizationStep Step, EntityMetadata EntityInfo = null)
        {
            var Image = new CustomizationImage();

            try
            {
                var MessagePropertyName = PluginHelper.GetMessagePropertyName(Message, EntityInfo);
                if (String.IsNullOrEmpty(MessagePropertyName))
                {
                    return null;
                }

                // A pre image is skipped for the Create message, compared case-insensitively. A
                // post image needs a post-operation stage. Example: Create on PostOperation2011
                // with both boxes checked gives CreateImage false and DeleteImage true, so the
                // type is PostImage.
                var CreateImage = CheckEditPreImage.Checked && Message.Name.ToLower() != "create";
                var DeleteImage = CheckEditPostImage.Checked && 
                    ((ePipelineExecutionStage)RadioGroupExecutingPipeline.EditValue == ePipelineExecutionStage.PostOperation40 || (ePipelineExecutionStage)RadioGroupExecutingPipeline.EditValue == ePipelineExecutionStage.PostOperation2011);
                if (!CreateImage && !DeleteImage)
                {
                    return null;
                }
                
                var ImageType = eImageType.Both;
                if (CreateImage && DeleteImage)
                {
                    ImageType = eImageType.Both;
                }
                else if (CreateImage)
                {
                    ImageType = eImageType.PreImage;
                }
                else if (DeleteImage)
                {
                    ImageType = eImageType.PostImage;
                }
                else
                {
                    return null;
                }

                Image.Step = Step;
                // The name and alias come straight from the text boxes, whose designer defaults
                // are "Image" and "EntityAlias".
                Image.Name = TextEditImageName.Text;
                Image.ImageType = ImageType;
                Image.MessagePropertyName = MessagePropertyName;
                Image.EntityAlias = TextEditImageEntityAlias.Text;
                Image.Publish(mService);
                ImagesRegistered++;

                return Image;
            }
            catch
            {
                Image.Step = null;
                return null;
            }
        }

        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void CheckEditImage_CheckedChanged(object sender, EventArgs e)
        {
            // The name and alias boxes stay editable while either image box is checked, and both
            // are disabled when neither is.
            TextEditImageName.Enabled = CheckEditPreImage.Checked || CheckEditPostImage.Checked;
            TextEditImageEntityAlias.Enabled = CheckEditPreImage.Checked || CheckEditPostImage.Checked;
        }

        private void RadioGroupExecutingPipeline_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reapplies the image rules because the allowed post-image state depends on the stage.
            this.EnableDisableImages();
        }

        private void CheckedComboBoxEditDeployment_EditValueChanged(object sender, EventArgs e)
        {
            EnableDisableRegisterButton();
            // The register button is refreshed first. The secure-information memo is then enabled
            // only for Server alone, matching the condition RegisterStep checks before saving
            // secure text.
            MemoEditSecureInformation.Enabled = (CheckedComboBoxEditDeployment.Properties.Items[0].CheckState == CheckState.Checked 
                && CheckedComboBoxEditDeployment.Properties.Items[1].CheckState == CheckState.Unchecked);
        }
    }
}
