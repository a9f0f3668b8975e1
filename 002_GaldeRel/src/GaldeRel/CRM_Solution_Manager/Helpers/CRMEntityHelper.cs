/*
 * Derives the labels shown for CRM solution components from Entity records: a local publish date,
 * a display name, a name split at its first underscore into prefix and rest, a description, and
 * indented XML content. Sitemap and systemform records get special handling in most methods.
 * Sitemaps get fixed text. Forms are labelled with the display name of the entity they belong to,
 * looked up through the package's current organization metadata.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Xrm.Sdk;
using GaldeRel.Crm.Common2011;
using GaldeRel.Crm.Common2011.Helpers;
using GaldeRel.Crm.Common2011.Metadata;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    internal class CRMEntityHelper
    {
        /// <summary>
        /// Starts from createdon and lets a modifiedon other than default(DateTime) replace it. It
        /// then overrides by type: forms use publishedon and sitemaps use the current time. The
        /// stored dates are converted to local time; DateTime.Now already is local.
        /// </summary>
        public static DateTime GetPublishedDate(Entity Entity)
        {
            DateTime publishedDate = Entity.Attribute<DateTime>("createdon").ToLocalTime();
            if (Entity.Attribute<DateTime>("modifiedon") != default(DateTime))
            {
                publishedDate = Entity.Attribute<DateTime>("modifiedon").ToLocalTime();
            }

            if (Entity.LogicalName == "systemform")
            {
                publishedDate = Entity.Attribute<DateTime>("publishedon").ToLocalTime();
            }
            else if (Entity.LogicalName == "sitemap")
            {
                publishedDate = DateTime.Now;
            }
            return publishedDate;
        }

        /// <summary>
        /// A displayname attribute wins whenever it is present. Otherwise a form becomes
        /// "&lt;entity display name&gt; Form - &lt;form name&gt;", for example "Account Form -
        /// Information", and other records use their name attribute.
        /// </summary>
        public static string GetDisplayName(Entity CRMEntity)
        {
            if (CRMEntity.Attributes.Contains("displayname"))
            {
                return CRMEntity.Attribute<string>("displayname");
            }

            switch (CRMEntity.LogicalName)
            {
                case "sitemap":
                    return "Sitemap";
                case "systemform":
                    // objecttypecode is read as a string and matched against the LogicalName of
                    // the entity metadata.
                    string LogicalName = CRMEntity.Attribute<string>("objecttypecode");
                    // The full metadata list is searched first; only when it lacks the entity is
                    // that single entity requested by name. Each .Result blocks the calling thread
                    // until its lookup finishes.
                    EntityMetadata entityInfo = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata
                        .GetEntityMetadatas(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService).Result
                        .Where(EntityInfoTemp => EntityInfoTemp.LogicalName == LogicalName)
                        .FirstOrDefault();
                    if (entityInfo == null)
                    {
                        entityInfo = CRM_Solution_ManagerPackage.CurrentOrganizationMetadata
                            .GetEntityMetadata(CRM_Solution_ManagerPackage.CreateNewDiscoveryService, CRM_Solution_ManagerPackage.CreateNewService, LogicalName).Result;
                    }
                    return (string)entityInfo.DisplayName + " Form - " + CRMEntity.Attribute<string>("name");
                default:
                    return CRMEntity.Attribute<string>("name");
            }
        }

        /// <summary>
        /// Returns the text before the first underscore of GetName: "new_account" gives "new" and
        /// "a_b_c" gives "a". It returns null when there is no underscore or no name.
        /// </summary>
        public static string GetPrefix(Entity CRMEntity)
        {
            string name = GetName(CRMEntity);
            if (!string.IsNullOrEmpty(name) && name.Contains("_"))
            {
                return name.Substring(0, name.IndexOf("_"));
            }
            return null;
        }

        /// <summary>
        /// Counterpart of GetPrefix: returns the text after the first underscore, so "a_b_c" gives
        /// "b_c". Names without an underscore come back unchanged, as do null and empty names.
        /// </summary>
        public static string GetNameWithoutPrefix(Entity CRMEntity)
        {
            string name = GetName(CRMEntity);
            if (!string.IsNullOrEmpty(name) && name.Contains("_"))
            {
                name = name.Substring(name.IndexOf("_") + 1);
            }
            return name;
        }

        /// <summary>
        /// Only sitemap differs; the listed types fall through to default and read name like any
        /// other record.
        /// </summary>
        public static string GetName(Entity CRMEntity)
        {
            switch (CRMEntity.LogicalName)
            {
                case "sitemap":
                    return "Sitemap";
                case "report":
                case "webresource":
                case "pluginassembly":
                case "userqueryvisualization":
                case "savedqueryvisualization":
                default:
                    return CRMEntity.Attribute<string>("name");
            }
        }

        /// <summary>
        /// A description attribute that is present is returned even when it is empty. Sitemaps
        /// without one get fixed text, and every other record gets an empty string.
        /// </summary>
        public static string GetDescription(Entity CRMEntity)
        {
            if (CRMEntity.Attributes.Contains("description"))
            {
                return CRMEntity.Attribute<string>("description");
            }

            if (CRMEntity.LogicalName == "sitemap")
            {
                return "XML data used to control the application navigation pane.";
            }
            return string.Empty;
        }

        /// <summary>
        /// XML-based types are reparsed and reindented by XDocument; other types, and null or empty
        /// content, come back untouched. Malformed XML makes XDocument.Parse throw XmlException,
        /// and the output omits any XML declaration the input had.
        /// </summary>
        public static string GetPrettyContent(eResourceType Type, string Content)
        {
            if (string.IsNullOrEmpty(Content))
            {
                return Content;
            }

            switch (Type)
            {
                case eResourceType.XML:
                case eResourceType.XSL:
                case eResourceType.Sitemap:
                case eResourceType.UserChart:
                case eResourceType.SystemChart:
                case eResourceType.SystemForm:
                    XDocument document = XDocument.Parse(Content);
                    return document.ToString(SaveOptions.None);
                default:
                    return Content;
            }
        }
    }
}
