using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Helpers;
using GaldeRel.Crm.Common2011.Metadata;
using System;

namespace GaldeRel.CRM_Solution_Manager
{
  /// <summary>
  /// This entity is used to store information that reflects the implementation of a software development kit (SDK) message for a particular entity (object type).
  /// The Microsoft® Dynamics™ CRM 2011 platform uses this information in the execution pipeline to determine whether to execute and, if applicable, which custom code to execute.
  /// </summary>
  [Serializable]
  public class SDKMessageFilter : CRMObjectBase
  {
    /// <summary>
    /// Links a message to the record type it runs for; all fields are set once from the source
    /// record and are read-only afterwards.
    /// </summary>
    private string mName;
    private string mPrimaryObjectTypeCode;
    private string mSecondaryObjectTypeCode;
    private EntityReference mSDKMessage;

    public SDKMessageFilter(Entity MessageFilter) : base(MessageFilter)
    {
      mName = MessageFilter.Attribute<string>("name");
      // Type codes are read as strings; a missing attribute is simply carried through, and
      // GetEntity writes it back as it was.
      mPrimaryObjectTypeCode = MessageFilter.Attribute<string>("primaryobjecttypecode");
      mSecondaryObjectTypeCode = MessageFilter.Attribute<string>("secondaryobjecttypecode");
      mSDKMessage = MessageFilter.Attribute<EntityReference>("sdkmessageid");
    }

    /// <summary>
    /// Filters are not solution components here, so these overrides always throw rather than return
    /// a value.
    /// </summary>
    public override string SolutionName
    {
      get { throw new NotSupportedException(); }
    }

    public override Microsoft.Xrm.Sdk.Helpers.eSolutionComponentType ComponenetType
    {
      get { throw new NotSupportedException(); }
    }

    public string Name { get { return mName; } }

    public string PrimaryObjectTypeCode { get { return mPrimaryObjectTypeCode; } }

    public string SecondaryObjectTypeCode { get { return mSecondaryObjectTypeCode; } }

    public EntityReference SDKMessage { get { return mSDKMessage; } }

    /// <summary>
    /// Rebuilds a record holding only the id and the fields read in the constructor, which is
    /// enough to round-trip this object.
    /// </summary>
    public override Entity GetEntity()
    {
      Entity SDKMessageFilter = new Entity("sdkmessagefilter");
      SDKMessageFilter.Id = Id;
      SDKMessageFilter["name"] = Name;
      SDKMessageFilter["primaryobjecttypecode"] = PrimaryObjectTypeCode;
      SDKMessageFilter["secondaryobjecttypecode"] = SecondaryObjectTypeCode;
      SDKMessageFilter["sdkmessageid"] = SDKMessage;
     return SDKMessageFilter;
    }
  }
}
