using GaldeRel.Crm.Common2011.Helpers;
using Microsoft.Xrm.Sdk;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    /// <summary>
    /// A CRM user as the lists of users show it, for choosing whom a plug-in step runs as.
    /// </summary>
    internal class CRMUser
    {
        #region Member Variables

        private Entity mEntity;

        #endregion

        #region Constructor(s)

        public CRMUser(Entity Entity)
        {
            mEntity = Entity;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The systemuser record; a record without an id stands for the calling user.
        /// </summary>
        public Entity Entity
        {
            get { return mEntity; }
        }

        public string FullName
        {
            get { return mEntity.Attribute<string>("fullname"); }
        }

        public string DomainName
        {
            get { return mEntity.Attribute<string>("domainname"); }
        }

        #endregion
    }
}
