namespace GaldeRel.Crm.Common2011
{
    /// <summary>
    /// Kind of a linked file or CRM record. Values 1 to 10 are CRM's webresourcetype option
    /// values (ObjectHelper casts both ways), and Unknown to CodeFile keep the numbers of the older
    /// CRMHelpers.eResourceType. A link file stores the name and reads it back with Enum.Parse, so
    /// aliases round-trip by value. Names that are case labels of one switch must keep distinct
    /// values (CS0152).
    /// </summary>
    public enum eResourceType
    {
        /// <summary>
        /// Unknown type
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Every type; a default eResourceType of 0 reads as All, not Unknown.
        /// </summary>
        All = 0,

        /// <summary>
        /// HTML Page
        /// </summary>
        HTML = 1,

        /// <summary>
        /// Stylesheet
        /// </summary>
        CSS = 2,

        /// <summary>
        /// Javascript
        /// </summary>
        Javascript = 3,

        /// <summary>
        /// XML Document
        /// </summary>
        XML = 4,

        /// <summary>
        /// PNG Image
        /// </summary>
        PNG = 5,

        /// <summary>
        /// JPG Image
        /// </summary>
        JPG = 6,

        /// <summary>
        /// GIF Image
        /// </summary>
        GIF = 7,

        /// <summary>
        /// Silverlight App
        /// </summary>
        Silverlight = 8,

        /// <summary>
        /// XSL Stylesheet
        /// </summary>
        XSL = 9,

        /// <summary>
        /// ICO Image
        /// </summary>
        ICO = 10,

        /// <summary>
        /// Sitemap navigation file
        /// </summary>
        Sitemap = 11,

        /// <summary>
        /// SSRS Report
        /// </summary>
        Report = 12,

        /// <summary>
        /// Custom Assembly
        /// </summary>
        CustomAssembly = 13,

        /// <summary>
        /// User Chart
        /// </summary>
        UserChart = 14,

        /// <summary>
        /// System Chart
        /// </summary>
        SystemChart = 15,

        /// <summary>
        /// Form File
        /// </summary>
        FormXML = 16,

        /// <summary>
        /// Code file
        /// </summary>
        CodeFile = 17,

        /// <summary>
        /// TypeScript source, published as its compiled .js
        /// </summary>
        TypeScript = 18,

        /// <summary>
        /// JavaScript intellisense file generated from a system form
        /// </summary>
        JavascriptIntellisense = 19,

        /// <summary>
        /// TypeScript intellisense file generated from a system form
        /// </summary>
        TypeScriptIntellisense = 20,

        /// <summary>
        /// Generated entity proxy class
        /// </summary>
        ProxyClass = 21,

        /// <summary>
        /// The kind HTMLFile reports. It cannot be HTML: HTM and HTML are both case labels of
        /// FileLinkBase.GetFileType, and WebPage and HTML both of IsValidFileTypeForAdd.
        /// </summary>
        WebPage = 22,

        /// <summary>
        /// Vector (SVG) image
        /// </summary>
        Vector = 23,

        /// <summary>
        /// Workflow; listed as addable, but no file kind or extension gives it.
        /// </summary>
        Workflow = 24,

        /// <summary>
        /// Legacy (XPO) name of the JavaScript intellisense kind. It cannot share
        /// JavascriptIntellisense's value, because XPO UserSettings.GetFolderPath also has Script
        /// (which is that value) as a case label.
        /// </summary>
        jScriptIntellisense = 25,

        // The web resource type queried for an HTML page (frmNewCRMFile).
        TextFile = HTML,

        StyleSheet = CSS,
        StyleSheetCSS = CSS,
        Style_Sheet = CSS,

        JavaScript = Javascript,
        JS = Javascript,
        JScript = Javascript,
        ScriptJScript = Javascript,
        ScriptJavaScript = Javascript,
        // Plain script, as opposed to Script (the intellisense kind) in the XPO extension map.
        Script_Without_AIA = Javascript,

        Xml = XML,
        Data_XML = XML,
        XAML = XML,
        // JSON data web resources; the list it is in otherwise has no data (XML) type.
        ScriptJSON = XML,

