/*
 * Declares a TypeScript web resource that publishes the compiled JavaScript beside its source. It
 * also declares a link to a TypeScript config file, stored as Base64, that can refresh itself
 * automatically.
 */
using EnvDTE80;
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Crm.Common2011;
using GaldeRel.Xml;
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class TypeScriptFile : JavascriptFile
  {
    public TypeScriptFile() : base() { }
    public TypeScriptFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.TypeScript;
      }
    }
    /// <summary>
    /// Swaps .ts for .js in the base output path, then polls that file's last write time every 250
    /// ms while it exists and is unchanged. Polling stops when the time changes or after six polls
    /// (count 0 to 5, about 1.5 s), giving the compiler time to finish writing. The path is
    /// returned whether or not the time changed.
    /// </summary>
    protected override string GetOutputFilePath()
    {
      string filePath = base.GetOutputFilePath();
      filePath = filePath.Replace(".ts", ".js");
      if (File.Exists(filePath))
      {
        FileInfo fileInfo = new FileInfo(filePath);
        DateTime originalLast = fileInfo.LastWriteTime;
        int count = 0;
        while (count <= 5 && originalLast == new FileInfo(filePath).LastWriteTime)
        {
          count += 1;
          Thread.Sleep(250);
        }
      }
      return filePath;
    }
  }

  public class TypeScriptIntellisenseFile : FileLinkBase, IAutoUpdate
  {
    public TypeScriptIntellisenseFile() : base() { }
    public TypeScriptIntellisenseFile(FileCollection Parent, XElement Element) : base(Parent, Element) { }

    public override eResourceType FileType
    {
      get
      {
        return eResourceType.TSConfig;
      }
    }
    public override eCRMFileStorageType CRMStorageType
    {
      get
      {
        return eCRMFileStorageType.Base64StringContent;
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
  }
}
