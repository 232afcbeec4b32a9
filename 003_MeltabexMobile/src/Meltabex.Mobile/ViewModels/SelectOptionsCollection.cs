/*
 * Holds select options in an observable list that can start with a placeholder entry of default(T)
 * at index 0. Replace swaps the contents while keeping or dropping that first slot, and the
 * single-argument Insert places an item in culture order by Text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Meltabex.Mobile.ViewModels
{
    public class SelectOptionsCollection<T> : System.Collections.ObjectModel.ObservableCollection<SelectOption<T>>
    {
        /// <summary>
        /// Set only through Initialize; the parameterless constructor leaves it false, so Replace
        /// then drops the old first item.
        /// </summary>
        private bool addDummy;
        private string dummyText;

        public SelectOptionsCollection()
        {

        }

        public SelectOptionsCollection(bool addDummy, string dummyText = null)
        {
            Initialize(addDummy, dummyText);
        }

        public SelectOptionsCollection(IEnumerable<SelectOption<T>> collection, bool blankOption = false, string dummyText = null) : base(collection)
        {
            Initialize(blankOption, dummyText);
        }

        public SelectOptionsCollection(List<SelectOption<T>> list, bool addDummy = false, string dummyText = null) : base(list)
        {
            Initialize(addDummy, dummyText);
        }

        private void Initialize(bool dummy, string display)
        {
            addDummy = dummy;
            // A null display text becomes a single space.
            dummyText = display ?? " ";

            if (addDummy)
            {
                base.Insert(0, new SelectOption<T>(default(T), dummyText));
            }
        }

        public void ClearAll()
        {
            while (this.Any())
                this.RemoveAt(0);
        }

        public void Replace(IEnumerable<SelectOption<T>> newList)
        {
            // Removes all but index 0, appends newList, then drops the old first item unless it is
            // the placeholder. Without one, [A,B] replaced by [C,D] goes [A], [A,C,D], [C,D]; with
            // one, [-,A] becomes [-,C,D].
            var hadItem = this.Count > 0;

            while (this.Count > 1)
                this.RemoveAt(this.Count - 1);
            
            foreach (var item in newList)
            {
                base.Add(item);
            }

            if (!addDummy && hadItem)
            {
                this.RemoveAt(0);
            }
        }

        public void Insert(SelectOption<T> item)
        {
            var index = 0;
            for (index = 0; index < Count; index++)
            {
                // Stops at the first item whose Text sorts at or after the new Text, the
                // placeholder included; with [" ", Apple, Pear], Fig stops at index 2.
                if (String.Compare(this[index].Text, item.Text, StringComparison.CurrentCulture) >= 0)
                    break;
            }
            
            if (index < Count)
            {
                base.Insert(index, item);
            }
            else
            {
                base.Add(item);
            }
        }
    }
}
