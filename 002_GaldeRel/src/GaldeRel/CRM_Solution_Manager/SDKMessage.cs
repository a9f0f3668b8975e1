/*
 * Wraps a CRM sdkmessage record, keeping its name from the "name" attribute beside the base
 * class's data, and can rebuild a minimal sdkmessage entity holding only its id and name. A static
 * switch on the message name gives the name of the request parameter that carries the affected
 * record, and the instance overload passes itself to it. Only the Send message needs entity
 * metadata, where it picks by logical name among email, fax and template.
 */
using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using System;

namespace GaldeRel.CRM_Solution_Manager
{
  /// <summary>
  /// SDK messages are requests, like the Create message, Retrieve messages, etc.
  /// </summary>
  /// <remarks>
  /// https://msdn.microsoft.com/en-us/library/microsoft.crm.sdk.messages.aspx
  /// </remarks>
  [Serializable]
  public class SDKMessage : CRMObjectBase
  {
    private string mName;


    public SDKMessage(Entity SDKMessageEntity) : base(SDKMessageEntity)
    {
      mName = SDKMessageEntity.Attribute<string>("name");
    }

    public string Name { get { return mName; } }
    
    public override string SolutionName
    {
      // Reading SolutionName or ComponenetType on this type always throws, so callers must not
      // read them.
      get { throw new NotSupportedException(); }
    }

    public override eSolutionComponentType ComponenetType
    {
      get { throw new NotSupportedException(); }
    }

    public string GetMessagePropertyName(EntityMetadata EntityInfo = null)
    {
      return GetMessagePropertyName(this, EntityInfo);
    }

    public override Entity GetEntity()
    {
      Entity SDKMessage = new Entity("sdkmessage");
      SDKMessage.Id = Id;
      SDKMessage["name"] = Name;
      return SDKMessage;
    }

    public static string GetMessagePropertyName(SDKMessage Message, EntityMetadata EntityInfo = null)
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
        // Send with no metadata, or for any other entity, breaks out and returns null, as unknown
        // names do.
        if (EntityInfo == null) break;
        if (EntityInfo.LogicalName == "email") return "emailid";
        else if (EntityInfo.LogicalName == "fax") return "FaxId";
        else if (EntityInfo.LogicalName == "template") return "TemplateId";
        else break;
      case "SetState":
      case "SetStateDynamicEntity":
        return "EntityMoniker";
      default:
        break;
      }
      return null;
    }

  }
}
