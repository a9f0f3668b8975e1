/*
 * Holds a relationship's navigation-menu settings as an XML-backed object, with behavior, group
 * and order kept as named values and the label kept as a child object. The object either wraps an
 * existing element or is copied from the CRM SDK's configuration into a fresh element with no
 * parent.
 */
using System.Xml.Linq;
using GaldeRel.Xml;
using Xrmsdk = Microsoft.Xrm.Sdk;

namespace GaldeRel.Crm.Common2011.Metadata
{
    /// <summary>
    /// How a relationship shows in the related entity's navigation.
    /// </summary>
    public class AssociatedMenuConfiguration : BaseXMLObject
    {
        public AssociatedMenuConfiguration(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {
        }

        public AssociatedMenuConfiguration(Xrmsdk.Metadata.AssociatedMenuConfiguration Configuration)
            : this(null, new XElement("AssociatedMenuConfiguration"))
        {
            Behavior = Configuration.Behavior;
            Group = Configuration.Group;
            Order = Configuration.Order;
            // A label is copied only when it carries at least one localized text; otherwise Label
            // stays unset rather than holding an empty child.
            if (Configuration.Label != null && Configuration.Label.LocalizedLabels != null && Configuration.Label.LocalizedLabels.Count > 0)
            {
                Label = new Label(Configuration.Label);
            }
        }

        public Xrmsdk.Metadata.AssociatedMenuBehavior? Behavior
        {
            get { return GetAttributeValue<Xrmsdk.Metadata.AssociatedMenuBehavior?>("Behavior"); }
            set { SetAttributeValue("Behavior", value); }
        }

        public Xrmsdk.Metadata.AssociatedMenuGroup? Group
        {
            get { return GetAttributeValue<Xrmsdk.Metadata.AssociatedMenuGroup?>("Group"); }
            set { SetAttributeValue("Group", value); }
        }

        public int? Order
        {
            get { return GetAttributeValue<int?>("Order"); }
            set { SetAttributeValue("Order", value); }
        }

        public Label Label
        {
            get { return GetChildObject<Label>("Label"); }
            set { SetChildObject("Label", value); }
        }
    }
}
