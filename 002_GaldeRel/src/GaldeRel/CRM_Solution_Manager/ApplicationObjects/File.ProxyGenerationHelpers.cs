/*
 * Describes a generated proxy code file and keeps its settings in child elements of its XML. These
 * are the entity logical name, the programming language (Unknown by default), the proxy type
 * (Primary by default) and an auto-refresh flag that defaults to true.
 */
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System;
using System.CodeDom;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class ProxyFile : CodeFile, IAutoUpdate 
  {
    public ProxyFile() : base() { }
    public ProxyFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.Proxy;
      }
    }
    /// <summary>
    /// Computed through FileHelper from FilePath on every access rather than kept in the element,
    /// and it has no setter.
    /// </summary>
    public string NameSpace
    {
      get
      {
        return FileHelper.GetNamespaceFromFile(this.FilePath);
      }
    }
    public string EntityLogicalName
    {
      get
      {
        return GetElementValue("EntityLogicalName");
      }
      set
      {
        SetElementValue("EntityLogicalName", value);
      }
    }
    public eProgrammingLanguage ProgrammingLanguage
    {
      get
      {
        return GetElementValue<eProgrammingLanguage>("ProgrammingLanguage", eProgrammingLanguage.Unknown);
      }
      set
      {
        SetElementValue<eProgrammingLanguage>("ProgrammingLanguage", value);
      }
    }
    /// <summary>
    /// Has no storage of its own: it reads and writes CRMId, so setting either one changes both.
    /// </summary>
    public Guid MetadataId 
    {
      get
      {
        return CRMId;
      }
      set
      {
        CRMId = value;
      }
    }
    public bool AutoRefreshOnChanges
    {
      get
      {
        return GetElementValue<bool>("AutoRefreshOnChanges", true);
      }
      set
      {
        SetElementValue<bool>("AutoRefreshOnChanges", value);
      }
    }

    /// <summary>
    /// Like NameSpace, it is derived through FileHelper from FilePath each time it is read and
    /// cannot be set.
    /// </summary>
    public string ClassName
    {
      get
      {
        return FileHelper.GetClassNameFromFile(this.FilePath);
      }
    }
    public eProxyType ProxyType
    {
      get
      {
        return GetElementValue<eProxyType>("ProxyType", eProxyType.Primary);
      }
      set
      {
        SetElementValue<eProxyType>("ProxyType", value);
      }
    }
  }
}
