namespace GaldeRel.CRM_Solution_Manager.ApplicationObjects
{
    internal interface IAutoUpdate
    {
        bool AutoRefreshOnChanges { get; set; }
    }

    internal interface IDebuggable
    {
        DebugInfo DebugInfo { get; set; }
    }

    /// <summary>
    /// Marks the files that are published to CRM when they are saved.
    /// </summary>
    internal interface IPublishOnSave
    {
    }

    internal interface IMinifiable
    {
        eMinifyMode MinifyMode { get; set; }

        string GetMinifiedFileContent();
    }
}