        ImagePNG = PNG,
        LogoPNG = PNG,
        // The raster image that may be added to CRM (IsValidFileTypeForAdd).
        Raster = PNG,

        ImageJPG = JPG,
        LogoJPG = JPG,

        ImageGIF = GIF,
        Image = GIF,

        SilverLight = Silverlight,
        SilverLightXAP = Silverlight,
        SilverlightPackage = Silverlight,
        // Binary package with no preview (frmPreviousVersions), beside DeployedSolution.
        ManagedSolution = Silverlight,

        Data_XSL = XSL,
        Style_Sheet_Data_Serialized = XSL,

        ImageICO = ICO,
        Icon = ICO,
        StaticImage = ICO,

        SiteMap = Sitemap,
        SiteMapXml = Sitemap,
        Site_Map = Sitemap,
        // Plain XML content previewed as text (frmPreviousVersions).
        WebResourceSet = Sitemap,

        ReportRDL = Report,
        Rdl = Report,
        RPT = Report,
        // Backup flag and empty folder path of reports (OrganizationPreferences).
        ManagedPDW = Report,
        // Empty folder path, as reports have (XPO UserSettings).
        Theme = Report,
        // The kind whose record has "ispersonal" (frmEditCRMFile, like Report in frmNewCRMFile).
        PersonalView = Report,
        // Makes .rdl files addable; 12 is also CRM's webresourcetype value for RESX.
        ResX = Report,

        Assembly = CustomAssembly,
        PluginAssembly = CustomAssembly,
        // Plug-in kinds kept in CRM when the project file is removed.
        WorkflowAssembly = CustomAssembly,
        PluginStep = CustomAssembly,
        // Backup flag of custom assemblies; an assembly is built, never downloaded.
        Data = CustomAssembly,
        DataFile = CustomAssembly,
        // Binary with no preview (frmPreviousVersions).
        DeployedSolution = CustomAssembly,

        Chart = UserChart,
        // Backup flag and chart folder (OrganizationPreferences).
        XAPFile = UserChart,
        // A record fetched through its own entity when downloaded (GetFileFromCRM).
        EmailTemplate = UserChart,

        ChartData = SystemChart,
        SavedQueryVisualization = SystemChart,
        // Backup flag and chart folder (OrganizationPreferences).
        XAPUpdate = SystemChart,

        FormXml = FormXML,

        Code = CodeFile,
        // Also a folder of proxy classes (OrganizationPreferences.GetFolderPath).
        AssemblyReference = CodeFile,
        // Base64 text previewed in the browser (frmPreviousVersions).
        RichText = CodeFile,

        TypeScriptFile = TypeScript,
        // Addable, but never downloaded (menus in CRM_Solution_ManagerPackage.QueryStatus).
        JScriptServer = TypeScript,
        // Script text previewed like JS (frmPreviousVersions).
        CustomScript = TypeScript,

        JavaScriptIntellisense = JavascriptIntellisense,
        CRMJavascriptIntellisense = JavascriptIntellisense,
        // The form the file is generated from.
        SystemForm = JavascriptIntellisense,
        // Generated from the form's objecttypecode (frmAddProjectItems, DownloadFilesFromCRM).
        Script = JavascriptIntellisense,
        // Client-side script; never published.
        JScriptClient = JavascriptIntellisense,
        // Files re-downloaded after a metadata refresh; only intellisense files are IAutoUpdate.
        IconVectorData = JavascriptIntellisense,

        TSConfig = TypeScriptIntellisense,
        TypeScriptDefinition = TypeScriptIntellisense,
        // Definition library; never published.
        Library = TypeScriptIntellisense,
        // Files re-downloaded after a metadata refresh; only intellisense files are IAutoUpdate.
        IconPNG = TypeScriptIntellisense,

        Proxy = ProxyClass,
        ServiceContext = ProxyClass,

        HTM = WebPage,
        HtmlWebpage = WebPage,
        ClassicWebpage = WebPage,
        Webresource = WebPage,
        // Text to decode on revert (CRM_Solution_ManagerPackage.Download), where HTML alone misses HTMLFile.
        Xaml = WebPage,

        Vector_Image = Vector
    }
}
