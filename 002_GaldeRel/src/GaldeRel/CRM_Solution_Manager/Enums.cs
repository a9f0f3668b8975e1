/*
 * Enumerations shared across the package for plugin assemblies, pipeline steps, debugging,
 * minification, proxy generation and project kinds. Several members carry EnumDisplayValue
 * attributes that supply their text labels. Every value is explicit, so the numbers define each
 * member, not the declaration order.
 */
using System;

namespace GaldeRel.CRM_Solution_Manager
{
    /// <summary>
    /// No member is 0, so default(eAssemblyIsolationMode) is not a named value. The same holds for
    /// the other enums here that start at 1.
    /// </summary>
    public enum eAssemblyIsolationMode
    {
        None = 1,
        Sandbox = 2,
    }

    public enum eAssemblySourceType
    {
        Database = 0,
        Disk = 1,
        GAC = 2,
    }

    public enum eAssemblyViewMode
    {
        Assembly = 0,
        Entity = 1,
        Message = 2,
    }

    /// <summary>
    /// The flags are distinct powers of two, so they combine with |. All is 31, which is
    /// 1+2+4+8+16. A new flag would take 32, and All would then need to be 63 to keep covering
    /// every flag.
    /// </summary>
    [Flags]
    public enum eCRMFileReferences
    {
        Client = 1,
        Deployment = 2,
        Proxy = 4,
        SDK = 8,
        Workflow = 16,
        All = 31,
    }

    public enum eCRMFileStorageType
    {
        StringContent = 1,
        Base64StringContent = 2,
    }

    public enum eClassType
    {
        Plugin = 0,
        Workflow = 1,
    }

    public enum eDebugType
    {
        [CustomControls.EnumDisplayValue("None", null)]
        None = 0,
        [CustomControls.EnumDisplayValue("Create Entity", null)]
        CreateEntity = 1,
        [CustomControls.EnumDisplayValue("Edit Entity", null)]
        EditEntity = 2,
        [CustomControls.EnumDisplayValue("Open Web Resource Directly", null)]
        OpenWebResource = 3,
        [CustomControls.EnumDisplayValue("Custom URL", null)]
        CustomURL = 4,
    }

    public enum eDeploymentType
    {
        Server = 0,
        Offline = 1,
        Both = 2,
    }

    /// <summary>
    /// Unknown is -1, so default(eImageType) is PreImage (0), not Unknown.
    /// </summary>
    public enum eImageType
    {
        Unknown = -1,
        PreImage = 0,
        PostImage = 1,
        Both = 2,
    }

    public enum eLicenseAction
    {
        Activate = 0,
        RequestTrial = 1,
    }

    public enum eMinifyMode
    {
        [CustomControls.EnumDisplayValue("Never", null)]
        Never = 0,
        [CustomControls.EnumDisplayValue("Only in Release Mode", null)]
        ReleaseOnly = 1,
        [CustomControls.EnumDisplayValue("Always", null)]
        Always = 2,
    }

    /// <summary>
    /// Synchronous is 0 even though it is listed second, so it is the default value.
    /// </summary>
    public enum ePipelineExecutionMode
    {
        Asynchronous = 1,
        Synchronous = 0,
    }

    /// <summary>
    /// PostOperation2011 (40) and PostOperation40 (50) share the label Post-Operation, so a member
    /// cannot be recovered from its label alone.
    /// </summary>
    public enum ePipelineExecutionStage
    {
        [CustomControls.EnumDisplayValue("Pre-Validation", null)]
        PreValidation = 10,
        [CustomControls.EnumDisplayValue("Pre-Operation", null)]
        PreOperation2011 = 20,
        [CustomControls.EnumDisplayValue("Post-Operation", null)]
        PostOperation2011 = 40,
        [CustomControls.EnumDisplayValue("Post-Operation", null)]
        PostOperation40 = 50,
    }

    public enum eProgrammingLanguage
    {
        Unknown = 0,
        CSharp = 1,
        VB = 2,
    }

    public enum eProxyClassNamingMethod
    {
        DisplayName = 1,
        LogicalName = 2,
    }

    public enum eProxyType
    {
        Primary = 1,
        Secondary = 2,
    }

    public enum eVisualStudioProjectType
    {
        ClassLibrary = 0,
        WebProject = 1,
        Silverlight = 2,
        ReportProject = 3,
        ApplicationProject = 4,
        Other = 5,
    }
}
