/*
 * String keys for popup navigation parameters; each constant's value equals its own name.
 */
namespace Meltabex.Mobile.ViewModels.Popups
{
    public static class PopupNavigationParameterTypes
    {
        public const string AssetId = "AssetId";
        public const string SelectedCategoryId = "SelectedCategoryId";
        public const string CategoryId = "CategoryId";
        public const string CategoryName = "CategoryName";
    }
}
