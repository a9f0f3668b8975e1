using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    //Entity: pluginassembly
    /// <summary>
    /// A plug-in assembly with its plug-in and workflow classes, as read from the built file
    /// (MonoHelper with Mono.Cecil, AssemblyHelper with reflection in another application domain)
    /// or from its pluginassembly record.
    /// </summary>
    [Serializable]
    public class CustomizationAssembly : CRMObjectBase, TreeList.IVirtualTreeListData
    {
        #region Private Variables

        private List<CustomizationClass> mClasses;

        #endregion

        /// <summary>
        /// A new registration is stored in the database and sandboxed until the user says otherwise.
        /// </summary>
        public CustomizationAssembly() : this(new Entity("pluginassembly")) {}

        public CustomizationAssembly(Entity Entity) : base(Entity)
        {
            mClasses = new List<CustomizationClass>();
            SourceType = eAssemblySourceType.Database;
            IsolationMode = eAssemblyIsolationMode.Sandbox;
            PopulateFromEntity(Entity);
        }

        /// <summary>
        /// The identity of an assembly loaded by reflection.
        /// </summary>
        public CustomizationAssembly(System.Reflection.Assembly Assembly) : this()
        {
            System.Reflection.AssemblyName AssemblyName = Assembly.GetName();
            Name = AssemblyName.Name;
            Version = AssemblyName.Version;
            Culture = string.IsNullOrEmpty(AssemblyName.CultureName) ? "neutral" : AssemblyName.CultureName;
            PublicKeyToken = GetPublicKeyToken(AssemblyName.GetPublicKeyToken());
        }

        /// <summary>
        /// The identity of an assembly read by Mono.Cecil.
        /// </summary>
        public CustomizationAssembly(Mono.Cecil.AssemblyDefinition Assembly) : this()
        {
            Name = Assembly.Name.Name;
            Version = Assembly.Name.Version;
            Culture = string.IsNullOrEmpty(Assembly.Name.Culture) ? "neutral" : Assembly.Name.Culture;
            PublicKeyToken = GetPublicKeyToken(Assembly.Name.PublicKeyToken);
        }

        /// <summary>
        /// Copies the attributes the record holds and its id; attributes it lacks keep their
        /// values, so a record read with a few columns (say createdon and modifiedon) adds just
        /// those.
        /// </summary>
        public void PopulateFromEntity(Entity Entity)
        {
            if (Entity.Id != Guid.Empty)
                Id = Entity.Id;
            if (Entity.Contains("name"))
                Name = Entity.Attribute<string>("name");
            if (Entity.Contains("version") && !string.IsNullOrEmpty(Entity.Attribute<string>("version")))
                Version = new Version(Entity.Attribute<string>("version"));
            if (Entity.Contains("culture"))
                Culture = Entity.Attribute<string>("culture");
            if (Entity.Contains("publickeytoken"))
                PublicKeyToken = Entity.Attribute<string>("publickeytoken");
            if (Entity.Contains("description"))
                Description = Entity.Attribute<string>("description");
            if (Entity.Contains("sourcetype"))
                SourceType = (eAssemblySourceType)Entity.Attribute<OptionSetValue>("sourcetype").Value;
            if (Entity.Contains("isolationmode"))
                IsolationMode = (eAssemblyIsolationMode)Entity.Attribute<OptionSetValue>("isolationmode").Value;
            if (Entity.Contains("path"))
                ServerPath = Entity.Attribute<string>("path");
            if (Entity.Contains("createdon"))
                CreatedOn = Entity.Attribute<DateTime?>("createdon");
            if (Entity.Contains("modifiedon"))
                ModifiedOn = Entity.Attribute<DateTime?>("modifiedon");
        }

        public override eSolutionComponentType ComponentType
        {
            get { return eSolutionComponentType.PluginAssembly; }
        }

        /// <summary>
        /// The current solution of the organization the user is logged on to; null when there is
        /// none.
        /// </summary>
        public override string SolutionName
        {
            get
            {
                var Organization = CRM_Solution_ManagerPackage.CurrentOrganization;
                if (Organization != null && Organization.CurrentSolution != null)
                    return Organization.CurrentSolution.Name;
                return null;
            }
        }

        public string Name { get; set; }
        public Version Version { get; set; }
        public string Culture { get; set; }
        public string PublicKeyToken { get; set; }
        public string Description { get; set; }
        public eAssemblySourceType SourceType { get; set; }
        public eAssemblyIsolationMode IsolationMode { get; set; }

        /// <summary>
        /// The file name on the server, for an assembly stored on disk.
        /// </summary>
        public string ServerPath { get; set; }

        /// <summary>
        /// The assembly file as base64, sent when the assembly is registered or replaced.
        /// </summary>
        public string Content { get; set; }

        public DateTime? CreatedOn { get; set; }
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// The group of a CRM 4.0 workflow activity, from its CrmWorkflowActivity attribute.
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// The version of the CRM SDK the plug-ins were built against (4.0 for the older
        /// interface).
        /// </summary>
        public Version SdkVersion { get; set; }

        /// <summary>
        /// AddClass and the class's Assembly setter call each other; the Contains check ends that
        /// round trip after one pass.
        /// </summary>
        public void AddClass(CustomizationClass Class)
        {
            if (!mClasses.Contains(Class))
            {
                mClasses.Add(Class);
                Class.Assembly = this;
            }
        }

        public void RemoveClass(CustomizationClass Class)
        {
            if (mClasses.Contains(Class))
                mClasses.Remove(Class);
        }

        public ReadOnlyCollection<CustomizationClass> Classes
        {
            get { return mClasses.AsReadOnly(); }
        }

        /// <summary>
        /// Registers each class that the assembly's registration lacks (known by its type name) as a plugintype of
        /// it; a class already registered takes the id of its record, which keeps what is saved on it. Called
        /// once the assembly itself is published.
        /// </summary>
        public void PublishClasses(IOrganizationService Service)
        {
            DataCollection<Entity> Registered = Service.FindEntities("plugintype", false, new ConditionExpression("pluginassemblyid", ConditionOperator.Equal, Id)).Entities;
            foreach (CustomizationClass ClassTemp in Classes)
            {
                Entity Record = Registered.FirstOrDefault(EntityTemp => EntityTemp.Attribute<string>("typename") == ClassTemp.TypeName);
                if (Record != null)
                    ClassTemp.Id = Record.Id;
                else
                    ClassTemp.Publish(Service);
            }
        }

        /// <summary>
        /// Only the Name column is filled; every other column shows an empty cell.
        /// </summary>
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
            info.Children = (IList)Classes;
        }

        public void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
        }

        /// <summary>
        /// The content goes only when there is some, so an update of the other settings keeps the
        /// stored assembly.
        /// </summary>
        public override Entity GetEntity()
        {
            Entity Entity = new Entity("pluginassembly");

            Entity.Id = Id;

            Entity.Attributes["name"] = Name;
            Entity.Attributes["version"] = Version != null ? Version.ToString() : null;
            Entity.Attributes["culture"] = Culture;
            Entity.Attributes["publickeytoken"] = PublicKeyToken;
            Entity.Attributes["description"] = Description;
            Entity.Attributes["sourcetype"] = new OptionSetValue((int)SourceType);
            Entity.Attributes["isolationmode"] = new OptionSetValue((int)IsolationMode);
            Entity.Attributes["path"] = ServerPath;
            if (Content != null)
                Entity.Attributes["content"] = Content;

            return Entity;
        }

        /// <summary>
        /// The token as CRM keeps it: lower-case hex; null for an unsigned assembly.
        /// </summary>
        private static string GetPublicKeyToken(byte[] Token)
        {
            if (Token == null || Token.Length == 0)
                return null;
            return string.Concat(Token.Select(ByteTemp => ByteTemp.ToString("x2")));
        }
    }
}
