/*
 * Adds the Android implementations to the shared Prism container. The NFC service made by the
 * activity is registered as that same instance, so intents the activity forwards reach the object
 * the app resolves.
 */
using Meltabex.Mobile.Android.Services;
using Prism;
using Prism.Ioc;

namespace Meltabex.Mobile.Android
{
    /// <summary>
    /// The platform's services for the app's container.
    /// </summary>
    public class AndroidInitializer : IPlatformInitializer
    {
        private readonly NfcService nfcService;

        public AndroidInitializer(NfcService nfcService)
        {
            this.nfcService = nfcService;
        }

        public void RegisterTypes(IContainerRegistry containerRegistry)
        {
            containerRegistry.RegisterInstance<INfcService>(nfcService);
            // Registered under a name, so it can sit beside the app's "SoftBarcodeService"
            // registration, and callers pick a scanner by that name.
            containerRegistry.RegisterSingleton<IBarcodeService, ChainwayBarcodeService>("ChainwayBarcodeService");
        }
    }
}
