/*
 * Declares an internal class with no members.
 */
using System.Security.AccessControl;
using System.Security.Permissions;
#pragma warning disable 1591
namespace GaldeRel.CRM_Solution_Manager.Helpers
{
  internal class MAPIHelper
  {
  }
}
