/*
 * Builds the password-reset page from its compiled XAML, then shows the app version from a
 * platform-specific service in a label.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPasswordPage : ContentPage
    {
        public ResetPasswordPage()
        {
            InitializeComponent();

            IPlatformInfo info = DependencyService.Get<IPlatformInfo>(DependencyFetchTarget.GlobalInstance);
            // This must follow InitializeComponent, because versionLabel is only assigned once the
            // XAML has loaded.
            versionLabel.Text = "V. " + info.AppVersion;
        }
    }
}
