/*
 * Wraps an Entity record so callers can read its "name" attribute as a string or get back the
 * record itself.
 */
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Query;
using GaldeRel.Crm.Common2011.Helpers;
using System;

namespace CRM_Solution_Manager_Common
{
    class CRMView
    {
        private Entity mView;

        public CRMView(Entity View)
        {
            this.mView = View;
        }

        public string Name
        {
            get { return this.mView.Attribute<string>("name"); }
        }

        public Entity View
        {
            get { return this.mView; }
        }
    }
}
