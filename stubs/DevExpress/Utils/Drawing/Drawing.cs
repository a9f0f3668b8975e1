// Stand-in for DevExpress.Utils.Drawing (GraphicsCache, ObjectInfoArgs, ObjectPainter, ObjectState): what a custom
// draw handler gets to paint an object itself.
using System;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    [Flags]
    public enum ObjectState
    {
        Normal = 0,
        Hot = 1,
        Pressed = 2,
        Disabled = 4,
        Selected = 8
    }

    /// <summary>
    /// Wraps the Graphics a painter draws on; disposing the cache leaves the Graphics to its owner.
    /// </summary>
    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics Graphics)
        {
            this.Graphics = Graphics;
        }

        public Graphics Graphics { get; private set; }

        public void Dispose()
        {
            Graphics = null;
        }
    }

    /// <summary>
    /// What a painter draws: its bounds and state, and the Graphics to draw on.
    /// </summary>
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }

        public ObjectState State { get; set; }

        public Graphics Graphics { get; set; }
    }

    public abstract class ObjectPainter
    {
        public abstract void DrawObject(ObjectInfoArgs e);
    }
}
