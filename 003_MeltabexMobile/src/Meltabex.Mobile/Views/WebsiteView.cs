/*
 * A page that takes the given title and fills its whole content with a WebView loading the given
 * address.
 */
using Xamarin.Forms;

namespace Meltabex.Mobile.Views
{
    class WebsiteView : ContentPage
    {
        public WebsiteView(string site, string title)
        {
            Title = title;

            WebView browser = new WebView
            {
                Source = new UrlWebViewSource { Url = site }
            };

            Content = browser;
        }
    }
}
