// Stand-in for Rg.Plugins.Popup: popup pages, their stack (shown above the current page on the screen) and their animations as plain values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Enums;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Rg.Plugins.Popup.Enums
{
    public enum MoveAnimationOptions { Center, Left, Right, Top, Bottom }
}

namespace Rg.Plugins.Popup.Contracts
{
    public interface IPopupNavigation
    {
        IReadOnlyList<Pages.PopupPage> PopupStack { get; }
        Task PushAsync(Pages.PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
        Task RemovePageAsync(Pages.PopupPage page, bool animate = true);
    }
}

namespace Rg.Plugins.Popup.Animations
{
    /// <summary>
    /// Declares no members here, so FadeAnimation and ScaleAnimation only hold settings and nothing
    /// plays them; in Rg.Plugins.Popup this interface declares the methods that prepare, run and
    /// dispose the appearing and disappearing animations.
    /// </summary>
    public interface IPopupAnimation { }

    public class FadeAnimation : IPopupAnimation
    {
        public uint DurationIn { get; set; } = 200;
        public uint DurationOut { get; set; } = 200;
        public Easing EasingIn { get; set; } = Easing.Linear;
        public Easing EasingOut { get; set; } = Easing.Linear;
        public bool HasBackgroundAnimation { get; set; } = true;
    }

    public class ScaleAnimation : FadeAnimation
    {
        public double ScaleIn { get; set; } = 0.8;
        public double ScaleOut { get; set; } = 0.8;
        public MoveAnimationOptions PositionIn { get; set; }
        public MoveAnimationOptions PositionOut { get; set; }
    }
}

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage, IOverlayPage
    {
        public static readonly BindableProperty CloseWhenBackgroundIsClickedProperty =
            BindableProperty.Create(nameof(CloseWhenBackgroundIsClicked), typeof(bool), typeof(PopupPage), true);

        public bool CloseWhenBackgroundIsClicked
        {
            get => (bool)GetValue(CloseWhenBackgroundIsClickedProperty);
            set => SetValue(CloseWhenBackgroundIsClickedProperty, value);
        }

        public Animations.IPopupAnimation Animation { get; set; } = new Animations.ScaleAnimation();

        public event EventHandler BackgroundClicked;

        protected virtual bool OnBackgroundClicked() => CloseWhenBackgroundIsClicked;

        void IOverlayPage.SendBackgroundClick()
        {
            BackgroundClicked?.Invoke(this, EventArgs.Empty);
            if (OnBackgroundClicked()) PopupNavigation.Instance.RemovePageAsync(this);
        }
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        public static IPopupNavigation Instance { get; set; } = new ScreenPopupNavigation();
    }

    // The popup stack, kept as the screen's overlay.
    sealed class ScreenPopupNavigation : IPopupNavigation
    {
        public IReadOnlyList<Pages.PopupPage> PopupStack => Screen.Overlay.OfType<Pages.PopupPage>().ToList();

        /// <summary>
        /// The animate flag and the page's Animation are ignored and the returned task is already
        /// complete; Rg.Plugins.Popup plays the animation before its task ends.
        /// </summary>
        public Task PushAsync(Pages.PopupPage page, bool animate = true)
        {
            if (Screen.Overlay.Contains(page)) throw new InvalidOperationException("The page has been pushed already. Pop or remove the page before to push it again");
            page.Parent = Application.Current;
            Screen.Overlay.Add(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            var page = PopupStack.LastOrDefault() ?? throw new IndexOutOfRangeException("No Page in PopupStack");
            return RemovePageAsync(page, animate);
        }

        public async Task PopAllAsync(bool animate = true)
        {
            while (PopupStack.Count > 0) await PopAsync(animate);
        }

        public Task RemovePageAsync(Pages.PopupPage page, bool animate = true)
        {
            if (!Screen.Overlay.Remove(page)) throw new InvalidOperationException("The page has not been pushed yet or has been removed already");
            page.SendDisappearing();
            page.Parent = null;
            return Task.CompletedTask;
        }
    }
}
