// Stand-in for DevExpress.Utils.DXMouseEventArgs: mouse arguments that a handler can mark as handled.
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons Button, int Clicks, int X, int Y, int Delta) : base(Button, Clicks, X, Y, Delta)
        {
        }

        public bool Handled { get; set; }

        /// <summary>
        /// The same arguments as DXMouseEventArgs: the given object when it already is one, else a copy.
        /// </summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            DXMouseEventArgs Args = e as DXMouseEventArgs;
            if (Args != null)
            {
                return Args;
            }
            return new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}
