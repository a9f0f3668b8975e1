/// <summary>
/// Depths from NA (-2) to Organization (3); default is User.
/// </summary>
public enum ePrivilegeDepth
{
    NA = -2,
    None = -1,
    User = 0,
    BusinessUnit = 1,
    ParentChildBusinessUnit = 2,
    Organization = 3,
}
