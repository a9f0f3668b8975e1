using System;

namespace CRM_Solution_Manager_Common.XMLObjects
{
    /// <summary>
    /// The clients a sub-area is shown in: the names of a SubArea's Client attribute, for example
    /// Client="Outlook,Web".
    /// </summary>
    [Flags]
    public enum eClient
    {
        NoneSpecified = 0,

        All = 1,

        Outlook = 2,

        OutlookLaptopClient = 4,

        OutlookWorkstationClient = 8,

        Web = 16
    }
}
