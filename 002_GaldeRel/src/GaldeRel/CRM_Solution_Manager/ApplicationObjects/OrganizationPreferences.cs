/*
 * Holds per-organization preferences in XML: the project subfolder for each kind of file, whether
 * each kind is backed up, the minification modes, and proxy class naming. Most path getters fall
 * back to a default folder and force a leading backslash, while the setters store values
 * unchanged. GetFolderPath, GetBackupSettings and GetMinificationSettings map an eResourceType
 * onto these settings. The CopyTo overloads move the settings between two instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using GaldeRel.Xml;
using GaldeRel.Crm.Common2011;

namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    public class OrganizationPreferences : BaseXMLObject
    {
        /// <summary>
        /// This is the only constructor, so callers must supply the parent and the element;
        /// CRMOrganization builds one over an OrganizationPreferences element.
        /// </summary>
        public OrganizationPreferences(BaseXMLObject Parent, XElement Element)
            : base(Parent, Element)
        {

        }

        /// <summary>
        /// Reads the element named JavascriptPath, not JavascriptsPath, so stored XML must use that
        /// name. \Javascript is passed as the fallback.
        /// </summary>
        public string JavascriptsPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("JavascriptPath", "\\Javascript");
                // A value without a leading backslash gets one: a stored Scripts reads back as
                // \Scripts. Values that are empty or already prefixed come back unchanged.
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                // The value is stored exactly as given, so reading it back can differ by the added
                // backslash.
                this.SetElementValue("JavascriptPath", value);
            }
        }

        /// <summary>
        /// Uses the same fallback-and-prefix rule as JavascriptsPath with the default \TypeScript.
        /// GetFolderPath also uses it as the parent folder for TypeScriptIntellisense files.
        /// </summary>
        public string TypeScriptsPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("TypeScriptsPath", "\\TypeScript");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("TypeScriptsPath", value);
            }
        }

        /// <summary>
        /// Default \Images. GetFolderPath sends GIF, ICO, JPG and PNG resources here.
        /// </summary>
        public string ImagesPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("ImagesPath", "\\Images");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("ImagesPath", value);
            }
        }

        /// <summary>
        /// Default \Proxy Classes. This is the folder for AssemblyReference and Proxy resources,
        /// and the starting point from which BaseProxyClassPath climbs.
        /// </summary>
        public string ProxyClassesPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("ProxyClassesPath", "\\Proxy Classes");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("ProxyClassesPath", value);
            }
        }

        /// <summary>
        /// Unlike the other paths, no backslash is prepended. The value is read relative to
        /// ProxyClassesPath, falls back to a single backslash, and may begin with ..\ segments that
        /// BaseProxyClassPath resolves.
        /// </summary>
        public string BaseProxyClassRelativePath
        {
            get
            {
                return this.GetElementValue<string>("BaseProxyClassRelativePath", "\\");
            }
            set
            {
                this.SetElementValue("BaseProxyClassRelativePath", value);
            }
        }

        /// <summary>
        /// A read-only value derived from the two settings above. Each leading ..\ removes one
        /// trailing segment from ProxyClassesPath. For example, \Proxy Classes\Base with
        /// ..\Shared\Base.cs first climbs to \Proxy Classes, which leaves Shared\Base.cs, and the
        /// two join to \Proxy Classes\Shared\Base.cs.
        /// </summary>
        public string BaseProxyClassPath
        {
            get
            {
                string strReturn;

                strReturn = this.BaseProxyClassRelativePath;
                // Works on a local copy, so the stored ProxyClassesPath is never changed by the
                // climb.
                string strTempProxyPath = this.ProxyClassesPath;

                //Calculate the relative path
                if (!string.IsNullOrEmpty(strReturn))
                {
                    while (strReturn.StartsWith(@"..\"))
                    {
                        // Once the proxy path is used up, climbing stops, and the second loop
                        // throws away the remaining ..\ segments.
                        if(string.IsNullOrEmpty(strTempProxyPath))
                        {
                            break;
                        }
                        
                        // Cutting at the last backslash removes one segment. \Proxy Classes
                        // becomes empty, because its only backslash is at index 0.
                        if (strTempProxyPath.Contains("\\"))
                        {
                            strTempProxyPath = strTempProxyPath.Substring(0, strTempProxyPath.LastIndexOf("\\"));
                        }
                        else
                        {
                            // A path with no backslash has only one segment, so one step up leaves
                            // nothing.
                            strTempProxyPath = string.Empty;
                        }

                        // Removes the leading ..\ by cutting just after the first backslash, which
                        // the loop condition guarantees is at index 2.
                        strReturn = strReturn.Substring(strReturn.IndexOf("\\") + 1);                            
                    }

                    // Leading ..\ segments left over after the proxy path is exhausted are
                    // dropped. With \Proxy Classes and ..\..\..\x, the first pass empties the
                    // path, the second pass breaks, and this loop strips the rest, giving \x.
                    while(strReturn.StartsWith(@"..\"))
                    {
                        strReturn = strReturn.Substring(strReturn.IndexOf("\\") + 1);
                    }

                    // Joins with exactly one backslash. An empty proxy path therefore yields a
                    // result rooted at a single backslash.
                    strReturn = strTempProxyPath + "\\" + strReturn;                   
                }

                // An empty or null relative path skips all of the above and is returned unchanged,
                // without the proxy folder.
                return strReturn;
            }            
        }

        public string SitemapPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("SitemapPath", "\\Sitemap");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("SitemapPath", value);
            }
        }

        /// <summary>
        /// Default \Web Files, shared by WebPage and XML resources in GetFolderPath.
        /// </summary>
        public string WebFilesPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("WebFilesPath", "\\Web Files");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("WebFilesPath", value);
            }
        }

        /// <summary>
        /// Default \Styles. GetFolderPath places XSL files here as well as CSS files.
        /// </summary>
        public string CSSPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("CSSPath", "\\Styles");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("CSSPath", value);
            }
        }

        /// <summary>
        /// Default \Charts, used for both XAPFile and XAPUpdate resources.
        /// </summary>
        public string ChartsPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("ChartsPath", "\\Charts");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("ChartsPath", value);
            }
        }

        /// <summary>
        /// This is a subfolder rather than a root folder: GetFolderPath appends it to
        /// JavascriptsPath or TypeScriptsPath. The forced leading backslash keeps that join a valid
        /// path; with the defaults, \Javascript plus \Intellisense Files gives
        /// \Javascript\Intellisense Files.
        /// </summary>
        public string JavaScriptIntellisenseSubDirectoryPath
        {
            get
            {
                string strReturn;

                strReturn = this.GetElementValue<string>("JavaScriptIntellisenseSubDirectoryPath", "\\Intellisense Files");
                if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\")) { strReturn = "\\" + strReturn; }

                return strReturn;
            }
            set
            {
                this.SetElementValue("JavaScriptIntellisenseSubDirectoryPath", value);
            }
        }

        public eMinifyMode MinifyJavascript
        {
            // Falls back to ReleaseOnly. GetMinificationSettings applies this mode to both
            // ScriptJScript and TypeScript resources.
            get { return this.GetElementValue<eMinifyMode>("MinifyJavascript", eMinifyMode.ReleaseOnly); }
            set { this.SetElementValue<eMinifyMode>("MinifyJavascript", value); }
        }

        public eMinifyMode MinifyCSS
        {
            // Falls back to ReleaseOnly and is returned for CSS resources by
            // GetMinificationSettings.
            get { return this.GetElementValue<eMinifyMode>("MinifyCSS", eMinifyMode.ReleaseOnly); }
            set { this.SetElementValue<eMinifyMode>("MinifyCSS", value); }
        }

        /// <summary>
        /// The backup flags fall back to true for HTML, CSS, JavaScript, TypeScript, XML, XSL,
        /// sitemap, report and chart files, and to false for PNG, JPG, GIF, Silverlight, ICO and
        /// custom assembly files.
        /// </summary>
        public bool BackupHTMLFiles
        {
            get { return this.GetElementValue<Boolean>("BackupHTMLFiles", true); }
            set { this.SetElementValue<Boolean>("BackupHTMLFiles", value); }
        }

        public bool BackupCSSFiles
        {
            get { return this.GetElementValue<Boolean>("BackupCSSFiles", true); }
            set { this.SetElementValue<Boolean>("BackupCSSFiles", value); }
        }

        public bool BackupJavaScriptFiles
        {
            get { return this.GetElementValue<Boolean>("BackupJavaScriptFiles", true); }
            set { this.SetElementValue<Boolean>("BackupJavaScriptFiles", value); }
        }

        public bool BackupTypeScriptFiles
        {
            get { return this.GetElementValue<Boolean>("BackupTypeScriptFiles", true); }
            set { this.SetElementValue<Boolean>("BackupTypeScriptFiles", value); }
        }

        public bool BackupXMLFiles
        {
            get { return this.GetElementValue<Boolean>("BackupXMLFiles", true); }
            set { this.SetElementValue<Boolean>("BackupXMLFiles", value); }
        }

        public bool BackupPNGFiles
        {
            get { return this.GetElementValue<Boolean>("BackupPNGFiles", false); }
            set { this.SetElementValue<Boolean>("BackupPNGFiles", value); }
        }

        public bool BackupJPGFiles
        {
            get { return this.GetElementValue<Boolean>("BackupJPGFiles", false); }
            set { this.SetElementValue<Boolean>("BackupJPGFiles", value); }
        }

        public bool BackupGIFFiles
        {
            get { return this.GetElementValue<Boolean>("BackupGIFFiles", false); }
            set { this.SetElementValue<Boolean>("BackupGIFFiles", value); }
        }

        public bool BackupSilverlightFiles
        {
            get { return this.GetElementValue<Boolean>("BackupSilverlightFiles", false); }
            set { this.SetElementValue<Boolean>("BackupSilverlightFiles", value); }
        }

        public bool BackupXSLFiles
        {
            get { return this.GetElementValue<Boolean>("BackupXSLFiles", true); }
            set { this.SetElementValue<Boolean>("BackupXSLFiles", value); }
        }

        public bool BackupICOFiles
        {
            get { return this.GetElementValue<Boolean>("BackupICOFiles", false); }
            set { this.SetElementValue<Boolean>("BackupICOFiles", value); }
        }

        public bool BackupSitemapFiles
        {
            get { return this.GetElementValue<Boolean>("BackupSitemapFiles", true); }
            set { this.SetElementValue<Boolean>("BackupSitemapFiles", value); }
        }

        public bool BackupReportFiles
        {
            get { return this.GetElementValue<Boolean>("BackupReportFiles", true); }
            set { this.SetElementValue<Boolean>("BackupReportFiles", value); }
        }

        public bool BackupCustomAssemblyFiles
        {
            get { return this.GetElementValue<Boolean>("BackupCustomAssemblyFiles", false); }
            set { this.SetElementValue<Boolean>("BackupCustomAssemblyFiles", value); }
        }

        public bool BackupChartFiles
        {
            get { return this.GetElementValue<Boolean>("BackupChartFiles", true); }
            set { this.SetElementValue<Boolean>("BackupChartFiles", value); }
        }

        /// <summary>
        /// Both automatic refresh flags fall back to true when no element is stored.
        /// </summary>
        public bool AutoRefreshProxyClassesOnMetadataChanges
        {
            get { return this.GetElementValue<Boolean>("AutoRefreshProxyClassesOnMetadataChanges", true); }
            set { this.SetElementValue<Boolean>("AutoRefreshProxyClassesOnMetadataChanges", value); }
        }

        public bool AutoRefreshIntellisenseFilesOnMetadataChanges
        {
            get { return this.GetElementValue<Boolean>("AutoRefreshIntellisenseFilesOnMetadataChanges", true); }
            set { this.SetElementValue<Boolean>("AutoRefreshIntellisenseFilesOnMetadataChanges", value); }
        }

        public eProxyClassNamingMethod ProxyClassNamingMethod
        {
            // Falls back to DisplayName when nothing is stored.
            get { return this.GetElementValue<eProxyClassNamingMethod>("ProxyClassNamingMethod", eProxyClassNamingMethod.DisplayName); }
            set { this.SetElementValue<eProxyClassNamingMethod>("ProxyClassNamingMethod", value); }
        }

        public string ProxyClassNamingPattern
        {
            // Falls back to the single placeholder {0} when no pattern is stored.
            get { return this.GetElementValue<string>("ProxyClassNamingPattern", "{0}"); }
            set { this.SetElementValue("ProxyClassNamingPattern", value); }
        }

        /// <summary>
        /// Maps a resource type to its backup flag. Data uses the custom assembly flag, ManagedPDW
        /// the report flag, and both XAPFile and XAPUpdate the chart flag. Any type not listed,
        /// such as JavaScriptIntellisense or Proxy, returns false instead of throwing.
        /// </summary>
        public bool GetBackupSettings(eResourceType Type)
        {
            switch (Type)
            {
                case eResourceType.CSS:
                    return this.BackupCSSFiles;
                case eResourceType.Data:
                    return this.BackupCustomAssemblyFiles;
                case eResourceType.GIF:
                    return this.BackupGIFFiles;
                case eResourceType.WebPage:
                    return this.BackupHTMLFiles;
                case eResourceType.ICO:
                    return this.BackupICOFiles;
                case eResourceType.ScriptJScript:
                    return this.BackupJavaScriptFiles;
                case eResourceType.JPG:
                    return this.BackupJPGFiles;
                case eResourceType.PNG:
                    return this.BackupPNGFiles;
                case eResourceType.ManagedPDW:
                    return this.BackupReportFiles;
                case eResourceType.SilverLight:
                    return this.BackupSilverlightFiles;
                case eResourceType.Sitemap:
                    return this.BackupSitemapFiles;
                case eResourceType.XAPFile:
                case eResourceType.XAPUpdate:
                    return this.BackupChartFiles;
                case eResourceType.XML:
                    return this.BackupXMLFiles;
                case eResourceType.XSL:
                    return this.BackupXSLFiles;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Only script and style types have a setting. ScriptJScript and TypeScript share
        /// MinifyJavascript, and CSS uses MinifyCSS. Every other type throws
        /// NotImplementedException, so callers must limit calls to these three types.
        /// </summary>
        public eMinifyMode GetMinificationSettings(eResourceType Type)
        {
            switch (Type)
            {
                case eResourceType.ScriptJScript:
                case eResourceType.TypeScript:
                    return this.MinifyJavascript;
                case eResourceType.CSS:
                    return this.MinifyCSS;
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Maps a resource type to its project subfolder. Image types share ImagesPath, and the
        /// IntelliSense types nest the IntelliSense subfolder under the script folder. ManagedPDW
        /// and SilverLight give an empty string, which is left without a prefix. AssemblyReference
        /// and Proxy use the proxy folder, and any unlisted type throws NotSupportedException.
        /// </summary>
        public string GetFolderPath(GaldeRel.Crm.Common2011.eResourceType FileType)
        {
            string strReturn;

            strReturn = string.Empty;

            switch (FileType)
            {
                case eResourceType.GIF:
                case eResourceType.ICO:
                case eResourceType.JPG:
                case eResourceType.PNG:
                    strReturn = this.ImagesPath;
                    break;
                case eResourceType.CSS:
                case eResourceType.XSL:
                    strReturn = this.CSSPath;
                    break;
                case eResourceType.WebPage:
                case eResourceType.XML:
                    strReturn = this.WebFilesPath;
                    break;
                case eResourceType.ScriptJScript:
                    strReturn = this.JavascriptsPath;
                    break;
                case eResourceType.TypeScript:
                    strReturn = this.TypeScriptsPath;
                    break;
                case eResourceType.JavaScriptIntellisense:
                    // A plain join that relies on both getters returning backslash-prefixed
                    // values.
                    strReturn = this.JavascriptsPath + this.JavaScriptIntellisenseSubDirectoryPath;
                    break;
                case eResourceType.TypeScriptIntellisense:
                    strReturn = this.TypeScriptsPath + this.JavaScriptIntellisenseSubDirectoryPath;
                    break;
                case eResourceType.ManagedPDW:
                    strReturn = string.Empty;
                    break;
                case eResourceType.Sitemap:
                    strReturn = this.SitemapPath;
                    break;
                case eResourceType.XAPFile:
                case eResourceType.XAPUpdate:
                    strReturn = this.ChartsPath;
                    break;
                case eResourceType.SilverLight:
                    strReturn = "";
                    break;
                case eResourceType.AssemblyReference:
                case eResourceType.Proxy:
					strReturn = this.ProxyClassesPath;
					break;
                default:
                    throw new NotSupportedException();
            }

            //Set it to start with a back slash if it doesn't
            if (!string.IsNullOrEmpty(strReturn) && !strReturn.StartsWith("\\"))
            {
                strReturn = "\\" + strReturn;
            }

            // With the default settings, XSL returns \Styles and TypeScriptIntellisense returns
            // \TypeScript\Intellisense Files.
            return strReturn;
        }

        /// <summary>
        /// Copies this instance's settings into Destination through the static overload.
        /// </summary>
        public void CopyTo(OrganizationPreferences Destination)
        {
            OrganizationPreferences.CopyTo(this, Destination);
        }

        /// <summary>
        /// Here the parameter named Destination is the source: values flow from it into this
        /// instance.
        /// </summary>
        public void CopyFrom(OrganizationPreferences Destination)
        {
            OrganizationPreferences.CopyTo(Destination, this);
        }

        /// <summary>
        /// Assigns each settable setting from Source to Destination; BaseProxyClassPath is derived
        /// and has no setter. Values are read through the getters, so a path that reads as its
        /// fallback, such as \Images, is written into Destination as stored text. A null argument
        /// throws NullReferenceException on the first assignment.
        /// </summary>
        public static void CopyTo(OrganizationPreferences Source, OrganizationPreferences Destination)
        {
            Destination.BackupChartFiles = Source.BackupChartFiles;
            Destination.BackupCSSFiles = Source.BackupCSSFiles;
            Destination.BackupCustomAssemblyFiles = Source.BackupCustomAssemblyFiles;
            Destination.BackupGIFFiles = Source.BackupGIFFiles;
            Destination.BackupHTMLFiles = Source.BackupHTMLFiles;
            Destination.BackupICOFiles = Source.BackupICOFiles;
            Destination.BackupJavaScriptFiles = Source.BackupJavaScriptFiles;
            Destination.BackupJPGFiles = Source.BackupJPGFiles;
            Destination.BackupPNGFiles = Source.BackupPNGFiles;
            Destination.BackupReportFiles = Source.BackupReportFiles;
            Destination.BackupSilverlightFiles = Source.BackupSilverlightFiles;
            Destination.BackupSitemapFiles = Source.BackupSitemapFiles;
            Destination.BackupTypeScriptFiles = Source.BackupTypeScriptFiles;
            Destination.BackupXMLFiles = Source.BackupXMLFiles;
            Destination.BackupXSLFiles = Source.BackupXSLFiles;
            Destination.ChartsPath = Source.ChartsPath;
            Destination.CSSPath = Source.CSSPath;
            Destination.ImagesPath = Source.ImagesPath;
            Destination.JavaScriptIntellisenseSubDirectoryPath = Source.JavaScriptIntellisenseSubDirectoryPath;
            Destination.JavascriptsPath = Source.JavascriptsPath;
            Destination.TypeScriptsPath = Source.TypeScriptsPath;
            Destination.MinifyCSS = Source.MinifyCSS;
            Destination.MinifyJavascript = Source.MinifyJavascript;
            Destination.SitemapPath = Source.SitemapPath;
            Destination.WebFilesPath = Source.WebFilesPath;
            Destination.ProxyClassesPath = Source.ProxyClassesPath;
            Destination.BaseProxyClassRelativePath = Source.BaseProxyClassRelativePath;
            Destination.AutoRefreshIntellisenseFilesOnMetadataChanges = Source.AutoRefreshIntellisenseFilesOnMetadataChanges;
            Destination.AutoRefreshProxyClassesOnMetadataChanges = Source.AutoRefreshProxyClassesOnMetadataChanges;
            Destination.ProxyClassNamingMethod = Source.ProxyClassNamingMethod;
            Destination.ProxyClassNamingPattern = Source.ProxyClassNamingPattern;
        }
    }
}
