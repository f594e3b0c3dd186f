/*
 * Extension methods that walk the visual tree lazily, downward through descendants or upward
 * through ancestors of an element.
 */
namespace SmoothSlider
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    public static class VisualTreeEnumeration
    {
        public static IEnumerable<DependencyObject> Descendents(this DependencyObject root)
        {
            return root.Descendents(Int32.MaxValue);
        }

        /// <summary>
        /// Depth-first pre-order: each child is yielded before its own subtree. Depth 0 yields only
        /// direct children, depth 1 adds grandchildren, and so on.
        /// </summary>
        public static IEnumerable<DependencyObject> Descendents(this DependencyObject root, int depth)
        {
            int count = VisualTreeHelper.GetChildrenCount(root);

            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                yield return child;

                if (depth > 0)
                {
                    foreach (DependencyObject descendent in child.Descendents(depth - 1))
                    {
                        yield return descendent;
                    }
                }
            }
        }

        /// <summary>
        /// Yields the parent chain up to the top of the tree, not including the starting element.
        /// </summary>
        public static IEnumerable<DependencyObject> Ancestors(this DependencyObject root)
        {
            DependencyObject current = VisualTreeHelper.GetParent(root);

            while (current != null)
            {
                yield return current;
                current = VisualTreeHelper.GetParent(current);
            }
        }

    }
}
