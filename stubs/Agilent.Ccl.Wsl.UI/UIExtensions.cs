// Stand-in: a small working replacement for the Agilent.Ccl.Wsl.UI.Extensions namespace of another
// library that can't be had here. It holds only the two extension methods the About box calls.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Agilent.Ccl.Wsl.UI.Extensions
{
    /// <summary>
    /// Extension methods for searching the visual tree and the cells of a grid.
    /// </summary>
    public static class UIExtensions
    {
        /// <summary>
        /// Returns the first descendant of type T in the visual tree, depth first, or null.
        /// </summary>
        public static T FindDescendant<T>(this DependencyObject element) where T : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                T found = child as T ?? child.FindDescendant<T>();
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Returns the grid's children of type T whose cells, spans included, cover the row and column.
        /// </summary>
        public static IList<T> GetElements<T>(this Grid grid, int row, int column) where T : UIElement
        {
            return grid.Children.OfType<T>()
                .Where(child => Grid.GetRow(child) <= row && row < Grid.GetRow(child) + Grid.GetRowSpan(child)
                    && Grid.GetColumn(child) <= column && column < Grid.GetColumn(child) + Grid.GetColumnSpan(child))
                .ToList();
        }
    }
}
