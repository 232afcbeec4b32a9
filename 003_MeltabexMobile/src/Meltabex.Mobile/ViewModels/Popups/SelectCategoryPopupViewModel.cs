/*
 * Popup for choosing a category down a tree of up to four tiers. Each tier has its own list and
 * its own selection. TreeOfCategories holds the list of choices at each tier and
 * TreeOfSelectedCategories holds the path chosen so far, index for index. On open, the tree is
 * rebuilt from the preselected category up to the root, then the children of the deepest selection
 * are added. Picking a tier trims the deeper tiers and loads the next level in the background. The
 * close, unselect and select commands all navigate back; select returns the selected category's id
 * and the path of names.
 */
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels.Popups
{
    public class SelectCategoryPopupViewModel : PrismBaseViewModel
    {
        private readonly IApiCategoryService apiCategoryService;
        private Command selectCategoryCommand;
        private Command closeCommand;
        private Command unselectCategoryCommand;
        /// <summary>
        /// While true, the tier setters ignore values pushed by bindings, so the tree being rebuilt
        /// is not altered by the view mid-load.
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// Index n holds the categories offered at tier n. Both lists are replaced, not mutated,
        /// when trimmed, so each change must be followed by change notifications.
        /// </summary>
        public List<IEnumerable<CategoryDto>> TreeOfCategories { get; set; }

        /// <summary>
        /// Index n is the category picked at tier n; together the entries form the path from root
        /// to the current selection.
        /// </summary>
        public List<CategoryDto> TreeOfSelectedCategories { get; set; }

        /// <summary>
        /// The deepest picked category; its id is returned and its children form the next tier.
        /// </summary>
        public CategoryDto SelectedCategory { get; set; }

        public Guid? StartedCategoryId { get; set; }

        public SelectCategoryPopupViewModel(INavigationService navigationService,
            IApiCategoryService apiCategoryService,
            ILogService log) : base(navigationService, log)
        {
            this.apiCategoryService = apiCategoryService;
            TreeOfCategories = new List<IEnumerable<CategoryDto>>();
            TreeOfSelectedCategories = new List<CategoryDto>();
        }

        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            await base.InitializeAsync(parameters).ConfigureAwait(false);
            IsBusy = true;
            isLoading = true;

            // A missing parameter means nothing is preselected, and only root categories are
            // loaded.
            if (!parameters.TryGetValue(PopupNavigationParameterTypes.SelectedCategoryId,
                out Guid? selectedCategoryId))
            {
                selectedCategoryId = null;
            }

            StartedCategoryId = selectedCategoryId;

            // Loading must come first, because ReloadChildCategories uses the SelectedCategory
            // that LoadCategoriesTree leaves behind to add the children of the deepest preselected
            // category.
            await LoadCategoriesTree(selectedCategoryId).ConfigureAwait(false);
            await ReloadChildCategories().ConfigureAwait(false);

            // The lists were replaced while isLoading suppressed the setters, so every tier
            // binding is refreshed explicitly.
            RaisePropertyChanged(nameof(CategoriesTier0));
            RaisePropertyChanged(nameof(CategoriesTier1));
            RaisePropertyChanged(nameof(CategoriesTier2));
            RaisePropertyChanged(nameof(CategoriesTier3));

            RaisePropertyChanged(nameof(SelectCategoryTier0));
            RaisePropertyChanged(nameof(SelectCategoryTier1));
            RaisePropertyChanged(nameof(SelectCategoryTier2));
            RaisePropertyChanged(nameof(SelectCategoryTier3));

            RaisePropertyChanged(nameof(StartedCategoryId));

            isLoading = false;
            IsBusy = false;
        }

        public IEnumerable<CategoryDto> CategoriesTier0
        {
            get
            {
                // Returns null until this tier exists, which lets the view leave deeper pickers
                // empty.
                if (TreeOfCategories.Count <= 0)
                    return null;

                return TreeOfCategories[0];
            }
        }

        public IEnumerable<CategoryDto> CategoriesTier1
        {
            get
            {
                if (TreeOfCategories.Count <= 1)
                    return null;

                return TreeOfCategories[1];
            }
        }

        public IEnumerable<CategoryDto> CategoriesTier2
        {
            get
            {
                if (TreeOfCategories.Count <= 2)
                    return null;

                return TreeOfCategories[2];
            }
        }

        public IEnumerable<CategoryDto> CategoriesTier3
        {
            get
            {
                if (TreeOfCategories.Count <= 3)
                    return null;

                return TreeOfCategories[3];
            }
        }

        public CategoryDto SelectCategoryTier0
        {
            get
            {
                if (TreeOfSelectedCategories.Count <= 0)
                    return null;

                return TreeOfSelectedCategories[0];
            }
            set
            {
                // Null arrives when a picker's list is replaced, and it must not erase the chosen
                // path.
                if (value == null || isLoading)
                    return;

                // Overwrites the entry for this tier or appends it. ReloadChildCategories then
                // trims anything deeper.
                if (TreeOfSelectedCategories.Count > 0)
                    TreeOfSelectedCategories[0] = value;
                else
                    TreeOfSelectedCategories.Add(value);

                SelectedCategory = value;
                // Runs on a background task, so the setter returns before the next tier arrives.
                UpdateCategories();
            }
        }

        public CategoryDto SelectCategoryTier1
        {
            get
            {
                if (TreeOfSelectedCategories.Count <= 1)
                    return null;

                return TreeOfSelectedCategories[1];
            }
            set
            {
                if (value == null || isLoading)
                    return;

                if (TreeOfSelectedCategories.Count > 1)
                    TreeOfSelectedCategories[1] = value;
                else
                    TreeOfSelectedCategories.Add(value);

                SelectedCategory = value;
                UpdateCategories();
            }
        }

        public CategoryDto SelectCategoryTier2
        {
            get
            {
                if (TreeOfSelectedCategories.Count <= 2)
                    return null;

                return TreeOfSelectedCategories[2];
            }
            set
            {
                if (value == null || isLoading)
                    return;

                if (TreeOfSelectedCategories.Count > 2)
                    TreeOfSelectedCategories[2] = value;
                else
                    TreeOfSelectedCategories.Add(value);

                SelectedCategory = value;
                UpdateCategories();
            }
        }

        public CategoryDto SelectCategoryTier3
        {
            get
            {
                if (TreeOfSelectedCategories.Count <= 3)
                    return null;

                return TreeOfSelectedCategories[3];
            }
            set
            {
                if (value == null || isLoading)
                    return;

                if (TreeOfSelectedCategories.Count > 3)
                    TreeOfSelectedCategories[3] = value;
                else
                    TreeOfSelectedCategories.Add(value);

                // Tier 3 is the deepest exposed picker, so choosing there does not reload
                // children.
                SelectedCategory = value;
            }
        }

        public Command CloseCommand =>
            closeCommand ?? (closeCommand =
                new Command(async () => await ExecuteCloseCommand().ConfigureAwait(false),
                    () => !IsBusy));

        private async Task ExecuteCloseCommand()
        {
            await NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
        }

        public Command UnselectCategoryCommand =>
       unselectCategoryCommand ?? (unselectCategoryCommand =
           new Command(async () => await ExecuteUnselectCategoryCommand().ConfigureAwait(false),
               () => !IsBusy));

        private async Task ExecuteUnselectCategoryCommand()
        {
            // Returns null id and name, which tells the caller the category was cleared.
            await NavigationService.SafeNavigateBackAsync(new NavigationParameters
            {
                {PopupNavigationParameterTypes.CategoryId, null},
                {PopupNavigationParameterTypes.CategoryName, null}
            }).ConfigureAwait(false);
        }

        public Command SelectCategoryCommand =>
            selectCategoryCommand ?? (selectCategoryCommand =
                new Command(async () => await ExecuteSelectCategoryCommand().ConfigureAwait(false),
                    () => !IsBusy));

        private async Task ExecuteSelectCategoryCommand()
        {
            await NavigationService.SafeNavigateBackAsync(new NavigationParameters
            {
                {PopupNavigationParameterTypes.CategoryId, SelectedCategory?.Id},
                {PopupNavigationParameterTypes.CategoryName, CategoryName}
            }).ConfigureAwait(false);
        }

        private string CategoryName
        {
            // Joins the chosen path one name per line; for a root A, child B and grandchild C this
            // gives "A", "B" and "C" on separate lines.
            get { return string.Join(Environment.NewLine, TreeOfSelectedCategories.Select(x => x.Name)); }
        }

        /// <summary>
        /// Recurses up the parent chain and then appends tiers on the way back down. For C with
        /// parent B and root A: A's call searches roots (tier 0, selects A), B's searches A's
        /// children (tier 1, selects B), C's searches B's children (tier 2, selects C), and
        /// SelectedCategory ends as C.
        /// </summary>
        private async Task LoadCategoriesTree(Guid? id)
        {
            Guid? parentId = null;
            CategoryDto category = null;

            // With no id both lists start empty, only roots are loaded, and SelectedCategory ends
            // null.
            if (!id.HasValue)
            {
                TreeOfCategories = new List<IEnumerable<CategoryDto>>();
                TreeOfSelectedCategories = new List<CategoryDto>();
            }
            else
            {
                ServiceResult<CategoryDto> result = await apiCategoryService.GetAsync(id.Value).ConfigureAwait(false);
                // If the lookup fails, parentId stays null, so only the roots are searched and the
                // entry selected is the root with this id, if there is one.
                if (result.IsSuccess)
                {
                    category = result.Data;
                    parentId = category.ParentId;
                }
            }

            // Stops the recursion at a root, or at a category that lists itself as its own parent.
            if (parentId.HasValue && parentId != id)
            {
                await LoadCategoriesTree(parentId).ConfigureAwait(false);
            }

            ServiceResult<IEnumerable<CategoryDto>>
                childCategoriesResult = await apiCategoryService.SearchCategoryAsync(parentId).ConfigureAwait(false);
            if (childCategoriesResult.IsSuccess)
            {
                IEnumerable<CategoryDto> childCategories =
                    childCategoriesResult.Data;
                TreeOfCategories.Add(childCategories);
                if (id.HasValue)
                {
                    TreeOfSelectedCategories.Add(childCategories.FirstOrDefault(x => x.Id == id));
                }
            }

            SelectedCategory = category;
        }

        private void UpdateCategories()
        {
            // Runs in the background, without being awaited; IsBusy disables the commands through
            // their CanExecute checks while children load.
            Task.Run(async () =>
            {
                IsBusy = true;
                await ReloadChildCategories().ConfigureAwait(false);
                IsBusy = false;
            });
        }

        private async Task ReloadChildCategories()
        {
            if (SelectedCategory == null)
                return;

            // Treats the numeric CategoryType as the tier index. A selection of type 1 gives level
            // 2, so tiers 0 and 1 are kept, anything deeper is dropped, and its children become
            // tier 2.
            var level = (int)SelectedCategory.Type + 1;

            TreeOfCategories = TreeOfCategories.GetRange(0, Math.Min(level, TreeOfCategories.Count));
            TreeOfSelectedCategories =
                TreeOfSelectedCategories.GetRange(0, Math.Min(level, TreeOfSelectedCategories.Count));

            ServiceResult<IEnumerable<CategoryDto>>
                childCategoriesResult =
                    await apiCategoryService.SearchCategoryAsync(SelectedCategory.Id).ConfigureAwait(false);
            // Adds no empty tier when the selection has no children, so the next picker stays
            // null.
            if (childCategoriesResult.IsSuccess && childCategoriesResult.Data.Any())
            {
                TreeOfCategories.Add(childCategoriesResult.Data);
            }

            // Raises notifications for tiers 0 through the largest CategoryType value, so every
            // picker re-reads the trimmed lists.
            for (var i = 0; i <= Enum.GetValues(typeof(CategoryType)).Cast<int>().Max(); i++)
            {
                RaisePropertyChanged($"SelectCategoryTier{i}");
                RaisePropertyChanged($"CategoriesTier{i}");
            }
        }
    }
}
