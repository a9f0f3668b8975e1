/*
 * Returns the name of the message property that refers to the record a message acts on, chosen by
 * the message name. For Send, the choice also depends on the entity's logical name. Any message
 * name not listed returns null.
 */
using CRM_Solution_Manager_Common.ProxyClasses;
using GaldeRel.Crm.Common2011.Metadata;

namespace GaldeRel.CRM_Solution_Manager.Helpers
{
    class PluginHelper
    {
        public static string GetMessagePropertyName(SdkMessage Message,EntityMetadata EntityInfo=null)
        {
            switch (Message.Name)
            {
                case "Assign":
                case "Delete":
                case "ExecuteWorkflow":
                case "Route":
                case "Update":
                    return "Target";
                case "Create":
                    return "id";
                case "DeliverIncoming":
                case "DeliverPromote":
                    return "emailid";
                case "Merge":
                    return "Target";
                case "Send":
                    // EntityInfo defaults to null. A Send message therefore needs an EntityInfo
                    // passed in, or reading LogicalName throws.
                    if (EntityInfo.LogicalName == "email")
                    {
                        return "emailid";
                    }
                    else if (EntityInfo.LogicalName == "fax")
                    {
                        return "FaxId";
                    }
                    else if (EntityInfo.LogicalName == "template")
                    {
                        return "TemplateId";
                    }
                    // A Send message for any entity other than email, fax or template gives null,
                    // the same as an unknown message.
                    return null;
                case "SetState":
                case "SetStateDynamicEntity":
                    return "EntityMoniker";
                default:
                    return  null;
            }
        }
    }
}
