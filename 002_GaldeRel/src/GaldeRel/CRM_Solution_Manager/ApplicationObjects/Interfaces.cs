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

    internal interface IMinifiable
    {
        eMinifyMode MinifyMode { get; set; }

        string GetMinifiedFileContent();
    }
}
