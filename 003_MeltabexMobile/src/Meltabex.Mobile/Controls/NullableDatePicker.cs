/*
 * Derives a date picker type that adds nothing to the Xamarin.Forms DatePicker.
 */
using Xamarin.Forms;

namespace Meltabex.Mobile.Controls
{
    public class NullableDatePicker : DatePicker
    {
    }
}
