/*
 * Replaces the contents of an ObservableCollection in place, so anything bound to that same
 * instance sees the change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Plugin.Settings.Abstractions;
using Prism.Navigation;
using Xamarin.Forms;

namespace Meltabex.Mobile.Extensions
{
    /// <summary>
    /// Common Extensions
    /// </summary>
    public static class CommonExtensions
    {
        /// <summary>
        /// Empties source by removing index 0 until nothing is left, then appends newItems in
        /// order. Each removal and each add raises its own change notification. A null source
        /// throws before anything is removed.
        /// </summary>
        public static void ReplaceWithRemoveLoop<T>(this ObservableCollection<T> source, IEnumerable<T> newItems)
        {
            if (source == null)
            {
                throw new ArgumentNullException(nameof(source));
            }

            while (source.Any())
            {
                source.RemoveAt(0);
            }

            foreach (var newItem in newItems)
            {
                source.Add(newItem);
            }
        }
    }
}
