using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace TubeStar
{
    public static class UIHelpers
    {
        /// <summary>
        /// Fades the element out and back in, then calls back.
        /// </summary>
        public static void PlayAnimation(UIElement element, Action callback)
        {
            var animation = new DoubleAnimation (1, 0.3, TimeSpan.FromMilliseconds (150));
            animation.AutoReverse = true;
            animation.Completed += (sender, e) => callback ();
            element.BeginAnimation (UIElement.OpacityProperty, animation);
        }
    }
}
