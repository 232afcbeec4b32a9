/*
 * Backs an asset detail page: it loads one asset and its events, and offers editing, attachments
 * and toggling the asset between active and inactive. InitializeAsync loads the asset by the
 * "AssetId" parameter and fetches the events only after the asset has loaded. When the user
 * returns from a child page, OnNavigatedTo reloads just the asset so that edits show up. IsBusy
 * works both as the loading indicator and as a guard that stops a second activate or deactivate
 * call from starting while one is already running. The toggle asks for confirmation, calls the
 * asset service, and on success navigates back and shows a toast.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.RequestsFilters;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Base;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class AssetShowViewModel : PrismBaseViewModel
    {
        private readonly IApiAssetService apiAssetService;
        private readonly IApiEventService apiEventService;

        /// <summary>
        /// Stays null until InitializeAsync succeeds; the commands and the back-navigation reload
        /// all read Asset.Id, so they depend on a loaded asset.
        /// </summary>
        private AssetDetailsDto asset;
        private IEnumerable<EventDto> events;
        private bool isEngineer;
        private Command editAssetCommand;
        private Command showAttachmentsCommand;
        private Command activeToggleAssetCommand;

        public AssetShowViewModel(
            INavigationService navigationService,
            JwtAuthService authService,
            IApiAssetService apiAssetService,
            IApiEventService apiEventService,
            ILogService log)
            : base(navigationService, log)
        {
            this.apiAssetService = apiAssetService;
            this.apiEventService = apiEventService;
            IsEngineer = authService.IsEngineer();
        }

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters).ConfigureAwait(false);

            // IsBusy is cleared on the early return and at the end, so the busy indicator stops in
            // both cases.
            IsBusy = true;

            if (parameters.TryGetValue("AssetId", out Guid assetId))
            {
                ServiceResult<AssetDetailsDto> assetResult = await apiAssetService.GetAssetAsync(assetId).ConfigureAwait(false);

                // If the asset cannot be fetched, the events are not requested and both Asset and
                // Events keep their previous values.
                if (!assetResult.IsSuccess)
                {
                    IsBusy = false;
                    return;
                }

                Asset = assetResult.Data;

                // Events are filtered by the same asset id; if this call fails, the asset is still
                // shown and Events stays unchanged.
                ServiceResult<IEnumerable<EventDto>> eventsResult = await apiEventService.SearchEventsAsync(new EventFilters { AssetId = assetId }).ConfigureAwait(false);

                if (eventsResult.IsSuccess)
                {
                    Events = eventsResult.Data;
                }
            }

            IsBusy = false;
        }

        /// <summary>
        /// Declared async void because it overrides a void method, so callers cannot await the
        /// reload.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // user gone back from the child page
            if (parameters.IsBack())
            {
                IsBusy = true;
                try
                {
                    // Id is nullable, so .Value is used to get the Guid the service expects.
                    ServiceResult<AssetDetailsDto> result = await apiAssetService.GetAssetAsync(Asset.Id.Value).ConfigureAwait(false);
                    if (!result.IsSuccess)
                    {
                        // Returning inside the try still runs the finally block, so IsBusy is
                        // reset on failure as well.
                        return;
                    }

                    Asset = result.Data;
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }

        public bool IsEngineer
        {
            get => isEngineer;
            set => SetProperty(ref isEngineer, value);
        }

        public AssetDetailsDto Asset
        {
            get => asset;
            set => SetProperty(ref asset, value);
        }

        public IEnumerable<EventDto> Events
        {
            get => events;
            set => SetProperty(ref events, value);
        }

        public Command EditAssetCommand => editAssetCommand
                                           ?? (editAssetCommand = new Command(async () =>
                                           {
                                               try
                                               {
                                                   // The edit page receives only the asset id; if
                                                   // navigation fails, the error is logged and a
                                                   // generic message is shown.
                                                   await NavigationService.SafeNavigateAsync("AssetEditPage", new NavigationParameters { { "AssetId", Asset.Id } }).ConfigureAwait(false);
                                               }
                                               catch (Exception e)
                                               {
                                                   Log.Error(null, e);
                                                   ShowErrorMessage();
                                               }
                                           }));

        public Command ShowAttachmentsCommand => showAttachmentsCommand
                                                 ?? (showAttachmentsCommand = new Command(async () =>
                                                 {
                                                     try
                                                     {
                                                         // The attachments page receives both the asset id
                                                         // and its category id.
                                                         await NavigationService.SafeNavigateAsync("AttachmentsPage",
                                                             new NavigationParameters
                                                             {
                                                                 {"AssetId", Asset.Id},
                                                                 {"CategoryId", Asset.CategoryId}
                                                             }).ConfigureAwait(false);
                                                     }
                                                     catch (Exception e)
                                                     {
                                                         Log.Error(null, e);
                                                         ShowErrorMessage();
                                                     }
                                                 }));

        public Command ActiveToggleAssetCommand => activeToggleAssetCommand
                                                   ?? (activeToggleAssetCommand = new Command(ExecuteActiveToggleAssetCommand));

        /// <summary>
        /// Declared async void because it is the Command's handler delegate. The prompt depends on
        /// the current state: an active asset gets the deactivation question, while an inactive one
        /// gets the activation question, which warns that the asset may be moved. Answering "No"
        /// does nothing.
        /// </summary>
        private async void ExecuteActiveToggleAssetCommand()
        {
            string confirmText = Asset.IsActive
                ? "Do you really want to make this asset inactive?"
                : "Your asset will be moved/transfered to your current location if it is located in an inactive location." + Environment.NewLine +
                  "Do you really want to make this asset active?";

            if (!await Dialog.ConfirmAsync(confirmText, "Confirmation", "Yes", "No"))
            {
                return;
            }

            // IsActive is read again after the dialog closes, so the branch follows the asset's
            // state at that moment.
            if (Asset.IsActive)
            {
                await MakeAssetInactiveAsync().ConfigureAwait(false);
            }
            else
            {
                await MakeAssetActiveAsync().ConfigureAwait(false);
            }
        }

        private async Task MakeAssetActiveAsync()
        {
            try
            {
                // This stops re-entry while another operation or a load holds IsBusy, for example
                // when the user taps the command twice.
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;

                // Validate, IsValid and Error come from the base view model; if validation fails,
                // an alert titled "Validation" shows the Error text and no service call is made.
                Validate();
                if (!IsValid)
                {
                    await Dialog.AlertAsync(Error, "Validation", "OK");
                    return;
                }

                // The target location is the current sub-location if there is one, otherwise the
                // current location; if neither is set, null is passed.
                var result = await apiAssetService.ActivateAssetAsync(Asset.Id.Value, Session.CurrentSubLocation?.Id ?? Session.CurrentLocation?.Id);
                if (!result.IsSuccess)
                {
                    // The server's error text is shown when it is present; otherwise a fixed
                    // failure message is used.
                    await Dialog.AlertAsync(!string.IsNullOrEmpty(result.Error) ? result.Error : "Making asset active failed.").ConfigureAwait(false);
                    return;
                }

                // On success the page navigates back to the previous page before the success toast
                // is shown.
                await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
                ShowSuccessToast("Asset successfully made active.");
            }
            catch (Exception e)
            {
                Log.Error("Making asset active failed.", e);
                await Dialog.AlertAsync("Making asset active failed.").ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Works like MakeAssetActiveAsync, but the deactivate call takes no location.
        /// </summary>
        private async Task MakeAssetInactiveAsync()
        {
            try
            {
                if (IsBusy)
                {
                    return;
                }

                IsBusy = true;

                Validate();
                if (!IsValid)
                {
                    await Dialog.AlertAsync(Error, "Validation", "OK");
                    return;
                }

                // The asset's Id is the only argument sent for deactivation.
                var result = await apiAssetService.DeactivateAssetAsync(Asset.Id.Value);
                if (!result.IsSuccess)
                {
                    await Dialog.AlertAsync(!string.IsNullOrEmpty(result.Error) ? result.Error : "Making asset inactive failed.").ConfigureAwait(false);
                    return;
                }

                await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
                ShowSuccessToast("Asset successfully made inactive.");
            }
            catch (Exception e)
            {
                Log.Error("Making asset inactive failed.", e);
                await Dialog.AlertAsync("Making asset inactive failed.").ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
