/*
 * Keeps per-user, per-organization logon preferences in an encrypted XML document rooted at
 * CRMSolutionManagerUserConfigFile. Each UserPreference element holds a Windows login name, a
 * formatted organization URL and the last username. It also holds an encrypted last password, but
 * only when the user opts in. GetCurrentUserPreference finds the entry for the current Windows
 * user and a given URL, creating and adding one when none exists, so callers always get an entry
 * back.
 */
using GaldeRel.CRM_Solution_Manager.Helpers;
using GaldeRel.Xml;
using System;
using System.Linq;
using System.Xml.Linq;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
  public class UserPreference : BaseXMLObject
  {
    public UserPreference() : this(Environment.UserName) { }
    /// <summary>
    /// Creates a fresh UserPreference element with no parent, then records the given login name in
    /// it.
    /// </summary>
    public UserPreference(string LoginName) : this(null, new XElement("UserPreference")) 
    {
      this.WindowsLoginName = LoginName;
    }
    public UserPreference(BaseXMLObject Parent, XElement Element) : base(Parent, Element) {  }
    
    public string OrganizationURL
    {
      get
      {
        return GetElementValue("OrganizationURL");
      }
      set
      {
        // The URL is normalised by FileHelper.FormatURL before it is stored, so the getter returns
        // the formatted form, not necessarily what was assigned.
        SetElementValue("OrganizationURL", FileHelper.FormatURL(value));
      }
    }
    public string WindowsLoginName
    {
      get
      {
        return GetElementValue("WindowsLoginName");
      }
      set
      {
        SetElementValue("WindowsLoginName", value);
      }
    }
    public string RecentUsername
    {
      get
      {
        return GetElementValue("RecentUsername");
      }
      set
      {
        SetElementValue("RecentUsername", value);
      }
    }
    public string RecentPassword
    {
      get
      {
        string value = GetElementValue("RecentPassword");
        if (!String.IsNullOrEmpty(value))
        {
          Encryption enc = new Encryption();
          return enc.Decrypt(value);
        }
        return null;
      }
      // The value is encrypted and kept only while StoreRecentPassword is true; otherwise the
      // element is cleared. Set StoreRecentPassword first, because a password assigned while the
      // flag is false is discarded.
      set
      {
        if (!String.IsNullOrEmpty(value) && this.StoreRecentPassword == true)
        {
          Encryption enc = new Encryption();
          SetElementValue("RecentPassword", enc.Encrypt(value));
        }
        else
        {
          SetElementValue("RecentPassword", (string)null);
        }
      }
    }
    public bool StoreRecentPassword
    {
      get
      {
        return GetElementValue<bool>("StoreRecentPassword", false);
      }
      set
      {
        SetElementValue<bool>("StoreRecentPassword", value);
        // Turning storage off also wipes a password that was saved earlier.
        if (value == false)
        {
          this.RecentPassword = null;
        }
      }
    }
  }

  public class UserPreferences : ApplicationEncryptedXMLDocumentBase<UserPreferences>
  {
    private BaseXMLCollectionObject<UserPreference> mPreferences;

    public UserPreferences() : this(null, new XDocument()) { }
    public UserPreferences(string FileName) : this(FileName, new XDocument()) { }
    public UserPreferences(XDocument Document) : this(null, Document) { }
    protected UserPreferences(string FileName, XDocument Document) : base(FileName, Document, "CRMSolutionManagerUserConfigFile", false)
    {
    }

    protected override void AfterConstruction()
    {
      mPreferences = new BaseXMLCollectionObject<UserPreference>(this, "UserPreferences");
      
      this.FileVersion = new Version(1, 0);
    }
    public UserPreference GetCurrentUserPreference(string OrganizationURL)
    {
      string loginName = Environment.UserName;
      // Matching uses exact string equality on both the login name and the stored, already
      // formatted URL. If there are duplicates, the first match wins.
      UserPreference pref = this.Preferences.Where(userPref => userPref.WindowsLoginName == loginName && userPref.OrganizationURL == OrganizationURL).FirstOrDefault();
      if (pref == null)
      {
        pref = new UserPreference(loginName);
        pref.OrganizationURL = OrganizationURL;
        this.Preferences.Add(pref);
      }
      return pref;
    }
    public BaseXMLCollectionObject<UserPreference> Preferences
    {
      get
      {
        return mPreferences;
      }
    }
    public Version FileVersion
    {
      get
      {
        return GetAttributeValue<Version>("FileVersion", new Version(1, 0));
      }
      private set
      {
        SetAttributeValue<Version>("FileVersion", value);
      }
    }
  }
}
