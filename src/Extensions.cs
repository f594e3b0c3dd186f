/*
 * Runs a given action on a reference only when that reference is not null.
 */
using System;

namespace SmoothSlider
{
    public static class Extensions
    {
        public static void IfNotNull<T>(this T item, Action<T> action) where T : class
        {
            if (item != null)
            {
                action(item);
            }
        }
    }
}
