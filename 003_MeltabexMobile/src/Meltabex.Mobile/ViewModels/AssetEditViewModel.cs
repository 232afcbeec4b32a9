/*
 * Edits one asset. Initialization loads the asset by id and then the cost centres and assignees,
 * and preselects the options that match the ids stored on the asset. Loading the asset, or coming
 * back from the category popup with a different category, fetches that category's attribute
 * definitions and merges them with the asset's stored attribute values into editable models. While
 * the page is shown, NFC and both barcode services write scanned text into the RFID number. Saving
 * validates, packs the non-empty attribute answers back into the asset, sends the update,
 * broadcasts "AssetUpdated" and navigates back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Models;
using Meltabex.Mobile.Services;
using Xamarin.Forms;
using AttributeDto = Meltabex.Mobile.Dtos.Api.AttributeDto;

namespace Meltabex.Mobile.ViewModels
{
    public class AssetEditViewModel : PrismBaseViewModel
    {
        private readonly IApiAssetService apiAssetService;
        private readonly IApiCostCentreService apiCostCentreService;
        private readonly IApiAssigneeService apiAssigneeService;
        private readonly IApiAttributeService apiAttributeService;

        private readonly INfcService nfcService;
        /// <summary>
        /// Two barcode sources are resolved by named registration, and both feed the same scan
        /// handler as the NFC service.
        /// </summary>
        private readonly IBarcodeService softBarcodeService;
        private readonly IBarcodeService chainwayBarcodeService;

        public AssetEditViewModel(INavigationService navigationService,
            IApiAssetService apiAssetService,
            IApiCostCentreService apiCostCentreService,
            IApiAssigneeService apiAssigneeService,
            IApiAttributeService apiAttributeService,
            INfcService nfcService,
            [Unity.Dependency("SoftBarcodeService")] IBarcodeService softBarcodeService,
            [Unity.Dependency("ChainwayBarcodeService")] IBarcodeService chainwayBarcodeService,
            ILogService log)
            : base(navigationService, log)
        {
            this.apiAssetService = apiAssetService;
            this.apiCostCentreService = apiCostCentreService;
            this.apiAssigneeService = apiAssigneeService;
            this.apiAttributeService = apiAttributeService;
            this.nfcService = nfcService;
            this.softBarcodeService = softBarcodeService;
            this.chainwayBarcodeService = chainwayBarcodeService;
        }

        private string categoryName;
        public string CategoryName { get => categoryName; set => SetProperty(ref categoryName, value); }

        /// <summary>
        /// The asset is loaded before the cost centres and assignees because those loaders read
        /// Asset's ids to preselect an option. Without an "AssetId" parameter, Asset stays null and
        /// nothing is preselected.
        /// </summary>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters);

            this.IsBusy = true;

            if (parameters.TryGetValue("AssetId", out Guid assetId))
            {
                await this.LoadAsync(assetId);
            }

            await this.LoadCostCentres().ConfigureAwait(false);

            await this.LoadAssignees().ConfigureAwait(false);

            this.IsBusy = false;
        }

        /// <summary>
        /// On a back navigation, the category popup's result arrives as parameters. A different
        /// CategoryId is written to the asset and reloads the attributes. A returned id marks the
        /// page changed even when it equals the current one, and an empty name is stored as null.
        /// Scan handlers are attached here and detached in OnNavigatedFrom, so scans reach this
        /// page only while it is shown.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.IsBack())
            {
                bool isChanged = false;

                if (parameters.TryGetValue("CategoryId", out Guid? id))
                {
                    if (this.asset.CategoryId != id)
                    {
                        this.asset.CategoryId = id;
                        await this.OnCategoryIdChanged();
                    }

                    isChanged = true;
                }

                if (parameters.TryGetValue("CategoryName", out string name))
                {
                    this.CategoryName = string.IsNullOrEmpty(name) ? null : name;
                    isChanged = true;
                }

                // Asset is raised as a whole so that bindings into the asset's category fields
                // refresh.
                if (isChanged)
                    this.RaisePropertyChanged(nameof(this.Asset));
            }

            this.nfcService.NfcTagScanned += this.OnTagScanned;
            this.softBarcodeService.BarcodeTagScanned += this.OnTagScanned;
            this.chainwayBarcodeService.BarcodeTagScanned += this.OnTagScanned;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            this.nfcService.NfcTagScanned -= this.OnTagScanned;
            this.softBarcodeService.BarcodeTagScanned -= this.OnTagScanned;
            this.chainwayBarcodeService.BarcodeTagScanned -= this.OnTagScanned;
        }

        /// <summary>
        /// A failed fetch returns silently and leaves Asset as it was. Otherwise the category's
        /// attributes are merged in before Validate runs, so attribute rules are checked from the
        /// first display.
        /// </summary>
        private async Task LoadAsync(Guid id)
        {
            var result = await this.apiAssetService.GetAssetAsync(id);

            if (!result.IsSuccess)
                return;

            this.Asset = result.Data.ToAssetEditDto();
            this.CategoryName = result.Data.CategoryName;

            await this.OnCategoryIdChanged().ConfigureAwait(false);

            this.Validate();
        }

        /// <summary>
        /// Each cost centre becomes an option keyed by its id. If the asset's id matches no option,
        /// FirstOrDefault gives null, and the SelectedCostCentre setter then clears CostCentreId on
        /// the asset. A failed fetch leaves CostCentres unchanged.
        /// </summary>
        private async Task LoadCostCentres()
        {
            var result = await this.apiCostCentreService.GetAllAsync();
            if (result.IsSuccess)
            {
                this.CostCentres = new SelectOptionsCollection<Guid?>(result.Data.Select(x =>
                    new SelectOption<Guid?>(x.Id, x.Name)));

                if (Asset?.CostCentreId.HasValue == true)
                {
                    this.SelectedCostCentre =
                        this.CostCentres.FirstOrDefault(x => x.Value == Asset.CostCentreId);
                }
            }
        }

        /// <summary>
        /// Follows the same option-building and preselection steps as LoadCostCentres, but for
        /// assignees and the asset's AssigneeId.
        /// </summary>
        private async Task LoadAssignees()
        {
            var result = await this.apiAssigneeService.GetAllAsync();
            if (result.IsSuccess)
            {
                this.Assignees = new SelectOptionsCollection<Guid?>(result.Data.Select(x =>
                    new SelectOption<Guid?>(x.Id, x.Name)));

                if (Asset?.AssigneeId.HasValue == true)
                {
                    this.SelectedAssignee =
                        this.Assignees.FirstOrDefault(x => x.Value == Asset.AssigneeId);
                }
            }
        }

        private AssetEditDto asset;
        public AssetEditDto Asset
        {
            get => this.asset;
            // Tags and RfidNumber are computed from the asset, so replacing the asset raises
            // change notifications for them too.
            set => this.SetProperty(ref this.asset, value, () =>
            {
                this.RaisePropertyChanged(nameof(Tags));
                this.RaisePropertyChanged(nameof(RfidNumber));
            });
        }

        private SelectOptionsCollection<Guid?> costCentres;
        public SelectOptionsCollection<Guid?> CostCentres
        {
            get => this.costCentres;
            set => this.SetProperty(ref this.costCentres, value);
        }

        private SelectOption<Guid?> selectedCostCentre;
        public SelectOption<Guid?> SelectedCostCentre
        {
            get => this.selectedCostCentre;
            // The option's value is written through to the asset first, so the asset carries the
            // selection even before the notification. Clearing the selection sets the id to null,
            // and the setter needs a loaded asset.
            set
            {
                this.asset.CostCentreId = value?.Value;

                this.SetProperty(ref this.selectedCostCentre, value);
            }
        }

        private SelectOptionsCollection<Guid?> assignees;
        public SelectOptionsCollection<Guid?> Assignees
        {
            get => this.assignees;
            set => this.SetProperty(ref this.assignees, value);
        }

        private SelectOption<Guid?> selectedAssignee;
        public SelectOption<Guid?> SelectedAssignee
        {
            get => this.selectedAssignee;
            // Writes through to AssigneeId on the asset in the same way SelectedCostCentre does,
            // so it also needs a loaded asset.
            set
            {
                this.asset.AssigneeId = value?.Value;

                this.SetProperty(ref this.selectedAssignee, value);
            }
        }

        /// <summary>
        /// Returns a new copy of the asset's tags on each get. Edits therefore go to asset.Tags and
        /// are followed by an explicit change notification for Tags.
        /// </summary>
        public IList<string> Tags => this.Asset?.Tags?.ToList();
        /// <summary>
        /// These setters write straight into the asset and raise their own change, so they need a
        /// loaded asset.
        /// </summary>
        public string RfidNumber { get => asset?.RfidNumber; set { asset.RfidNumber = value; this.RaisePropertyChanged(); } }
        public string TagNumber { get => asset?.TagNumber; set { asset.TagNumber = value; this.RaisePropertyChanged(); } }

        private IEnumerable<AttributeModel> attributes = new List<AttributeModel>();
        public IEnumerable<AttributeModel> Attributes
        {
            get => this.attributes;
            set => this.SetProperty(ref this.attributes, value);
        }

        private Command saveCommand;
        /// <summary>
        /// The command is created on first use and can run only while the page is not busy.
        /// </summary>
        public Command SaveCommand => saveCommand ?? (saveCommand = new Command(async () => await ExecuteSaveCommand(), () => !this.IsBusy));

        /// <summary>
        /// IsBusy guards against a second save while one is running. The finally block clears
        /// IsBusy on every exit, including a validation failure, a failed update and an exception.
        /// </summary>
        private async Task ExecuteSaveCommand()
        {
            try
            {
                if (IsBusy)
                    return;

                this.IsBusy = true;

                this.Validate();

                if (!this.IsValid)
                {
                    await Dialog.AlertAsync(this.Error, "Validation");
                    return;
                }
                // Attributes whose value is null are left out, and each remaining attribute is
                // stored under its Name as its answer. For example, Colour="Red" and Size=null
                // give {"Colour": answer}. Two attributes with the same Name make ToDictionary
                // throw, which lands in the catch block.
                asset.AttributeValues = Attributes?.Where(a => a.GetValue() != null).OrderBy(o=> o.DisplayOrder)
                    .ToDictionary(x => x.Name, x => x.GetAnswer());

                var result =
                    await apiAssetService.UpdateAssetAsync(this.asset).ConfigureAwait(false);

                if (!result.IsSuccess)
                {
                    await Dialog.AlertAsync(!string.IsNullOrEmpty(result.Error)
                            ? result.Error
                            : "Saving item failed.")
                        .ConfigureAwait(false);
                    return;
                }

                // The asset id travels with the message, so subscribers can tell which asset
                // changed. The toast is shown after navigating back.
                MessagingCenter.Send<BaseViewModel, Guid?>(this, "AssetUpdated", this.asset.Id);

                await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);

                this.ShowSuccessToast("Item successfully saved.");
            }
            catch (Exception e)
            {
                Log.Error("Saving item failed.", e);
                await Dialog.AlertAsync("Saving item failed.").ConfigureAwait(false);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        private Command selectCategoryCommand;
        public Command SelectCategoryCommand => selectCategoryCommand ?? (selectCategoryCommand = new Command(async () => await ExecuteSelectCategoryCommand(), () => !IsBusy));

        /// <summary>
        /// The current category is passed so the popup can mark it. The choice comes back through
        /// OnNavigatedTo as CategoryId and CategoryName.
        /// </summary>
        private async Task ExecuteSelectCategoryCommand()
        {
            await this.NavigationService.SafeNavigateAsync(nameof(Views.Popups.SelectCategoryPopupPage), new NavigationParameters
            {
                { "SelectedCategoryId", this.asset.CategoryId }
            });
        }

        private Command removeTagCommand;
        public Command RemoveTagCommand =>
            removeTagCommand ?? (removeTagCommand = new Command<string>(ExecuteRemoveTagCommand));

        /// <summary>
        /// Removes the first tag equal to the bound item, then refreshes the copied Tags list.
        /// </summary>
        private void ExecuteRemoveTagCommand(string tagItem)
        {
            this.asset.Tags?.Remove(tagItem);

            this.RaisePropertyChanged(nameof(Tags));
        }

        private Command addTagCommand;
        public Command AddTagCommand =>
            addTagCommand ?? (addTagCommand = new Command(ExecuteAddTagCommand));

        /// <summary>
        /// Blank input or a missing asset is ignored. The duplicate check is an exact,
        /// case-sensitive match, so with ["A"] the input "a" is still added. The list is created on
        /// first use, and NewTag is cleared so the entry box empties.
        /// </summary>
        private void ExecuteAddTagCommand()
        {
            if (string.IsNullOrEmpty(NewTag) || asset == null)
                return;

            if (this.asset.Tags != null && this.asset.Tags.Any(x => x.Equals(NewTag)))
                return;

            if (asset.Tags == null)
            {
                asset.Tags = new List<string>();
            }

            asset.Tags.Add(NewTag);
            RaisePropertyChanged(nameof(Tags));
            this.NewTag = string.Empty;
        }

        private string newTag;
        public string NewTag
        {
            get => newTag;
            set => SetProperty(ref newTag, value);
        }

        /// <summary>
        /// Returns the tag when it is non-blank and not already present; otherwise returns null.
        /// For example, "  " gives null, and "B" with ["A"] gives "B".
        /// </summary>
        public string ValidateTagAndReturn(string tag)
        {
            if (string.IsNullOrWhiteSpace(tag))
                return null;

            if (!this.Asset.Tags.Any(v => v.Equals(tag)))
                return tag;

            return null;
        }

        /// <summary>
        /// Errors are rebuilt from scratch on each call. One error is recorded per rule whose
        /// predicate is true: a missing category, then each attribute that fails IsValid, named by
        /// its display text. The base call comes last so it sees the full list.
        /// </summary>
        public override void Validate()
        {
            this.Errors.Clear();

            this.ValidateProperty(() => !this.Asset.CategoryId.HasValue, "Category required.");

            foreach (AttributeModel attr in this.Attributes)
            {
                this.ValidateProperty(() => !attr.IsValid(), $"{attr.Text} required.");
            }

            base.Validate();
        }

        /// <summary>
        /// Scans that arrive after the page has closed are dropped. Otherwise every scanned text,
        /// whether from NFC or a barcode, replaces the RFID number.
        /// </summary>
        private void OnTagScanned(object sender, Converters.TextScannedEventArgs e)
        {
            if (this.IsClosed)
                return;

            this.RfidNumber = e.Text;
        }

        /// <summary>
        /// If the fetch fails or returns no data, the current attributes are kept, and IsBusy is
        /// cleared on both paths.
        /// </summary>
        private async Task OnCategoryIdChanged()
        {
            this.IsBusy = true;

            var result = await this.apiAttributeService.GetByCategoryIdAsync(this.Asset.CategoryId);
            if (!result.IsSuccess || result.Data == null)
            {
                this.IsBusy = false;
                return;
            }

            MergeAttributes(result.Data);

            this.IsBusy = false;
        }

        /// <summary>
        /// Left outer join of the category's definitions with the asset's stored values, matched on
        /// lower-cased names. A definition "Colour" and a stored key "colour" produce a model
        /// holding the stored Value, and SelectStoredValue is applied. A definition with no stored
        /// entry gets FillDefaultValue. A null Key identifies the default pair that DefaultIfEmpty
        /// produces. Stored values that match no definition are dropped, and two stored keys
        /// differing only in case yield two models for one definition. In both branches the default
        /// choice starts out selected.
        /// </summary>
        private void MergeAttributes(IEnumerable<AttributeDto> newAttributes)
        {
            var mergedAttributes = newAttributes
                .GroupJoin(this.Asset.AttributeValues,
                    newAttr => newAttr.Name.ToLower(),
                    oldAttr => oldAttr.Key.ToLower(),
                    (newAttr, oldAttrs) => new { newAttr, oldAttrs })
                .SelectMany(
                    a => a.oldAttrs.DefaultIfEmpty(),
                    (a, attr) =>
                        attr.Key != null
                            ? new AttributeModel
                            {
                                Name = a.newAttr.Name,
                                ChoiceValues = a.newAttr.ChoiceValues,
                                ChoiceValuesModels = a.newAttr.ChoiceValues?.Select(c => new OptionModel { Text = c, Selected = c == a.newAttr.DefaultValue }).ToList(),
                                DefaultValue = a.newAttr.DefaultValue,
                                InputControl = a.newAttr.InputControl.Value,
                                DataType = a.newAttr.DataType.Value,
                                Text = a.newAttr.Text,
                                IsRequired = a.newAttr.IsRequired,
                                Value = attr.Value.Value
                            }.SelectStoredValue()
                            : new AttributeModel
                            {
                                Name = a.newAttr.Name,
                                ChoiceValues = a.newAttr.ChoiceValues,
                                ChoiceValuesModels = a.newAttr.ChoiceValues?.Select(c => new OptionModel { Text = c, Selected = c == a.newAttr.DefaultValue }).ToList(),
                                DefaultValue = a.newAttr.DefaultValue,
                                InputControl = a.newAttr.InputControl.Value,
                                DataType = a.newAttr.DataType.Value,
                                Text = a.newAttr.Text,
                                IsRequired = a.newAttr.IsRequired
                            }.FillDefaultValue());

            // The list is sorted by DisplayOrder and materialized, so saving and Validate walk a
            // fixed list rather than re-running the join.
            this.Attributes = mergedAttributes.OrderBy(o => o.DisplayOrder).ToList();
        }
    }
}
