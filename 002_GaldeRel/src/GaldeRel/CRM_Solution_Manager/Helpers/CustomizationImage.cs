/*
 * Models a step image record linked to one CustomizationStep. The constructor reads it from an
 * Entity and sets ImageType to Unknown when no imagetype is present. GetEntity builds a fresh
 * "sdkmessageprocessingstepimage" Entity and throws while the type is still Unknown. Setting Step
 * keeps the step's image list in sync. SolutionName is taken from the step, which takes it from
 * its class and that class's assembly.
 */
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using System;
using System.Collections;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;
using Microsoft.Xrm.Sdk;
using BitFactory.Logging;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    //Entity: sdkmessageprocessingstepimage
    [Serializable]
    public class CustomizationImage : CRMObjectBase, TreeList.IVirtualTreeListData
    {
        #region Private Variables

        private CustomizationStep mStep;
        private string mName;

        #endregion

        public CustomizationImage() : this(new Entity("sdkmessageprocessingstepimage")){}
        /// <summary>
        /// Step is set after the Entity constructor finishes, so the image joins the step's list as
        /// part of construction.
        /// </summary>
        public CustomizationImage(Entity Image, CustomizationStep Step) : this(Image)
        {
            this.Step = Step;
        }
        public CustomizationImage(Entity CRMImage) : base(CRMImage)
        {
            Name = CRMImage.Attribute<string>("name");
            EntityAlias = CRMImage.Attribute<string>("entityalias");
            MessagePropertyName = CRMImage.Attribute<string>("messagepropertyname");
            if (CRMImage.Attributes.Contains("imagetype"))
                ImageType = (eImageType)CRMImage.Attribute<OptionSetValue>("imagetype").Value;
            else
                ImageType = eImageType.Unknown;
            Attributes = CRMImage.Attribute<string>("attributes");
        }

        public override eSolutionComponentType ComponentType
        {
            get { return eSolutionComponentType.SDKMessageProcessingStepImage; }
        }

        public override string SolutionName
        {
            get
            {
                if (Step != null)
                    return Step.SolutionName;
                return null;
            }
        }

        public CustomizationStep Step
        {
            get { return mStep; }
            // Moves the image between steps: it leaves the old step's list, then AddImage on the
            // new step runs, and its Contains check ends the round trip back into this setter.
            set
            {
                if (mStep != value)
                {
                    if (mStep != null)
                        mStep.RemoveImage(this);

                    mStep = value;

                    if (mStep != null)
                        mStep.AddImage(this);
                }
            }
        }

        public string Name
        {
            get 
            { 
                // With no stored name, the label comes from ImageType; for example, Both gives
                // "Pre and Post Image". An Unknown type falls through and returns the null or
                // empty stored name.
                if(string.IsNullOrEmpty(mName))
                    switch(ImageType)
                    {
                        case eImageType.PreImage: return "Pre Image";
                        case eImageType.PostImage: return "Post Image";
                        case eImageType.Both: return "Pre and Post Image";
                        default: break;
                    }
                return mName; 
            }
            set { mName = value; }
        }
        public string EntityAlias { get; set; }
        public string MessagePropertyName { get; set; }
        public eImageType ImageType { get; set; }
        public string Attributes { get; set; }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            if (info.Column.FieldName == "Name")
            {
                info.CellData = Name;
                return;
            }

            info.CellData = null;
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // Images are leaves in the tree, so an empty list is returned.
            info.Children = new ArrayList();
        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        public override Entity GetEntity()
        {
            Entity Entity = new Entity("sdkmessageprocessingstepimage");

            Entity.Id = Id;

            // Written as null when there is no step, so the link attribute is always present.
            if (mStep != null)
                Entity.Attributes["sdkmessageprocessingstepid"] = Step.ToEntityReference();
            else
                Entity.Attributes["sdkmessageprocessingstepid"] = null;
            Entity.Attributes["name"] = Name;
            Entity.Attributes["entityalias"] = EntityAlias;
            // Fills in a missing MessagePropertyName from the step's message through PluginHelper
            // and keeps it on this object. This reads Step.Message, so a step must be set whenever
            // the name is empty.
            if(string.IsNullOrEmpty(MessagePropertyName))
                MessagePropertyName = PluginHelper.GetMessagePropertyName(Step.Message, null);
            Entity.Attributes["messagepropertyname"] = MessagePropertyName;
            // The check runs after the earlier attributes are set, but the exception means no
            // Entity is returned. MessagePropertyName may already have been filled in by then.
            if (ImageType == eImageType.Unknown)
                throw new Exception("Please select an image type, either pre, post or both.");
            Entity.Attributes["imagetype"] = new OptionSetValue((int)ImageType);
            Entity.Attributes["attributes"] = Attributes;
            
            return Entity;
        }

        public void Delete(IOrganizationService Service)
        {
            // Nothing is sent to the service when Id is empty.
            if (Id != Guid.Empty)
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Deleting image...");
                Service.Delete(ToEntityReference());
            }
        }
    }
}
