// Stand-in for the VisualEffects animation library (outside code that no registry serves), written from its
// caller frmUpgradeToV3: Animator.Animate drives an effect's value on a control from where it is to the value
// to reach over the given time, with a WinForms timer on the control's thread, along an easing function.
using System;
using System.Windows.Forms;
using VisualEffects.Animations.Effects;
using VisualEffects.Easing;

namespace VisualEffects
{
    public static class Animator
    {
        private const int FrameInterval = 15;

        public static void Animate(Control Control, IEffect Effect, EasingDelegate Easing, int ValueToReach, int Duration)
        {
            int OriginalValue = Effect.GetCurrentValue(Control);
            DateTime Start = DateTime.Now;
            Timer FrameTimer = new Timer { Interval = FrameInterval };
            FrameTimer.Tick += (sender, e) =>
            {
                double Elapsed = Math.Min((DateTime.Now - Start).TotalMilliseconds, Duration);
                if (!Control.IsDisposed)
                {
                    int NewValue = (int)Math.Round(Easing(Elapsed, OriginalValue, ValueToReach - OriginalValue, Duration));
                    Effect.SetValue(Control, OriginalValue, ValueToReach, NewValue);
                }
                if (Control.IsDisposed || Elapsed >= Duration)
                {
                    FrameTimer.Stop();
                    FrameTimer.Dispose();
                }
            };
            FrameTimer.Start();
        }
    }
}

namespace VisualEffects.Easing
{
    /// <summary>
    /// The value at CurrentTime of a change from MinValue by Change over Duration.
    /// </summary>
    public delegate double EasingDelegate(double CurrentTime, double MinValue, double Change, double Duration);

    public static class EasingFunctions
    {
        public static double SineEaseIn(double CurrentTime, double MinValue, double Change, double Duration)
        {
            return -Change * Math.Cos(CurrentTime / Duration * (Math.PI / 2)) + Change + MinValue;
        }
    }
}

namespace VisualEffects.Animations.Effects
{
    public interface IEffect
    {
        int GetCurrentValue(Control Control);

        void SetValue(Control Control, int OriginalValue, int ValueToReach, int NewValue);
    }

    /// <summary>
    /// A form's opacity, in percent.
    /// </summary>
    public class FormFadeEffect : IEffect
    {
        public int GetCurrentValue(Control Control)
        {
            return (int)(((Form)Control).Opacity * 100);
        }

        public void SetValue(Control Control, int OriginalValue, int ValueToReach, int NewValue)
        {
            ((Form)Control).Opacity = Math.Max(0, Math.Min(100, NewValue)) / 100.0;
        }
    }
}
