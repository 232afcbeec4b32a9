/*
 * Lets a bound IsVisible value show or hide a toolbar item by adding it to or removing it from its
 * page's ToolbarItems on the main thread.
 */
using Xamarin.Forms;

namespace Meltabex.Mobile.Controls
{
    public class BindableToolbarItem : ToolbarItem
    {
        public static readonly BindableProperty IsVisibleProperty =
            BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(BindableToolbarItem), true, BindingMode.OneWay, propertyChanged: OnIsVisibleChanged);

        public bool IsVisible
        {
            get => (bool)GetValue(IsVisibleProperty);
            set => SetValue(IsVisibleProperty, value);
        }

        private static void OnIsVisibleChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var item = (BindableToolbarItem)bindable;
            // Without a Page parent there is no list to change, so the new value is not applied.
            if (!(item.Parent is Page page))
            {
                return;
            }

            var items = page.ToolbarItems;
            // The lambda rereads IsVisible when it runs, so quick toggles settle on the last
            // value, and the Contains checks keep the item from being listed twice.
            Device.BeginInvokeOnMainThread(() =>
            {
                if (item.IsVisible && !items.Contains(item))
                {
                    items.Add(item);
                }
                else if (!item.IsVisible && items.Contains(item))
                {
                    items.Remove(item);
                }
            });
        }
    }
}
