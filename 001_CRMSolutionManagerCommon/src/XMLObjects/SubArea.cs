/*
 * Models one SubArea element of a sitemap. Each property reads or writes an attribute through the
 * inherited helpers, so setting it edits the XML and raises PropertyChanged only when the stored
 * value changes. Client and Sku are stored as comma-separated flag names, DefaultDashboard as a
 * braced Guid, and the Privilege child elements are wrapped on each read. AddNewPrivilege appends
 * a Privilege element seeded from the sub-area's own Entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// A SubArea of a group: a link to an entity's records, a dashboard or a page, with the privileges a user
    /// needs to see it.
    /// </summary>
    public class SubArea : BaseSiteMapControl
    {
        public SubArea(XElement ParentElement, XElement Element) : base(ParentElement, Element)
        {
        }

        #region Properties

        public string Entity
        {
            get { return GetAttributeValue("Entity"); }
            set { SetAttributeValue("Entity", value); }
        }

        public string OutlookShortcutIcon
        {
            get { return GetAttributeValue("OutlookShortcutIcon"); }
            set { SetAttributeValue("OutlookShortcutIcon", value); }
        }

        public eClient Client
        {
            // Reads a value such as "Outlook,Web" as Outlook | Web, which is 2 | 16 = 18; names
            // eClient does not define are dropped.
            get { return GetFlagsAttribute<eClient>("Client"); }
            // Setting NoneSpecified (0) removes the attribute; otherwise the enum's names are
            // written with their spaces stripped, for example "Outlook,Web".
            set { SetFlagsAttribute("Client", value); }
        }

        public eSku SKU
        {
            get { return GetFlagsAttribute<eSku>("Sku"); }
            set { SetFlagsAttribute("Sku", value); }
        }

        public bool AvailableOffline
        {
            // A missing or unparsable attribute reads as false, so setting false on such an
            // element writes nothing.
            get { return GetBooleanAttribute("AvailableOffline"); }
            set { SetBooleanAttribute("AvailableOffline", value); }
        }

        public bool PassParams
        {
            get { return GetBooleanAttribute("PassParams"); }
            set { SetBooleanAttribute("PassParams", value); }
        }

        public string CheckExtensionProperty
        {
            get { return GetAttributeValue("CheckExtensionProperty"); }
            set { SetAttributeValue("CheckExtensionProperty", value); }
        }

        /// <summary>
        /// The id of the dashboard shown first; Guid.Empty when none is set, and setting it removes the attribute.
        /// </summary>
        public Guid DefaultDashboard
        {
            get
            {
                Guid Value;
                // Text that does not parse as a Guid reads as Guid.Empty, the same as a missing
                // attribute.
                return Guid.TryParse(GetAttributeValue("DefaultDashboard"), out Value) ? Value : Guid.Empty;
            }
            set
            {
                // The comparison uses the parsed value, so stored text naming the same Guid in a
                // different format is not rewritten.
                if (value != DefaultDashboard)
                {
                    // The "B" format writes the Guid in braces with hyphens.
                    SetAttributeValue("DefaultDashboard", value == Guid.Empty ? null : value.ToString("B"));
                }
            }
        }

        public string GetStartedPanePath
        {
            get { return GetAttributeValue("GetStartedPanePath"); }
            set { SetAttributeValue("GetStartedPanePath", value); }
        }

        public string GetStartedPanePathAdmin
        {
            get { return GetAttributeValue("GetStartedPanePathAdmin"); }
            set { SetAttributeValue("GetStartedPanePathAdmin", value); }
        }

        public string GetStartedPanePathOutlook
        {
            get { return GetAttributeValue("GetStartedPanePathOutlook"); }
            set { SetAttributeValue("GetStartedPanePathOutlook", value); }
        }

        public string GetStartedPanePathAdminOutlook
        {
            get { return GetAttributeValue("GetStartedPanePathAdminOutlook"); }
            set { SetAttributeValue("GetStartedPanePathAdminOutlook", value); }
        }

        /// <summary>
        /// The Privilege elements: the privileges on entities a user needs to see the sub-area.
        /// </summary>
        public List<PrivilegeItem> Privileges
        {
            // A new PrivilegeItem is made for each element on every read, so objects from an
            // earlier read are not the ones returned later.
            get { return Element.Elements("Privilege").Select(ElementTemp => new PrivilegeItem(ElementTemp)).ToList(); }
        }

        #endregion Properties

        /// <summary>
        /// Adds a Read privilege on the sub-area's entity.
        /// </summary>
        public void AddNewPrivilege()
        {
            XElement PrivilegeElement = new XElement("Privilege");
            // The element is attached before the initializer runs, so both setters write into the
            // document. When the sub-area has no Entity, no Entity attribute is written, because
            // the null value matches the missing attribute.
            Element.Add(PrivilegeElement);
            PrivilegeItem NewPrivilege = new PrivilegeItem(PrivilegeElement)
            {
                Entity = Entity,
                Privilege = ePrivilege.Read
            };
        }
    }
}
