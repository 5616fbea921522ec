/*
 * Fades a control's opacity between two whole-number values over half a second, then calls the
 * given handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Editor.Application.ExControl.AnimationBox
{
    public class OpacityAnimation
    {
        public static void OpacityStory(System.Windows.Controls.Control control, int startValue, int endValue, EventHandler handler)
        {
            DoubleAnimation da = new DoubleAnimation(startValue, endValue, new Duration(TimeSpan.FromSeconds(0.5)));
            // Stop returns opacity to its base value once the animation finishes, so the handler
            // must set opacity to keep the end state.
            da.FillBehavior = FillBehavior.Stop;
            da.Completed += handler;
            control.BeginAnimation(System.Windows.Controls.Control.OpacityProperty, da);
        }
    }
}
