/*
 * Hides and restores TableView sections and cells by removing them from the live table model and
 * reinserting them later where they were. Hidden sections are keyed to their index in the full
 * list of sections, hidden ones included, so they can be shown again in any order. Hidden cells
 * keep their index within their section. Hiding something not in the table, or showing something
 * not hidden, does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Meltabex.Mobile.Behaviors
{
    class TableViewDecorator
    {
        readonly TableView tableDecorated;
        /// <summary>
        /// Maps each hidden section to its index among all sections, counting the hidden ones too.
        /// </summary>
        readonly Dictionary<TableSection, int> hiddenSections = new Dictionary<TableSection, int>();
        readonly Dictionary<Cell, Tuple<TableSection, int>> hiddenCells = new Dictionary<Cell, Tuple<TableSection, int>>();

        public TableViewDecorator(TableView table)
        {
            tableDecorated = table;
        }

        public void HideSection(TableSection section)
        {
            int index = GetIndex(section);

            if (index <= -1)
                return;

            tableDecorated.Root.RemoveAt(index);
            // Converts the visible index into a full one, and the ascending order matters: with
            // full indices 1 and 2 hidden, visible index 1 becomes 2 and then 3, but checking 2
            // first would skip it and give 2.
            foreach (var hidden in hiddenSections.Values.OrderBy(i => i))
                if (hidden <= index)
                    index++;
            hiddenSections.Add(section, index);
        }

        public void ShowSection(TableSection section)
        {
            if (hiddenSections.ContainsKey(section))
            {
                // Subtracts the hidden sections that sit before it; for example, stored index 3
                // with index 1 still hidden inserts at 2.
                tableDecorated.Root.Insert(hiddenSections[section] - hiddenSections.Values.Count(i => i < hiddenSections[section]), section);
                hiddenSections.Remove(section);
            }
        }

        int GetIndex(TableSection section)
        {
            var index = -1;

            for (var i = 0; i < tableDecorated.Root.Count; i++)
            {
                if (tableDecorated.Root[i] == section)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        int GetIndex(TableSection section, Cell cell)
        {
            var index = -1;

            for (var i = 0; i < section.Count; i++)
            {
                if (section[i] == cell)
                {
                    index = i;
                    break;
                }
            }

            return index;
        }

        public void HideCell(TableSection section, Cell cell)
        {
            int index = GetIndex(section, cell);

            if (index <= -1)
                return;

            hiddenCells.Add(cell, new Tuple<TableSection, int>(section, index));
            section.RemoveAt(index);
        }

        public void ShowCell(TableSection section, Cell cell)
        {
            if (hiddenCells.ContainsKey(cell))
            {
                // Uses the position recorded at hide time, with no adjustment for other cells
                // hidden since.
                section.Insert(hiddenCells[cell].Item2, cell);
                hiddenCells.Remove(cell);
            }
        }

        public TableRoot GetRoot()
        {
            return tableDecorated.Root;
        }
    }
}
