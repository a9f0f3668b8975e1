/*
 * Models a plugin type record as one link in a chain of plugin assembly, class, step and image
 * objects. It reads its fields from a Microsoft.Xrm.Sdk Entity when constructed and writes them
 * back to a fresh "plugintype" Entity in GetEntity. The class and its steps are linked both ways:
 * AddStep records a step and sets the step's Class, whose setter calls AddStep again, where the
 * Contains check ends the loop. The same objects feed a DevExpress virtual tree, where a class
 * shows its Name and lists its steps as children. Delete asks each listed step to delete itself on
 * the server before deleting the class.
 */
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using System;
using System.Collections.Generic;
using Microsoft.Xrm.Sdk;
using DevExpress.XtraTreeList;
using System.Collections;
using DevExpress.XtraTreeList.Data;
using System.Collections.ObjectModel;
using BitFactory.Logging;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    //Entity: PluginType
    [Serializable]
    public class CustomizationClass : CRMObjectBase, TreeList.IVirtualTreeListData
    {
        #region Private Variables

        /// <summary>
        /// Backing value for Name; it may be null or empty, in which case Name falls back to
        /// TypeName.
        /// </summary>
        private string mName;
        private CustomizationAssembly mAssembly;
        private List<CustomizationStep> mSteps;

        #endregion

        public CustomizationClass() : this(new Entity("plugintype")) {}
        public CustomizationClass(Entity Entity) : base(Entity)
        {
            PopulateFromEntity(Entity);
        }

        public void PopulateFromEntity(Entity Entity)
        {
            this.Name = Entity.Attribute<string>("name");
            this.TypeName = Entity.Attribute<string>("typename");
            this.FriendlyName = Entity.Attribute<string>("friendlyname");
            this.WorkflowActivityGroupName = Entity.Attribute<string>("workflowactivitygroupname");
            this.Description = Entity.Attribute<string>("description");

            // The list always starts empty here; steps are attached afterwards through AddStep or
            // through a step's Class setter.
            mSteps = new List<CustomizationStep>();
        }

        public override eSolutionComponentType ComponentType
        {
            get { return eSolutionComponentType.PluginType; }
        }

        public override string SolutionName
        {
            get
            {
                // Solution membership comes from the owning assembly, so a class with no assembly
                // reports null.
                if (Assembly != null)
                    return Assembly.SolutionName;
                return null;
            }
        }

        public string Name 
        {
            get
            {
                // Example: a record with no name but a typename of "A.B" shows as "A.B" and is
                // also saved that way, because GetEntity writes this getter's value.
                if(string.IsNullOrEmpty(mName))
                    return TypeName;
                return mName; 
            }
            set { mName = value; }
        }
        public string TypeName { get; set; }
        public string FriendlyName { get; set; }
        public string WorkflowActivityGroupName { get; set; }
        public string Description { get; set; }
        public eClassType CustomizationType { get; set; }
        public bool Isolatable { get; set; }

        public CustomizationAssembly Assembly
        {
            get { return mAssembly; }
            // Keeps the link two-way: the class leaves the old assembly's list and joins the new
            // one, and the inequality test stops a repeated set from calling RemoveClass and
            // AddClass again.
            set
            {
                if (value != mAssembly)
                {
                    if (mAssembly != null)
                        mAssembly.RemoveClass(this);

                    mAssembly = value;

                    if (mAssembly != null)
                        mAssembly.AddClass(this);
                }
            }
        }

        public void AddStep(CustomizationStep Step)
        {
            // The Contains check ends the recursion: setting Step.Class calls back into AddStep,
            // which now finds the step already listed and returns. A step moved here from another
            // class is taken out of that class by its Class setter.
            if (!mSteps.Contains(Step))
            {
                mSteps.Add(Step);
                Step.Class = this;
            }
        }

        public void RemoveStep(CustomizationStep Step)
        {
            // Only removes the step from this list; the step's Class reference is not changed
            // here.
            if (mSteps.Contains(Step))
                mSteps.Remove(Step);
        }

        public ReadOnlyCollection<CustomizationStep> Steps
        {
            // A read-only view over the live list, so later AddStep and RemoveStep calls show
            // through it.
            get { return mSteps.AsReadOnly(); }
        }

        public void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            // Only the Name column has a value; any other column gets null.
            if (info.Column.FieldName == "Name")
            {
                info.CellData = Name;
                return;
            }

            info.CellData = null;
        }

        public void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            // ReadOnlyCollection implements IList, so the tree reads the steps directly without a
            // copy.
            info.Children = (IList)Steps;
        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        public override Entity GetEntity()
        {
            Entity Entity = new Entity("plugintype");

            Entity.Id = Id;

            Entity.Attributes["name"] = Name;
            Entity.Attributes["typename"] = TypeName;
            Entity.Attributes["friendlyname"] = FriendlyName;
            Entity.Attributes["workflowactivitygroupname"] = WorkflowActivityGroupName;
            Entity.Attributes["description"] = Description;

            // pluginassemblyid is always present in the result, written as null when no assembly
            // is linked.
            if (Assembly != null)
                Entity.Attributes["pluginassemblyid"] = mAssembly.ToEntityReference();
            else
                Entity.Attributes["pluginassemblyid"] = null;

            return Entity;
        }

        public void Delete(IOrganizationService Service)
        {
            // Each step deletes its secure configuration, its images and itself. Step.Delete does
            // not change this list, so the loop is not disturbed.
            foreach (CustomizationStep Step in Steps)
                Step.Delete(Service);

            mSteps.Clear();

            // The steps are deleted whatever this object's Id is, but the class record is only
            // deleted when its Id is not empty.
            if (Id != Guid.Empty)
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Deleting class...");
                Service.Delete(ToEntityReference());
            }
        }
    }
}
