/*
 * Holds the user's application-wide settings in an XML document rooted at UserSettings. Each
 * setting is a typed property over either a child element or a root attribute, and a default is
 * returned when that node is absent, so an empty document already yields usable values.
 * AfterConstruction makes sure a DefaultPreferences child holding default organization preferences
 * exists.
 */
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;
using System;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class UserSettings : ApplicationXMLDocumentBase<UserSettings>
  {
    public UserSettings(string FileName) : this(FileName, new XDocument()) { }
    public UserSettings(XDocument Document) : this(null, Document) { }
    protected UserSettings(string FileName, XDocument Document) : base(FileName, Document, "UserSettings", false)
    {

    }
    /// <summary>
    /// An existing DefaultPreferences child is kept and only a missing one is created, so
    /// preferences already in the document are not overwritten.
    /// </summary>
    protected override void AfterConstruction()
    {
      if (this.DefaultOrganizationPreferences == null)
      {
        this.DefaultOrganizationPreferences = new OrganizationPreferences(this, new XElement("DefaultPreferences"));
      }
    }

    public bool RememberUsernames
    {
      get
      {
        return GetElementValue<bool>("RememberUsernames", true);
      }
      set
      {
        SetElementValue<bool>("RememberUsernames", value);
      }
    }
    public bool PromptToLogonToOrganizationWhenOpeningALinkedSolution
    {
      get
      {
        return GetElementValue<bool>("PromptToLogonToOrganizationWhenOpeningALinkedSolution", true);
      }
      set
      {
        SetElementValue<bool>("PromptToLogonToOrganizationWhenOpeningALinkedSolution", value);
      }
    }
    /// <summary>
    /// Stored as a child object under DefaultPreferences; the getter returns null until
    /// AfterConstruction or a caller has set one.
    /// </summary>
    public OrganizationPreferences DefaultOrganizationPreferences
    {
      get
      {
        return GetChildObject<OrganizationPreferences>("DefaultPreferences");
      }
      set
      {
        SetChildObject("DefaultPreferences", value);
      }
    }
    public bool HasShownUpgradeWarning
    {
      get
      {
        return GetElementValue<bool>("HasShownUpgradeWarning", false);
      }
      set
      {
        SetElementValue<bool>("HasShownUpgradeWarning", value);
      }
    }
    /// <summary>
    /// Unlike CRMSolutionFile and UserPreferences, this version can be set publicly and is not
    /// written at construction; when absent it reads as 1.0.
    /// </summary>
    public Version FileVersion
    {
      get
      {
        return GetAttributeValue<Version>("FileVersion", new Version(1, 0));
      }
      set
      {
        SetAttributeValue<Version>("FileVersion", value);
      }
    }
    /// <summary>
    /// Defaults to null rather than to a version, so callers can tell that no application version
    /// has been recorded yet.
    /// </summary>
    public Version ApplicationVersion
    {
      get
      {
        return GetAttributeValue<Version>("ApplicationVersion", null);
      }
      set
      {
        SetAttributeValue<Version>("ApplicationVersion", value);
      }
    }
    /// <summary>
    /// Some settings, such as this theme flag, live in root attributes while others live in child
    /// elements. Moving one between the two would make values already saved in the old form read as
    /// the default.
    /// </summary>
    public bool MatchVisualStudioTheme
    {
      get
      {
        return GetAttributeValue<bool>("MatchVisualStudioTheme", true);
      }
      set
      {
        SetAttributeValue<bool>("MatchVisualStudioTheme", value);
      }
    }
    public string ThemeName
    {
      get
      {
        return GetAttributeValue<string>("ThemeName", "Metropolis");
      }
      set
      {
        SetAttributeValue("ThemeName", value);
      }
    }
    /// <summary>
    /// The four reference location defaults share one pattern, a backslash-led path ending in a
    /// version folder: 4.0, 5.0, 6.0 and 7.0 for CRM 4.0, 2011, 2013 and 2015.
    /// </summary>
    public string CRM40ReferencesLocation
    {
      get
      {
        return GetElementValue<string>("CRM40ReferencesLocation", @"\CRM References\4.0");
      }
      set
      {
        SetElementValue("CRM40ReferencesLocation", value);
      }
    }
    public string CRM2011ReferencesLocation
    {
      get
      {
        return GetElementValue<string>("CRM2011ReferencesLocation", @"\CRM References\5.0");
      }
      set
      {
        SetElementValue("CRM2011ReferencesLocation", value);
      }
    }
    public string CRM2013ReferencesLocation
    {
      get
      {
        return GetElementValue<string>("CRM2013ReferencesLocation", @"\CRM References\6.0");
      }
      set
      {
        SetElementValue("CRM2013ReferencesLocation", value);
      }
    }
    public string CRM2015ReferencesLocation
    {
      get
      {
        return GetElementValue<string>("CRM2015ReferencesLocation", @"\CRM References\7.0");
      }
      set
      {
        SetElementValue("CRM2015ReferencesLocation", value);
      }
    }
    public bool AutoRefreshEntityMetadataAfterLoggingInToOrganization
    {
      get
      {
        return GetAttributeValue<bool>("AutoRefreshEntityMetadataAfterLoggingInToOrganization", true);
      }
      set
      {
        SetAttributeValue<bool>("AutoRefreshEntityMetadataAfterLoggingInToOrganization", value);
      }
    }
    /// <summary>
    /// Defaults to an empty string, not null, when no location has been stored.
    /// </summary>
    public string ILMergeLocation
    {
      get
      {
        return GetElementValue<string>("ILMergeLocation", String.Empty);
      }
      set
      {
        SetElementValue("ILMergeLocation", value);
      }
    }
    public bool AutoPublishFilesOnSave
    {
      get
      {
        return GetElementValue<bool>("AutoPublishFilesOnSave", false);
      }
      set
      {
        SetElementValue<bool>("AutoPublishFilesOnSave", value);
      }
    }
    public bool ShowProgressOnMetadataRefresh
    {
      get
      {
        return GetElementValue<bool>("ShowProgressOnMetadataRefresh", false);
      }
      set
      {
        SetElementValue<bool>("ShowProgressOnMetadataRefresh", value);
      }
    }
  }

}
