// Stand-in for DevExpress.Utils.Menu.IDXMenuManager: what an editor's MenuManager (a BarManager) is.
namespace DevExpress.Utils.Menu
{
    public interface IDXMenuManager
    {
    }
}
