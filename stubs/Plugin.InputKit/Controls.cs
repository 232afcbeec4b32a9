// Stand-in for Plugin.InputKit: the SelectionView (single check-box selection) and the CheckBox, as bindable views the screen shows and acts on.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Plugin.InputKit.Shared.Controls
{
    public enum SelectionType { Button, RadioButton, CheckBox, SingleCheckBox, MultipleCheckBox }

    public class SelectionView : View, IScreenItems
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(SelectionView));
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SelectionView), null, BindingMode.TwoWay);
        public static readonly BindableProperty ItemDisplayBindingProperty = BindableProperty.Create(nameof(ItemDisplayBinding), typeof(BindingBase), typeof(SelectionView));

        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public BindingBase ItemDisplayBinding { get => (BindingBase)GetValue(ItemDisplayBindingProperty); set => SetValue(ItemDisplayBindingProperty, value); }
        public SelectionType SelectionType { get; set; }
        public int ColumnNumber { get; set; } = 2;

        public IReadOnlyList<string> Items => (ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>()).Select(Text).ToList();

        string Text(object item)
        {
            // Only the binding's property path is followed, by reflection, and converters and
            // string formats are ignored, unlike a Xamarin.Forms binding.
            var path = (ItemDisplayBinding as Binding)?.Path;
            if (string.IsNullOrEmpty(path) || path == ".") return item?.ToString();
            object value = item;
            foreach (var name in path.Split('.')) value = value?.GetType().GetProperty(name)?.GetValue(value);
            return value?.ToString();
        }

        public string Describe() => string.Join("  ", (ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>()).Select(i => (Equals(i, SelectedItem) ? "(x) " : "( ) ") + Text(i)));

        /// <summary>
        /// Selecting by index needs a non-null ItemsSource and an index in range; otherwise this
        /// throws.
        /// </summary>
        public void Activate(int index) => SelectedItem = ItemsSource[index];
    }

    public class CheckBox : View, IScreenItems
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(CheckBox));
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        public IReadOnlyList<string> Items => new[] { Text };

        public string Describe() => (IsChecked ? "[x] " : "[ ] ") + Text;

        public void Activate(int index) => IsChecked = !IsChecked;
    }
}
