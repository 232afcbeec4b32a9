/*
 * Popup page (Rg.Plugins.Popup) whose layout is declared in XAML.
 */
namespace Meltabex.Mobile.Views.Popups {
    
    public partial class SelectCategoryPopupPage : global::Rg.Plugins.Popup.Pages.PopupPage {

		/// <summary>
		/// InitializeComponent builds the XAML layout; named elements exist only afterward.
		/// </summary>
		public SelectCategoryPopupPage() {
			InitializeComponent ();
		}
    }
}
