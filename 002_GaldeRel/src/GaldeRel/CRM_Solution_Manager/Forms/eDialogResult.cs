/*
 * Prompt answers, including apply-to-all choices; Yes (0) is default.
 */
namespace GaldeRel.CRM_Solution_Manager.Forms
{
    public enum eDialogResult
    {
        Yes = 0,
        No = 1,
        YesToAll = 2,
        NoToAll = 3,
        YesToLinkAll = 4,
        NoToLinkAll = 5,
        Cancel = 6,
    }
}
