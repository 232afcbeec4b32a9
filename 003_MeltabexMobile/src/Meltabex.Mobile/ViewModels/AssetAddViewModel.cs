/*
 * View model for a page that creates a new asset record. InitializeAsync builds an AssetAddDto
 * seeded from the session's division and location, loads the cost centre and assignee option
 * lists, and fetches the attributes for the dto's category. When navigation returns from the
 * category popup, the category id and name are applied and the attributes are merged again. While
 * the page is shown, NFC and both barcode services write scanned text into RfidNumber. Saving
 * validates the form, turns non-null attribute answers into a dictionary, posts the asset and
 * broadcasts "AssetAdded" with the new id, then either navigates back or clears the RFID and tag
 * numbers so another asset can be entered.
 */
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Xamarin.Forms;
using Meltabex.Mobile.Services;
using Prism.AppModel;
using Meltabex.Mobile.Models;
using Meltabex.Mobile.Converters;
using Meltabex.Mobile.Extensions;
using Unity;

namespace Meltabex.Mobile.ViewModels
{
    public class AssetAddViewModel : PrismBaseViewModel
    {
        #region fields

        private readonly IApiAssetService apiAssetService;
        private readonly IApiCostCentreService apiCostCentreService;
        private readonly IApiAssigneeService apiAssigneeService;
        private readonly IApiAttributeService apiAttributeService;

        private readonly INfcService nfcService;
        /// <summary>
        /// Two IBarcodeService instances come from named Unity registrations, and both feed the
        /// same OnTagScanned handler.
        /// </summary>
        private readonly IBarcodeService softBarcodeService;
        private readonly IBarcodeService chainwayBarcodeService;

        private Command saveCommand;
        private Command selectCategoryCommand;
        private Command removeTagCommand;
        private Command addTagCommand;
        private Command saveAndNewCommand;

        /// <summary>
        /// The option lists are replaced wholesale on load; the selected-option setters below also
        /// write the chosen id into the asset dto.
        /// </summary>
        private SelectOptionsCollection<Guid?> costCentres;
        private SelectOption<Guid?> selectedCostCentre;
        private SelectOptionsCollection<Guid?> assignees;
        private SelectOption<Guid?> selectedAssignee;

        private AssetAddDto asset;
        private string newTag;

        private string categoryName;
        /// <summary>
        /// Starts as an empty list so MergeAttributes' join and the loop in Validate work before
        /// any attributes have been fetched.
        /// </summary>
        private IEnumerable<AttributeModel> attributes = new List<AttributeModel>();
        #endregion

        #region properties

        public string CategoryName
        {
            get { return categoryName; }
            set { SetProperty(ref categoryName, value); }
        }

        #endregion

        public AssetAddViewModel(INavigationService navigationService,
            IApiAssetService apiAssetService,
            IApiCostCentreService apiCostCentreService,
            IApiAssigneeService apiAssigneeService,
            IApiAttributeService apiAttributeService,
            INfcService nfcService,
            [Dependency("SoftBarcodeService")] IBarcodeService softBarcodeService,
            [Dependency("ChainwayBarcodeService")] IBarcodeService chainwayBarcodeService,
            ILogService log)
            :base(navigationService, log)
        {
            this.apiAssetService = apiAssetService;
            this.apiCostCentreService = apiCostCentreService;
            this.apiAssigneeService = apiAssigneeService;
            this.apiAttributeService = apiAttributeService;

            this.nfcService = nfcService;
            this.softBarcodeService = softBarcodeService;
            this.chainwayBarcodeService = chainwayBarcodeService;
        }

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters);

            IsBusy = true;

            // The sub-location wins over the location. If both are null, LocationId stays null and
            // Validate reports "Location required."
            Asset = new AssetAddDto
            {
                DivisionId = Session.CurrentDivision?.Id,
                LocationId = Session.CurrentSubLocation?.Id ?? Session.CurrentLocation?.Id
            };

            // These run after Asset is assigned because both loaders read Asset ids, and the
            // selection setters write into asset. On a failed response the list is left unchanged.
            await LoadCostCentres();
            await LoadAssignees();

            // OnCategoryIdChanged clears IsBusy itself when it finishes, so this await also ends
            // with the page not busy.
            await OnCategoryIdChanged();

