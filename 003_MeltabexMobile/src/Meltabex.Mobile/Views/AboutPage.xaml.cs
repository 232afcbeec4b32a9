/*
 * Code-behind for an about page. It makes three named XAML elements tappable, and each tap pushes
 * an in-app browser page showing a social profile. Init must run after InitializeComponent,
 * because that call creates the named elements Init uses. The view-model constructor chains to the
 * parameterless one and then sets the binding context.
 */
using Meltabex.Mobile.ViewModels;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AboutPage : ContentPage
	{
        public AboutPage()
		{
			InitializeComponent();
			Init ();
		}

	    public AboutPage(AboutViewModel viewModel) : this()
	    {
	        BindingContext = viewModel;
	    }

		private void Init()
		{
			twitter.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () => {
					await Navigation.PushAsync(new WebsiteView("https://m.twitter.com/meltabex", "@meltabex"))
						.ConfigureAwait(false);
				})
			});

			facebook.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () => {
					await Navigation.PushAsync(new WebsiteView("https://facebook.com/meltabex", "@Meltabex"))
						.ConfigureAwait(false);
				})
			});

			instagram.GestureRecognizers.Add(new TapGestureRecognizer
			{
				Command = new Command(async () =>
				{
					await Navigation.PushAsync(new WebsiteView("https://instagram.com/meltabex", "@Meltabex"))
						.ConfigureAwait(false);
				})
			});
		}
	}
}
