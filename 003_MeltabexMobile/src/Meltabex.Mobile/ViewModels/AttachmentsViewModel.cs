/*
 * Shows the attachments of an asset and its category, and lets the user open one as a file or
 * follow a link. Prism calls InitializeAsync with the navigation parameters, which passes both ids
 * to LoadAttachments. LoadAttachments fills the bound Attachments collection from two service
 * calls. Two lazily built commands take an AttachmentDto or a URL string from the view and run the
 * download or browser method, and both methods report failures with an alert.
 */
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services;
using System;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class AttachmentsViewModel : PrismBaseViewModel
    {
        #region Fields

        private readonly IApiAttachmentService apiAttachmentService;

        private Command downloadDocCommand;
        private Command navigateLinkCommand;

        #endregion

        public AttachmentsViewModel(
            INavigationService navigationService,
            IApiAttachmentService apiAttachmentService,
            ILogService log) : base(navigationService, log)
        {
            this.apiAttachmentService = apiAttachmentService;
        }


        #region Overrides

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters).ConfigureAwait(false);

            // IsBusy shows the loading dialog. Its setter ignores a repeated value, so when
            // LoadAttachments sets it again no second dialog opens.
            IsBusy = true;

            // Attachments load only when both AssetId and CategoryId are present as Guid values.
            // Otherwise the loading dialog is just shown and hidden.
            if (parameters.TryGetValue("AssetId", out Guid assetId)
                && parameters.TryGetValue("CategoryId", out Guid categoryId))
            {
                await LoadAttachments(assetId, categoryId).ConfigureAwait(false);
            }

            IsBusy = false;
        }

        #endregion

        #region Properties

        public ObservableCollection<AttachmentDto> Attachments { get; set; } = new ObservableCollection<AttachmentDto>();

        /// <summary>
        /// The command is created on first read and cached in the field, so the view always binds
        /// the same instance. Its parameter must be an AttachmentDto.
        /// </summary>
        public Command DownloadDocCommand => downloadDocCommand ?? (downloadDocCommand = new Command<AttachmentDto>(async dto => await ExecuteDownloadDocCommandAsync(dto).ConfigureAwait(false)));

        public Command NavigateLinkCommand => navigateLinkCommand ?? (navigateLinkCommand = new Command<string>(async url => await ExecuteNavigateLinkCommandAsync(url).ConfigureAwait(false)));

        #endregion

        #region Private Methods

        private async Task ExecuteDownloadDocCommandAsync(AttachmentDto dto)
        {
            IsBusy = true;

            try
            {
                // AttachedToId and Id are nullable. Calling .Value on a missing one throws, which
                // lands in the catch below and shows the same alert.
                var response = await apiAttachmentService.DownloadDocumentAsync(dto.AttachedToEntityType, dto.AttachedToId.Value, dto.Id.Value).ConfigureAwait(false);

                if (!response.IsSuccess)
                {
                    await Dialog.AlertAsync("Download failed!").ConfigureAwait(false);
                    return;
                }

                // response.Data is used as the path of the downloaded file, and the platform opens
                // that file in whatever app handles its type.
                await Launcher.OpenAsync(new OpenFileRequest() { File = new ReadOnlyFile(response.Data) }).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                Log.Error(null, ex);
                await Dialog.AlertAsync("Download failed!").ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private async Task ExecuteNavigateLinkCommandAsync(string url)
        {
            try
            {
                // Blank or whitespace links are ignored without an alert. Unlike the download,
                // this method never toggles IsBusy.
                if (string.IsNullOrWhiteSpace(url))
                {
                    return;
                }

                await Browser.OpenAsync(url);
            }
            catch (Exception e)
            {
                Log.Error(null, e);
                await Dialog.AlertAsync("Navigating to url failed!").ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Asset attachments are appended first, then category attachments, and each set is added
        /// only when its call succeeds. A failed call adds nothing and shows no alert. Items are
        /// added one at a time, so the bound collection raises one change per item.
        /// </summary>
        private async Task LoadAttachments(Guid assetId, Guid categoryId)
        {
            IsBusy = true;

            var response = await apiAttachmentService.GetAllAsync(assetId, "assets");

            if (response.IsSuccess)
            {
                foreach (var item in response.Data)
                {
                    Attachments.Add(item);
                }
            }

            response = await apiAttachmentService.GetAllAsync(categoryId, "categories");

            if (response.IsSuccess)
            {
                foreach (var item in response.Data)
                {
                    Attachments.Add(item);
                }
            }

            IsBusy = false;
        }

        #endregion
    }
}
