/*
 * Models a plugin step record: the message, optional filter, stage, mode and other settings under
 * which a class runs, plus the images attached to it. The constructor reads each field from an
 * Entity, fills in defaults for a missing mode, rank, stage or deployment, and resolves the
 * message and filter ids against lists cached on CRM_Solution_ManagerPackage. Links run both ways:
 * to the parent CustomizationClass through Class, and to child CustomizationImage objects through
 * AddImage. Each side calls the other until a Contains check stops it. GetEntity writes the state
 * back to a fresh entity, EnableStep and DisableStep change the server state, and Delete removes
 * the secure configuration, the images and the step.
 */
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using System;
using System.Collections.Generic;
using Microsoft.Xrm.Sdk;
using DevExpress.XtraTreeList;
using System.Collections;
using DevExpress.XtraTreeList.Data;
using BitFactory.Logging;
using System.Collections.ObjectModel;
using CRM_Solution_Manager_Common.ProxyClasses;
using System.Linq;
using GaldeRel.Crm.Common2011.Metadata;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    //Entity: sdkmessageprocessingstep
    [Serializable]
    public class CustomizationStep : CRMObjectBase, TreeList.IVirtualTreeListData
    {
        #region Private Variables

        private CustomizationClass mClass;
        private string mName;
        /// <summary>
        /// Cached display name of the filtered entity, filled on the first successful read of
        /// EntityName.
        /// </summary>
        private string mEntityName;
        private List<CustomizationImage> mImages;

        #endregion

        public CustomizationStep() : this(new Entity("sdkmessageprocessingstep")) {}
        
        /// <summary>
        /// Class is set after the Entity constructor, so the step joins the class's list during
        /// construction.
        /// </summary>
        public CustomizationStep(Entity Step, CustomizationClass Class) : this(Step)
        {
            this.Class = Class;
        }

        public CustomizationStep(Entity Step) : base(Step)
        {
            this.Name = Step.Attribute<string>("name");
            this.UnsecureConfiguration = Step.Attribute<string>("configuration");
            this.SecureConfiguration = Step.Attribute<EntityReference>("sdkmessageprocessingstepsecureconfigid");
            this.Description = Step.Attribute<string>("description");
            // Defaults used when an attribute is absent: Synchronous mode, rank 1, the
            // PostOperation2011 stage, Server deployment, and state 0, which IsEnabled treats as
            // enabled.
            if (Step.Attributes.Contains("mode"))
                this.ExecutionMode = (ePipelineExecutionMode)Step.Attribute<OptionSetValue>("mode").Value;
            else
                ExecutionMode = ePipelineExecutionMode.Synchronous;
            if (Step.Contains("rank"))
                this.Rank = Step.Attribute<int?>("rank");
            else
                Rank = 1;
            this.ImpersonatingUser = Step.Attribute<EntityReference>("impersonatinguserid");
            if (Step.Attributes.Contains("stage"))
                this.ExecutionStage = (ePipelineExecutionStage)Step.Attribute<OptionSetValue>("stage").Value;
            else
                this.ExecutionStage = ePipelineExecutionStage.PostOperation2011;
            if (Step.Attributes.Contains("supporteddeployment"))
                this.DeploymentType = (eDeploymentType)Step.Attribute<OptionSetValue>("supporteddeployment").Value;
            else
                this.DeploymentType = eDeploymentType.Server;
            this.AsyncAutoDelete = Step.Attribute<bool>("asyncautodelete");
            this.StateCode = (Step.Contains("statecode")) ? Step.Attribute<OptionSetValue>("statecode").Value : 0;
            // Ids are matched against the package's cached message list. FirstOrDefault leaves
            // Message null when the id is not in the cache, and the filter on the next line works
            // the same way.
            Message = (Step.Contains("sdkmessageid")) ? CRM_Solution_ManagerPackage.SDKMessages.Where(SDKMessageTemp => SDKMessageTemp.Id == Step.Attribute<EntityReference>("sdkmessageid").Id).FirstOrDefault() : null;
            MessageFilter = (Step.Contains("sdkmessagefilterid")) ? CRM_Solution_ManagerPackage.SDKMessageFilters.Where(SDKMessageFilterTemp => SDKMessageFilterTemp.Id == Step.Attribute<EntityReference>("sdkmessagefilterid").Id).FirstOrDefault() : null;
            // Left null when absent, and GetEntity then writes null for filteringattributes.
            if (Step.Contains("filteringattributes"))
                this.FilteringAttributes = Step.Attribute<string>("filteringattributes");

            mImages = new List<CustomizationImage>();

            string t = EntityName; //Work around. Because of the way it's populated, EntityName is required to have been called once for Message to work.
            string a = MessageName;
        }

        public override eSolutionComponentType ComponentType
        {
            get { return eSolutionComponentType.SDKMessageProcessingStep; }
        }

        public override string SolutionName
        {
            get
            {
                // The solution follows the chain from step to class to assembly, and any missing
                // link gives null.
                if (Class != null)
                    return Class.SolutionName;
                return null;
            }
        }

        public CustomizationClass Class
        {
            get { return mClass; }
            set
            {
                // Same two-way pattern as CustomizationClass.Assembly: leave the old class, join
                // the new one, and let AddStep's Contains check end the call back into this
                // setter.
                if (value != mClass)
                {
                    if (mClass != null)
                        mClass.RemoveStep(this);

                    mClass = value;

                    if (mClass != null)
                        mClass.AddStep(this);
                }
            }
        }

        //Required when importing
        public string Name 
        {
            get 
            {
                // The default name is the message name plus the filter's entity code. For example,
                // message Update with filter code account gives "Update - account". With no filter
                // it is just the message name, and it is null only when there is neither a message
                // nor a filter code.
                if (string.IsNullOrEmpty(mName))
                {
                    string StepName = this.MessageName;
                    if (MessageFilter != null && !string.IsNullOrEmpty(MessageFilter.PrimaryObjectTypeCode))
                        StepName += " - " + MessageFilter.PrimaryObjectTypeCode;

                    return StepName;
                }

                return mName; 
            }
            set { mName = value; }
        }
        public string UnsecureConfiguration { get; set; }
        public EntityReference SecureConfiguration { get; set; }
        public string Description { get; set; }
        public ePipelineExecutionMode ExecutionMode { get; set; }
        public int? Rank { get; set; }
        public EntityReference ImpersonatingUser { get; set; }
        public ePipelineExecutionStage ExecutionStage { get; set; }
        public eDeploymentType DeploymentType { get; set; }
        public bool AsyncAutoDelete { get; set; }
        public int StateCode { get; set; }

        //Required when importing
        public SdkMessage Message { get; set; }

        //Required when importing
        public SdkMessageFilter MessageFilter { get; set; }

        public string FilteringAttributes { get; set; }

        public string EntityName
        {
            get 
            {
                // Finds the metadata entity whose LogicalName equals the filter's
                // PrimaryObjectTypeCode and keeps its DisplayName. Reading .Result blocks until
                // the metadata task completes. A miss leaves the cache empty, so the lookup runs
                // again on the next read.
                if (MessageFilter != null && string.IsNullOrEmpty(mEntityName))
                    mEntityName = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata.GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService).Result.Where(EntityMetadataTemp => EntityMetadataTemp.LogicalName == MessageFilter.PrimaryObjectTypeCode).Select(EntityMetadataTemp => EntityMetadataTemp.DisplayName).FirstOrDefault();
                return mEntityName;
            }
        }

        public string MessageName
        {
            get 
            {
                if (Message != null)
                    return Message.Name;
                return null;
            }
        }

        public bool IsEnabled
        {
            // State 0 is active; any other value, such as the 1 set by DisableStep, counts as
            // disabled.
            get { return StateCode == 0; }
        }

        public void AddImage(CustomizationImage Image)
        {
            // The Contains check ends the recursion with the image's Step setter, which calls back
            // into AddImage.
            if (!mImages.Contains(Image))
            {
                mImages.Add(Image);
                Image.Step = this;
            }
        }

        public void RemoveImage(CustomizationImage Image)
        {
            // Only changes this list; the image's Step reference is left as it is.
            if (mImages.Contains(Image))
                mImages.Remove(Image);
        }

        public void EnableStep(IOrganizationService Service)
        {
            if (!IsEnabled)
            {
                // Sends state 0 with status 1 for the record built by GetEntity. StateCode is
                // updated only after the call returns, so a failed call leaves the local state
                // unchanged.
                Service.SetState(GetEntity(), new OptionSetValue(0), new OptionSetValue(1));
                StateCode = 0;
            }
        }

        public void DisableStep(IOrganizationService Service)
        {
            if (IsEnabled)
            {
                // Sends state 1 with status 2, the reverse of EnableStep, and likewise updates
                // StateCode only once the call returns.
                Service.SetState(GetEntity(), new OptionSetValue(1), new OptionSetValue(2));
                StateCode = 1;
            }
        }

        public ReadOnlyCollection<CustomizationImage> Images
        {
            get { return mImages.AsReadOnly(); }
        }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // Three columns get a value here; for any other column CellData is left untouched.
            if (info.Column.FieldName == "Name")
            {
                info.CellData = Name;
                return;
            }
            if (info.Column.FieldName == "EntityName")
            {
                info.CellData = EntityName;
                return;
            }
            if (info.Column.FieldName == "MessageName")
            {
                info.CellData = MessageName;
                return;
            }
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // The images become the step's children in the tree, and the read-only wrapper is
            // passed as an IList without copying.
            info.Children = (IList)Images;
        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        public override Entity GetEntity()
        {
            Entity Entity = new Entity("sdkmessageprocessingstep");

            Entity.Id = Id;

            // Name goes through its getter, so a step with no stored name is saved with the
            // generated message and entity name.
            Entity.Attributes["name"] = Name;
            Entity.Attributes["configuration"] = UnsecureConfiguration;
            Entity.Attributes["sdkmessageprocessingstepsecureconfigid"] = SecureConfiguration;
            Entity.Attributes["description"] = Description;
            Entity.Attributes["mode"] = new OptionSetValue((int)ExecutionMode);
            // Rank is nullable and is written as it is; the constructor supplies 1 only when the
            // record had no rank.
            Entity.Attributes["rank"] = Rank;
            Entity.Attributes["impersonatinguserid"] = ImpersonatingUser;
            Entity.Attributes["stage"] = new OptionSetValue((int)ExecutionStage);
            Entity.Attributes["supporteddeployment"] = new OptionSetValue((int)DeploymentType);
            Entity.Attributes["asyncautodelete"] = AsyncAutoDelete;
            Entity.Attributes["filteringattributes"] = FilteringAttributes;

            if (Message != null)
                Entity.Attributes["sdkmessageid"] = Message.ToEntityReference();
            else
                Entity.Attributes["sdkmessageid"] = null;
            if (MessageFilter != null)
                Entity.Attributes["sdkmessagefilterid"] = MessageFilter.ToEntityReference();
            else
                Entity.Attributes["sdkmessagefilterid"] = null;
            // The owning class is written as the step's eventhandler reference, or null when the
            // step has no class.
            if (mClass != null)
                Entity.Attributes["eventhandler"] = mClass.ToEntityReference();
            else
                Entity.Attributes["eventhandler"] = null;

            return Entity;
        }

        public void Delete(IOrganizationService Service)
        {
            //If we have a secure configuration, attempt to delete it.
            if (SecureConfiguration != null && SecureConfiguration.Id != Guid.Empty )
            {
                // Failures are logged and not rethrown, so the images and the step itself are
                // still deleted.
                try
                {
                    CRM_Solution_ManagerPackage.Logger.LogInfo("Deleting secure configuration...");
                    Service.Delete(SecureConfiguration);
                }
                catch(Exception ex)
                {
                    CRM_Solution_ManagerPackage.Logger.LogException(ex);
                }
            }

            // Each image skips the server call when its Id is empty. The loop does not modify
            // mImages, which is cleared afterwards.
            foreach (CustomizationImage Image in Images)
                Image.Delete(Service);

            mImages.Clear();

            //We must delete the step.
            CRM_Solution_ManagerPackage.Logger.LogInfo("Deleting step...");
            // Sent without checking Id, unlike the Delete methods of the class and the image.
            Service.Delete(ToEntityReference());
        }
    }
}
