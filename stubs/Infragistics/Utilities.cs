// Stand-in for Infragistics' WPF Utilities, which no registry here serves: only the method that MainWindow calls.
using System;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>
        /// Returns the first element below the given one in its visual tree, depth first, whose type is the given type
        /// or, where allowSubclasses is true, derives from it; null where there is none.
        /// </summary>
        public static DependencyObject GetDescendantFromType(DependencyObject parent, Type type, bool allowSubclasses)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child.GetType() == type || (allowSubclasses && type.IsInstanceOfType(child)))
                {
                    return child;
                }

                DependencyObject descendant = GetDescendantFromType(child, type, allowSubclasses);
                if (descendant != null)
                {
                    return descendant;
                }
            }

            return null;
        }
    }
}
