/*
 * Checks the navigation rules the jobs depend on, using the app's own pages and view models: a
 * popup hands its result back to the page beneath it, logging out clears every stack, and the move
 * popup's view model receives its parameters. PopupViewModel reads the topmost popup's binding
 * context so the tests can inspect the state behind the screen.
 */
using System;
using System.Linq;
using Meltabex.Mobile.ViewModels;
using Meltabex.Mobile.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace Meltabex.Mobile.Tests
{
    // The navigation rules the jobs rest on, through the app's own pages and view models.
    [Collection("App")]
    public class NavigationTests
    {
        /// <summary>
        /// Last() throws when no popup is open, so this is only called while one is showing.
        /// </summary>
        static T PopupViewModel<T>() => (T)PopupNavigation.Instance.PopupStack.Last().BindingContext;

        [Fact]
        public void The_category_popup_gives_the_chosen_category_back_to_the_add_page_below_it()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Tap("Add");
            Screen.Tap("Select category");
            // A product group, then a sub-group, make up the category; Select closes the popup and
            // hands the choice to the add page.
            Screen.Pick("Select product group", "Lifting Equipment");
            Screen.Pick("Select sub-group1", "Slings");
            Screen.Tap("Select");

            var screen = Started.Showing("Material");
            Assert.DoesNotContain("--- popup", screen);
            Assert.Contains("Category | Lifting Equipment/Slings", screen);
            // The chosen category's id reaches the add page's asset, not just its label.
            Assert.Equal(Guid.Parse("ca000000-0000-0000-0000-000000000011"), Started.PageViewModel<AssetAddViewModel>().Asset.CategoryId);

            Screen.Tap("Lifting Equipment/Slings");
            // Reopening the popup and choosing Unselect clears both the label and the id.
            Screen.Tap("Unselect");

            Assert.Contains("Category | Select category", Started.Showing("== AssetAddPage"));
            Assert.Null(Started.PageViewModel<AssetAddViewModel>().Asset.CategoryId);
        }

        [Fact]
        public void Logging_out_leaves_only_the_login_page()
        {
            Started.LogIn("user", "user1");
            // Kept past logout so the test can check that its search command can no longer run.
            var home = Started.PageViewModel<AssetsViewModel>();
            Screen.Tap("Settings");
            Screen.Tap("Close");

            Screen.Tap("Logout");

            // After logout the login page is the main page, with no modal page and no popup left,
            // and the session has no token.
            Assert.IsType<LoginPage>(Application.Current.MainPage);
            Assert.Empty(Application.Current.MainPage.Navigation.ModalStack);
            Assert.Empty(PopupNavigation.Instance.PopupStack);
            Assert.False(home.SearchCommand.CanExecute(null));
            Assert.Null(App.Session.Jwt);
            Screen.Back();
            Assert.Contains("nothing to go back to", Screen.Render());
        }

        [Fact]
        public void The_move_popup_takes_IsTransfer_and_AssetId_from_its_parameters()
        {
            Started.LogIn("engineer", "engineer1");
            Screen.Type("SearchEntry", "EX-3001\n");
            Screen.Answer("YES");
            Started.Showing("Asset Found:");
            Screen.Tap("Transfer to this Depot");

            var screen = Started.Showing("Transfer to");
            Assert.Contains("[Transfer]", screen);
            // For a transfer, the depot is not rendered as disabled.
            Assert.DoesNotContain("East Depot) (disabled)", screen);
            var move = PopupViewModel<AssetsMovePopupViewModel>();
            Assert.True(move.IsTransfer);
            // The found asset's id arrives as a parameter, together with the transfer flag.
            Assert.Equal(Guid.Parse("a0000000-0000-0000-0000-000000000031"), move.AssetId);

            Screen.Pick("LocationPicker", "Workshop");
            Started.Showing("Bench 1 | Bench 2");
            Screen.Pick("SubLocationPicker", "Bench 1");
            Screen.Tap("Transfer");
            Assert.Contains("Do you really want to transfer this asset?", Screen.Render());
            // The confirmation is declined; the test only checks that it is asked.
            Screen.Answer("No");
        }
    }
}
