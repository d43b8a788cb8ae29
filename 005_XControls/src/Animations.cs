/*
 * Extension method that starts an animation on a UI element's opacity, from a start value to a
 * target value over the given number of milliseconds.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace XControls
{
    public static class Animations
    {
        public static void Fade(this UIElement control, double sourceOpacity, double targetOpacity, int milliseconds)
        {
            control.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(sourceOpacity, targetOpacity, new Duration(TimeSpan.FromMilliseconds(milliseconds))));
        }
    }
}
