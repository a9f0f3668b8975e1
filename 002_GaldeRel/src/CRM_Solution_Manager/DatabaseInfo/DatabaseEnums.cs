/*
 * Enumerations for connection settings: the authentication kind, the database engine and the
 * result of a connection test. eDatabaseType starts at 1, so its default value 0 names no member.
 */
namespace CRM_Solution_Manager.DatabaseInfo
{
    public enum eAuthenticationType
    {
        WindowsAuthentication = 0,
        DatabaseAuthentication = 1,
    }

    public enum eDatabaseType
    {
        MSAccess = 1,
        SQLServer = 2,
        SQLServerCE = 3,
    }

    public enum eTestConnectionResult
    {
        Success = 0,
        ServerNotPresent = 1,
        DatabaseNotPresent = 2,
        AuthenticationError = 3,
        DatabaseNotSupported = 4,
        GeneralError = 5,
    }
}
