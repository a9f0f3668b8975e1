/*
 * Holds CRM connection settings, derives parts of the organization URL from them, and wraps form
 * XML in a tree of typed element classes. ConnectionInfo's properties re-parse OrganizationURL on
 * every read, so they follow later changes to that field, and GetOrganizationService passes the
 * stored credentials to a helper. CRMForm.GetFormXML parses a record's "formxml" attribute, and
 * its properties walk that XML to build tabs, sections, cells, controls, labels and navigation
 * items. Every wrapper reads and writes through BaseXMLElement, so a missing attribute reads as an
 * empty string and an empty value removes the attribute. Each list property builds fresh wrapper
 * objects on every call.
 */
using Microsoft.Crm.Sdk.Messages;
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Client;
using Microsoft.Xrm.Sdk.Query;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.WebServiceClient;
using GaldeRel.Crm.Common2011.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace CRM_Solution_Manager_Common
{
    public class ConnectionInfo
    {
        /// <summary>
        /// Source for every derived URL property below; when it is null or empty they all return
        /// null.
        /// </summary>
        public string OrganizationURL = string.Empty;
        public string DiscoveryURL = string.Empty;
        public string UserName = string.Empty;
        public string PassWord = string.Empty;
        public string HomeRealmUri = string.Empty;

        public bool RememberPassword;

        /// <summary>
        /// Passes the current field values straight to CrmServiceHelper, so they must be set before
        /// the call; nothing here checks them.
        /// </summary>
        public IOrganizationService GetOrganizationService()
        {
            return CrmServiceHelper.GetOrganizationService(OrganizationURL, UserName, PassWord, HomeRealmUri);
        }

        public string BaseOrganizationURL
        {
            get
            {
                if (!string.IsNullOrEmpty(this.OrganizationURL))
                {
                    string prefix = this.OrganizationURL.Contains("https://") ? "https://" : "http://";
                    // Replace removes every occurrence of the scheme, not only the leading one.
                    string url = this.OrganizationURL.Replace(prefix, "");
                    // Cuts at the first slash, which, once the scheme is gone, ends the host; a
                    // port such as ":5555" stays attached.
                    if (url.Contains("/"))
                        url = url.Substring(0, url.IndexOf("/"));
                    return prefix + url;
                }
                else
                    return null;
            }
        }

        public string Domain
        {
            get
            {
                if (!string.IsNullOrEmpty(this.OrganizationURL))
                {
                    string prefix = this.OrganizationURL.Contains("https://") ? "https://" : "http://";
                    string url = this.OrganizationURL.Replace(prefix, "");
                    if (url.Contains("/"))
                        url = url.Substring(0, url.IndexOf("/"));
                    // Returns the host from its first dot on, e.g. "org.example.com" gives
                    // ".example.com"; a host with no dot is returned whole.
                    if (url.Contains("."))
                        url = url.Substring(url.IndexOf("."));
                    return url;
                }
                else
                    return null;
            }
        }

        public string Prefix
        {
            get
            {
                if (!string.IsNullOrEmpty(this.OrganizationURL))
                    if (this.OrganizationURL.Contains("https://"))
                        return "https://";
                    else
                        return "http://";
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the raw organization URL as the object's text form.
        /// </summary>
        public override string ToString()
        {
            return this.OrganizationURL;
        }
    }

    /// <summary>
    /// Base for all form XML wrappers. It holds the element by reference, so changes made through
    /// SetAttributeValue alter the parsed document itself.
    /// </summary>
    public class BaseXMLElement
    {
        private XElement mElement;

        public BaseXMLElement(XElement Element)
        {
            this.mElement = Element;
        }

        public XElement Element
        {
            get { return mElement; }
        }

        /// <summary>
        /// Returns string.Empty, never null, for a missing attribute, so callers cannot tell a
        /// missing attribute from an empty one.
        /// </summary>
        public string GetAttributeValue(string AttributeName)
        {
            if (this.mElement.Attribute(AttributeName) != null)
                return this.mElement.Attribute(AttributeName).Value;
            else
                return string.Empty;
        }

        /// <summary>
        /// A null or empty Value deletes an existing attribute and does nothing when the attribute
        /// is missing; a non-empty value updates the attribute or adds it.
        /// </summary>
        public void SetAttributeValue(string AttributeName, string Value)
        {
            if (this.mElement.Attribute(AttributeName) != null)
            {
                if (!string.IsNullOrEmpty(Value))
                    this.mElement.Attribute(AttributeName).SetValue(Value);
                else
                    this.mElement.Attribute(AttributeName).Remove();
            }
            else
                if (!string.IsNullOrEmpty(Value))
                    this.mElement.Add(new XAttribute(AttributeName, Value));
        }
    }

    public class CRMForm : BaseXMLElement
    {
        public CRMForm(XElement FormDocument)
            : base(FormDocument)
        {
        }

        /// <summary>
        /// Descendants finds tabs at any depth, in document order.
        /// </summary>
        public List<CRMTab> Tabs
        {
            get { return this.Element.Descendants("tab").Select(tab => new CRMTab(tab)).ToList(); }
        }

        public List<string> Attributes
        {
            get
            {
                // Only controls bound to a field count; the names are deduplicated and sorted with
                // the default string comparer.
                return this.Element.Descendants("control").Where(control => control.Attribute("datafieldname") != null).Select(control => control.Attribute("datafieldname").Value).Distinct().OrderBy(a => a).ToList();
            }
        }

        public List<CRMNavigationItem> NavigationItems
        {
            get
            {
                return this.Element.Descendants("NavBarByRelationshipItem").Select(navitem => new CRMNavigationItem(navitem)).Distinct().ToList();
            }
        }

        public List<CRMControl> Controls
        {
            // Each control's immediate parent element is wrapped as its cell. Results are sorted
            // by the id attribute as text, and missing ids sort first as empty strings.
            get { return this.Element.Descendants("control").Select(control => new CRMControl(control, new CRMCell(control.Parent))).Distinct().OrderBy(a => a.Id).ToList(); }
        }

        /// <summary>
        /// Reads the record's "formxml" attribute and treats the document's first node as the form
        /// element; XDocument.Parse throws on malformed XML.
        /// </summary>
        public static CRMForm GetFormXML(Entity FormEntity)
        {
            XDocument formxml = XDocument.Parse(FormEntity.Attribute<string>("formxml"), LoadOptions.None);
            XElement form = (XElement)formxml.FirstNode;
            return new CRMForm(form);
        }
    }

    public class BaseLabelElement : BaseXMLElement
    {
        public BaseLabelElement(XElement Element)
            : base(Element)
        {
        }

        /// <summary>
        /// Because Descendants is used, a tab's Labels also include the labels of its sections,
        /// cells and other nested elements, not just its own.
        /// </summary>
        public List<CRMLabel> Labels
        {
            get { return this.Element.Descendants("label").Select(label => new CRMLabel(label)).ToList(); }
        }
    }

    public class CRMTab : BaseLabelElement
    {
        public CRMTab(XElement TabElement)
            : base(TabElement)
        {
        }

        public string Name
        {
            get { return this.GetAttributeValue("name"); }
        }

        public string Id
        {
            get { return this.GetAttributeValue("id"); }
        }

        public string IsUserDefined
        {
            get { return this.GetAttributeValue("IsUserDefined"); }
        }

        public List<CRMSection> Sections
        {
            // All section elements under this tab, at any depth.
            get { return this.Element.Descendants("section").Select(section => new CRMSection(section)).ToList(); }
        }
    }

    public class CRMSection : BaseLabelElement
    {
        public CRMSection(XElement SectionElement)
            : base(SectionElement)
        {
        }

        public string Name
        {
            get { return this.GetAttributeValue("name"); }
        }

        public string Id
        {
            get { return this.GetAttributeValue("id"); }
        }

        public List<CRMCell> Cells
        {
            // All cell elements under this section, at any depth.
            get { return this.Element.Descendants("cell").Select(control => new CRMCell(control)).ToList(); }
        }

        public List<CRMControl> Controls
        {
            get { return this.Element.Descendants("control").Select(control => new CRMControl(control, new CRMCell(control.Parent))).Distinct().ToList(); }
        }
    }

    public class CRMCell : BaseLabelElement
    {
        public CRMCell(XElement CellElement)
            : base(CellElement)
        {
        }

        /// <summary>
        /// Returns the first control at any depth inside this cell, with this cell as its parent,
        /// or null when the cell holds none.
        /// </summary>
        public CRMControl Control
        {
            get
            {
                XElement control = this.Element.Descendants("control").FirstOrDefault();
                if (control != null)
                    return new CRMControl(control, this);
                else
                    return null;
            }
        }
    }

    public class CRMControl : BaseXMLElement
    {
        private CRMCell mCell;

        public CRMControl(XElement AttributeElement, CRMCell Cell)
            : base(AttributeElement)
        {
            this.mCell = Cell;
        }

        public CRMCell Cell
        {
            get { return this.mCell; }
        }

        public string Id
        {
            get { return this.GetAttributeValue("id"); }
        }

        public string DataFieldName
        {
            get { return this.GetAttributeValue("datafieldname"); }
        }
    }

    public class CRMNavigationItem : BaseXMLElement
    {
        public CRMNavigationItem(XElement Element)
            : base(Element)
        {
        }

        /// <summary>
        /// The attribute names here start with a capital letter, unlike the lower-case names read
        /// by the tab, section and control wrappers; XML attribute lookup is case-sensitive.
        /// </summary>
        public string Id
        {
            get { return this.GetAttributeValue("Id"); }
        }

        public string RelationshipName
        {
            get { return this.GetAttributeValue("RelationshipName"); }
        }

        public string Icon
        {
            get { return this.GetAttributeValue("Icon"); }
        }

        public string Sequence
        {
            get { return this.GetAttributeValue("Sequence"); }
        }
    }

    public class CRMLabel : BaseXMLElement
    {
        public CRMLabel(XElement LabelElement)
            : base(LabelElement)
        {
        }

        public string Description
        {
            get { return this.GetAttributeValue("description"); }
        }

        public string LanguageCode
        {
            get { return this.GetAttributeValue("languagecode"); }
        }
    }

    /// <summary>
    /// Reads the "Text" and "LCID" attributes of a Title element, the counterpart of CRMLabel's
    /// description and languagecode.
    /// </summary>
    public class CRMTitle : BaseXMLElement
    {
        public CRMTitle(XElement Element)
            : base(Element)
        {
        }

        public string Text
        {
            get { return this.GetAttributeValue("Text"); }
        }

        public string LanguageCode
        {
            get { return this.GetAttributeValue("LCID"); }
        }
    }

    public class BaseTitleElement : BaseXMLElement
    {
        public BaseTitleElement(XElement Element)
            : base(Element)
        {
        }

        /// <summary>
        /// All Title elements at any depth, each wrapped as a CRMTitle.
        /// </summary>
        public List<CRMTitle> Titles
        {
            get { return this.Element.Descendants("Title").Select(label => new CRMTitle(label)).ToList(); }
        }
    }
}
