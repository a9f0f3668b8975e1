using Microsoft.Xrm.Sdk;
using Microsoft.Xrm.Sdk.Messages;
using Microsoft.Xrm.Sdk.Metadata;
using Microsoft.Xrm.Sdk.Query;
using System.Dynamic;

namespace CRM_Solution_Manager_Common.ProxyClasses
{
    /// <summary>
    /// Says whether a limit check concerns text or a number.
    /// </summary>
    public enum eErrorType
    {
        Text,
        Number
    }

    /// <summary>
    /// Tells what to do when text breaks a rule: skip it, join it, or throw.
    /// </summary>
    public enum eTextOptions
    {
        Ignore,
        Concatenate,
        ThrowError
    }

    /// <summary>
    /// Sets, for each of the min and max bounds, whether a value outside it is corrected, ignored
    /// or thrown.
    /// </summary>
    public enum eNumberOptions
    {
        Ignore,
        CorrectMinIgnoreMax,
        CorrectMinThrowMax,
        CorrectMaxIgnoreMin,
        CorrectMaxThrowMin,
        CorrectMinAndMax,
        ThrowError
    }
}
