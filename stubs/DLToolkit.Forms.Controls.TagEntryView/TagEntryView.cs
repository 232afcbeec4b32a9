// Stand-in for DLToolkit.Forms.Controls.TagEntryView: a bindable view of tags; tapping a tag runs TagTappedCommand with it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DLToolkit.Forms.Controls
{
    public class TagEntryView : View, IScreenItems
    {
        public static readonly BindableProperty TagItemsProperty = BindableProperty.Create(nameof(TagItems), typeof(IList), typeof(TagEntryView));
        public static readonly BindableProperty TagTappedCommandProperty = BindableProperty.Create(nameof(TagTappedCommand), typeof(ICommand), typeof(TagEntryView));

        public IList TagItems { get => (IList)GetValue(TagItemsProperty); set => SetValue(TagItemsProperty, value); }
        public ICommand TagTappedCommand { get => (ICommand)GetValue(TagTappedCommandProperty); set => SetValue(TagTappedCommandProperty, value); }
        public DataTemplate TagItemTemplate { get; set; }
        /// <summary>
        /// These flags do nothing here because the stub has no entry box, unlike the library view,
        /// where typing and pressing return adds a tag.
        /// </summary>
        public bool ShowEntryBox { get; set; } = true;
        public bool AllowKeyboardReturnToAddNewTag { get; set; } = true;

        public IReadOnlyList<string> Items => (TagItems?.Cast<object>() ?? Enumerable.Empty<object>()).Select(t => t?.ToString()).ToList();

        public string Describe() => "Tags: " + string.Join(" ", Items.Select(t => "[" + t + "]"));

        public void Activate(int index)
        {
            var tag = TagItems[index];
            if (TagTappedCommand != null && TagTappedCommand.CanExecute(tag)) TagTappedCommand.Execute(tag);
        }
    }
}
