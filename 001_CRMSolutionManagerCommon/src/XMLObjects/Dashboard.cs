using System;
using Microsoft.Xrm.Sdk;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// A dashboard (a systemform record) offered as a sub-area's default dashboard.
    /// </summary>
    public class Dashboard
    {
        public Dashboard(Entity FormEntity)
        {
            Id = FormEntity.Id;
            Name = FormEntity.GetAttributeValue<string>("name");
        }

        public Guid Id { get; private set; }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