            IsBusy = false;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.IsBack())
            {
                var isChanged = false;

                // Attributes are fetched again only when the returned id differs, but isChanged is
                // set even for the same id, so bindings on Asset are still refreshed.
                if (parameters.TryGetValue("CategoryId", out Guid? categoryId))
                {
                    if (asset.CategoryId != categoryId)
                    {
                        asset.CategoryId = categoryId;
                        await OnCategoryIdChanged();
                    }
                    isChanged = true;
                }

                if (parameters.TryGetValue("CategoryName", out string categoryName))
                {
                    // An empty name from the popup is stored as null.
                    CategoryName = string.IsNullOrEmpty(categoryName) ? null : categoryName;
                    isChanged = true;
                }

                if (isChanged)
                    RaisePropertyChanged(nameof(Asset));
            }

            // Handlers are attached on each arrival and detached in OnNavigatedFrom. The two must
            // stay paired, or a C# event would hold the handler twice and each scan would be
            // handled twice.
            nfcService.NfcTagScanned += OnTagScanned;
            softBarcodeService.BarcodeTagScanned += OnTagScanned;
            chainwayBarcodeService.BarcodeTagScanned += OnTagScanned;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);

            nfcService.NfcTagScanned -= OnTagScanned;
            softBarcodeService.BarcodeTagScanned -= OnTagScanned;
            chainwayBarcodeService.BarcodeTagScanned -= OnTagScanned;
        }

        private async Task LoadCostCentres()
        {
            var response = await this.apiCostCentreService.GetAllAsync();

            if (response.IsSuccess)
            {
                // Each item becomes an option with Id as the value and Name as the label. A
                // selection is restored only if the asset already has a cost centre id.
                this.CostCentres = new SelectOptionsCollection<Guid?>(response.Data.Select(x => new SelectOption<Guid?>(x.Id, x.Name)));

                if (this.Asset.CostCentreId.HasValue)
                    this.SelectedCostCentre = this.CostCentres.FirstOrDefault(x => x.Value == this.Asset.CostCentreId);
            }
        }

        private async Task LoadAssignees()
        {
            var response = await this.apiAssigneeService.GetAllAsync();

            if (response.IsSuccess)
            {
                this.Assignees = new SelectOptionsCollection<Guid?>(response.Data.Select(x => new SelectOption<Guid?>(x.Id, x.Name)));

                if (this.Asset.AssigneeId.HasValue)
                    this.SelectedAssignee = this.Assignees.FirstOrDefault(x => x.Value == this.Asset.AssigneeId);
            }
        }

        public AssetAddDto Asset
        {
            get { return asset; }
            set
            {
                // Tags is derived from Asset, so replacing the asset also notifies Tags.
                SetProperty(ref asset, value,
                    onChanged: () => RaisePropertyChanged(nameof(Tags)));
            }
        }

        public SelectOptionsCollection<Guid?> CostCentres
        {
            get { return costCentres; }
            set { SetProperty(ref costCentres, value); }
        }

        public SelectOption<Guid?> SelectedCostCentre
        {
            get { return selectedCostCentre; }
            set
            {
                // The id is written into asset before SetProperty, so asset must exist when the
                // binding sets a selection. A null option clears the id.
                this.asset.CostCentreId = value?.Value;
                SetProperty(ref selectedCostCentre, value);
            }
        }

        public SelectOptionsCollection<Guid?> Assignees
        {
            get { return assignees; }
            set { SetProperty(ref assignees, value); }
        }

        public SelectOption<Guid?> SelectedAssignee
        {
            get { return selectedAssignee; }
            set
            {
                this.asset.AssigneeId = value?.Value;
                SetProperty(ref selectedAssignee, value);
            }
        }

        /// <summary>
        /// ToList makes a fresh copy on each read, so the UI gets a new list after every Tags
        /// notification. Editing the returned list does not change asset.Tags.
        /// </summary>
        public IList<string> Tags => Asset?.Tags?.ToList();

        /// <summary>
        /// The getter tolerates a null asset; the setter does not. Notification is raised by hand
        /// because the value lives on the dto, not in a backing field.
        /// </summary>
        public string RfidNumber
        {
            get { return asset?.RfidNumber; }
            set
            {
                asset.RfidNumber = value;
                RaisePropertyChanged();
            }
        }

        public string TagNumber
        {
            get { return asset?.TagNumber; }
            set
            {
                asset.TagNumber = value;
                RaisePropertyChanged();
            }
        }

        public IEnumerable<AttributeModel> Attributes
        {
            get { return attributes; }
            set { SetProperty(ref attributes, value); }
        }

        /// <summary>
        /// The command can run only while the page is not busy, and the handler checks IsBusy again
        /// before it starts.
        /// </summary>
        public Command SaveCommand => saveCommand ??
            (saveCommand = new Command(
                async () => await ExecuteSaveCommand(),
                () => !IsBusy));

        private async Task ExecuteSaveCommand()
        {
            try
            {
                if (IsBusy)
                    return;

                IsBusy = true;

                // Validate rebuilds the error set. On failure the combined Error text is shown and
                // nothing is sent.
                Validate();
                if (!IsValid)
                {
                    await Dialog.AlertAsync(Error, "Validation", "OK");
                    return;
                }

                // Only attributes whose GetValue is non-null are sent, keyed by Name with
                // GetAnswer as the value. ToDictionary throws on a duplicate name, which lands in
                // the catch block. If Attributes is null, AttributeValues becomes null.
                asset.AttributeValues = Attributes?.Where(a => a.GetValue() != null)
                    .OrderBy(o => o.DisplayOrder)
                    .ToDictionary(x => x.Name, x => x.GetAnswer());

                var response = await apiAssetService.AddAssetAsync(asset);

                if (!response.IsSuccess)
                {
                    // The server's error text is shown when present; otherwise a generic message
                    // is shown.
                    await Dialog.AlertAsync(!string.IsNullOrEmpty(response.Error) 
                        ? response.Error : "Saving item failed.").ConfigureAwait(false);
                    return;
                }

                // Subscribers must register with sender type BaseViewModel and argument type Guid
                // to receive this. If the response has no Id, Nullable.Value throws and the catch
                // block reports a failure.
                MessagingCenter.Send<BaseViewModel, Guid>(this, "AssetAdded", response.Data.Id.Value);

                await Dialog.AlertAsync($"BCM Number: {response.Data.SerialNumber}", "Item successfully saved.");

                await NavigationService.SafeNavigateBackAsync(alwaysRedirect: true);
            }
            catch (Exception e)
            {
                Log.Error("Saving item failed.", e);
                await Dialog.AlertAsync("Saving item failed.").ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public Command SaveAndNewCommand => saveAndNewCommand ??
            (saveAndNewCommand = new Command(
                async () => await ExecuteSaveAndNewCommand(),
                () => !IsBusy));

        /// <summary>
        /// Same flow as ExecuteSaveCommand, but the page stays open. Only RfidNumber and TagNumber
        /// are cleared, so the category, attributes, tags, cost centre and assignee carry over into
        /// the next save of the same dto.
        /// </summary>
        private async Task ExecuteSaveAndNewCommand()
        {
            try
            {
                if (IsBusy)
                    return;

                IsBusy = true;

                Validate();
                if (!IsValid)
                {
                    await Dialog.AlertAsync(Error, "Validation", "OK");
                    return;
                }

                asset.AttributeValues = Attributes?.Where(a => a.GetValue() != null)
                    .OrderBy(o => o.DisplayOrder)
                    .ToDictionary(x => x.Name, x => x.GetAnswer());

                var response = await apiAssetService.AddAssetAsync(asset);

                if (!response.IsSuccess)
                {
                    await Dialog.AlertAsync(!string.IsNullOrEmpty(response.Error)
                        ? response.Error : "Saving item failed.").ConfigureAwait(false);
                    return;
                }

                MessagingCenter.Send<BaseViewModel, Guid>(this, "AssetAdded", response.Data.Id.Value);

                await Dialog.AlertAsync($"BCM Number: {response.Data.SerialNumber}", "Item successfully saved.");

                // The values are cleared through the properties so the bound entry fields refresh.
                RfidNumber = null;
                TagNumber = null;
            }
            catch (Exception e)
            {
                Log.Error("Saving item failed.", e);
                await Dialog.AlertAsync("Saving item failed.").ConfigureAwait(false);
            }
            finally
            {
                IsBusy = false;
            }
        }

        public Command SelectCategoryCommand => selectCategoryCommand ??
            (selectCategoryCommand = new Command(
                async () => await ExecuteSelectCategoryCommand(),
                () => !IsBusy));

        private async Task ExecuteSelectCategoryCommand()
        {
            // The current CategoryId is passed so the popup can preselect it. The choice comes
            // back through OnNavigatedTo's back-navigation parameters.
            await NavigationService.SafeNavigateAsync("SelectCategoryPopupPage", 
                new NavigationParameters { { "SelectedCategoryId", asset.CategoryId } });
        }

        /// <summary>
        /// A Command&lt;string&gt;, so the tag text to remove arrives as the command parameter.
        /// </summary>
        public Command RemoveTagCommand => removeTagCommand ??
            (removeTagCommand = new Command<string>(ExecuteRemoveTagCommand));

        private void ExecuteRemoveTagCommand(string tagItem)
        {
            // List.Remove drops only the first equal entry. If Tags is null, nothing is removed,
            // but the notification is still raised.
            asset.Tags?.Remove(tagItem);
            RaisePropertyChanged(nameof(Tags));
        }

        public Command AddTagCommand => addTagCommand ??
            (addTagCommand = new Command(ExecuteAddTagCommand));

        private void ExecuteAddTagCommand()
        {
            // The tag must be non-empty and not already present. string.Equals is ordinal and
            // case-sensitive, so "A" and "a" can both be added. The list is created on the first
            // add.
            if (!string.IsNullOrEmpty(NewTag) && asset != null && !(asset.Tags?.Any(x => x.Equals(NewTag)) ?? false))
            {
                if (asset.Tags == null)
                    asset.Tags = new List<string>();

                asset.Tags.Add(NewTag);
                this.RaisePropertyChanged(nameof(Tags));

                // Clearing NewTag empties the input after a successful add; a rejected tag stays
                // in the input.
                NewTag = string.Empty;
            }
        }

        public string NewTag
        {
            get { return newTag; }
            set { SetProperty(ref newTag, value); }
        }

        /// <summary>
        /// Returns null for blank or whitespace-only text, or for a tag already on the asset;
        /// otherwise it returns the tag unchanged.
        /// </summary>
        public string ValidateTagAndReturn(string tag)
        {
            if (string.IsNullOrWhiteSpace(tag))
                return null;

            return Asset.Tags.Any(v => v.Equals(tag)) ? null : tag;
        }

        public override void Validate()
        {
            // Errors are cleared first so each call reflects only the current state of the form.
            this.Errors.Clear();

            this.ValidateProperty(() => !Asset.DivisionId.HasValue, "Depot required.");
            this.ValidateProperty(() => !Asset.CategoryId.HasValue, "Category required.");
            this.ValidateProperty(() => !Asset.LocationId.HasValue, "Location required.");

            // Each attribute adds its own rule, with a message built from its Text; for example,
            // Text "Colour" gives "Colour required."
            foreach (var attr in Attributes)
            {
                this.ValidateProperty(() => !attr.IsValid(), attr.Text + " required.");
            }

            base.Validate();
        }

        private void OnTagScanned(object sender, TextScannedEventArgs e)
        {
            // Scans that arrive after the page has closed are ignored. Every scanner source
            // overwrites the same RfidNumber.
            if (this.IsClosed)
                return;

            RfidNumber = e.Text;
        }

        private async Task OnCategoryIdChanged()
        {
            IsBusy = true;

            // CategoryId may be null here and is passed through as is. On failure or null data,
            // the current Attributes are kept.
            var response = await apiAttributeService.GetByCategoryIdAsync(Asset.CategoryId);

            if (!response.IsSuccess || response.Data == null)
            {
                IsBusy = false;
                return;
            }

            MergeAttributes(response.Data);

            IsBusy = false;
        }

        /// <summary>
        /// A group join by Name keeps an existing model, and the answer already entered in it, for
        /// each incoming attribute whose name matches. Otherwise a new model is built from the DTO.
        /// Old attributes with no matching name are dropped. For example, old {Colour, Size} and
        /// new {Size, Weight} give the old Size model plus a new Weight model.
        /// </summary>
        private void MergeAttributes(IEnumerable<AttributeDto> newAttributes)
        {
            var mergedAttributes =
                (from newAttr in newAttributes
                 join attr in Attributes on newAttr.Name equals attr.Name into oldAttrs
                 select new { newAttr, oldAttrs })
                .SelectMany(a => a.oldAttrs.DefaultIfEmpty(), (a, attr) =>
                {
                    if (attr == null)
                    {
                        // add
						attr = new AttributeModel
						{
							Name = a.newAttr.Name,
							ChoiceValues = a.newAttr.ChoiceValues,
                            ChoiceValuesModels = a.newAttr.ChoiceValues?.Select(c => new OptionModel { Text = c, Selected = c == a.newAttr.DefaultValue}).ToList(),
							DefaultValue = a.newAttr.DefaultValue,
							InputControl = a.newAttr.InputControl.Value,
							DataType = a.newAttr.DataType.Value,
							Text = a.newAttr.Text,
							IsRequired = a.newAttr.IsRequired
						}.FillDefaultValue();
                    }

                    return attr;
                });

            // ToList runs the deferred query once, so later reads of Attributes return the same
            // model instances.
            Attributes = mergedAttributes.OrderBy(o => o.DisplayOrder).ToList();
        }
    }
}
