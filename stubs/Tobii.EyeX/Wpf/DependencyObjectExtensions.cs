// Stand-in for the EyeX SDK WPF visual-tree helper (Tobii.EyeX.Wpf): finds the nearest visual ancestor of a type.
using System.Windows;
using System.Windows.Media;

namespace Tobii.EyeX.Wpf
{
    public static class DependencyObjectExtensions
    {
        public static T FindAncestor<T>(this DependencyObject element) where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent(element);
            while (parent != null && !(parent is T))
            {
                parent = VisualTreeHelper.GetParent(parent);
            }

            return (T)parent;
        }
    }
}
