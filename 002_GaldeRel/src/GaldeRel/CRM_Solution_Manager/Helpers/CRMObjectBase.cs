using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using System;
using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// Base of the plug-in registration objects (assembly, class, step, image): one CRM record
    /// each, known by its id, that builds its record in GetEntity and belongs to a solution.
    /// Serializable, because an assembly read in another application domain is handed back whole.
    /// </summary>
    [Serializable]
    public abstract class CRMObjectBase
    {
        #region Private Variables

        private Guid mId;
        private string mLogicalName;

        #endregion

        /// <summary>
        /// Only the record's id and entity name are kept; the subclass reads the attributes.
        /// </summary>
        protected CRMObjectBase(Entity Entity)
        {
            mId = Entity.Id;
            mLogicalName = Entity.LogicalName;
        }

        /// <summary>
        /// Guid.Empty until the record exists in CRM.
        /// </summary>
        public Guid Id
        {
            get { return mId; }
            set { mId = value; }
        }

        public abstract eSolutionComponentType ComponentType { get; }

        /// <summary>
        /// The unique name of the solution the record is added to when published; null for none.
        /// </summary>
        public abstract string SolutionName { get; }

        public abstract Entity GetEntity();

        public EntityReference ToEntityReference()
        {
            return new EntityReference(mLogicalName, mId);
        }

        /// <summary>
        /// Creates the record when it has no id yet (keeping the new id), otherwise updates it;
        /// then adds it to its solution unless that is the default solution.
        /// </summary>
        public void Publish(IOrganizationService Service)
        {
            Entity Entity = GetEntity();
            if (Id == Guid.Empty)
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Creating " + mLogicalName + "...");
                Id = Service.Create(Entity);
            }
            else
            {
                CRM_Solution_ManagerPackage.Logger.LogInfo("Updating " + mLogicalName + "...");
                Service.Update(Entity);
            }

            string Solution = SolutionName;
            if (!string.IsNullOrEmpty(Solution) && Solution.ToLowerInvariant() != "default")
            {
                ObjectHelper.AddToSolution(Service, Solution, ComponentType, Id);
            }
        }
    }
}
