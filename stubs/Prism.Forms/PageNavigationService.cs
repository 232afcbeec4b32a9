// Stand-in for Prism.Forms' PageNavigationService with Prism.Plugin.Popups' popup stack: navigation by name from a page, and the calls on pages and view models.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.AppModel;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public class PageNavigationService : IPlatformNavigationService
    {
        internal static readonly Dictionary<string, Type> Pages = new Dictionary<string, Type>();

        readonly IContainerProvider container;
        readonly Page page;

        // page: the page whose view model navigates; null navigates from the page on top.
        public PageNavigationService(IContainerProvider container, Page page)
        {
            this.container = container;
            this.page = page;
        }

        public Task<INavigationResult> GoBackAsync() => GoBackAsync(null, null, true);
        public Task<INavigationResult> GoBackAsync(INavigationParameters parameters) => GoBackAsync(parameters, null, true);
        public Task<INavigationResult> NavigateAsync(Uri uri) => NavigateAsync(uri, null, null, true);
        public Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters) => NavigateAsync(uri, parameters, null, true);
        public Task<INavigationResult> NavigateAsync(string name) => NavigateAsync(name, null, null, true);
        public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters) => NavigateAsync(name, parameters, null, true);

        public Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters, bool? useModalNavigation, bool animated)
            => NavigateAsync(uri.IsAbsoluteUri ? uri.AbsolutePath : uri.OriginalString, parameters, useModalNavigation, animated);

        // "/A/B" replaces the main page (popups, modal pages and the old stack go); "A/B" goes on from this page: a popup page on the
        // popup stack, any other into this page's NavigationPage, or modally where there is none.
        public async Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            try
            {
                var args = Copy(parameters);
                var from = page ?? Top();
                var pages = new List<Page>();
                // Each segment must be a registered page name as it stands. A query part such as
                // "A?id=1" is not split off into parameters the way Prism does, so the lookup in
                // CreateAsync fails and the call returns a failed result.
                foreach (var segment in name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                    pages.Add(await CreateAsync(segment, args));
                var app = Application.Current;
                var old = new List<Page>();
                var host = name.StartsWith("/") ? null : from;
                foreach (var next in pages)
                {
                    if (next is PopupPage popup)
                    {
                        popup.BackgroundClicked += (s, e) => { if (popup.CloseWhenBackgroundIsClicked) Device.BeginInvokeOnMainThread(() => Dismissed(popup)); };
                        await PopupNavigation.Instance.PushAsync(popup, animated);
                        continue;
                    }
                    if (host == null) old.AddRange(PopupNavigation.Instance.PopupStack.Concat(app.MainPage?.Navigation.ModalStack ?? new Page[0]).Concat(new[] { app.MainPage }));
                    await PopupNavigation.Instance.PopAllAsync(animated);
                    if (host is PopupPage) host = Top();
                    // INavigationPageOptions is never consulted, so a NavigationPage's
                    // ClearNavigationStackOnNavigation has no effect here, unlike in Prism.
                    var navigationPage = host as NavigationPage ?? host?.Parent as NavigationPage;
                    if (host == null) app.MainPage = next;
                    else if (navigationPage != null && useModalNavigation != true) await navigationPage.PushAsync(next, animated);
                    else await host.Navigation.PushModalAsync(next, animated);
                    host = next;
                }
                NavigatedFrom(from, args);
                foreach (var next in pages) NavigatedTo(next, args);
                foreach (var gone in old) Destroy(gone);
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
        }

        // Pops the top popup if there is one, else this page from its NavigationPage, else the top modal page.
        public async Task<INavigationResult> GoBackAsync(INavigationParameters parameters, bool? useModalNavigation, bool animated)
        {
            try
            {
                var args = Copy(parameters);
                var current = page ?? Top();
                var popup = PopupNavigation.Instance.PopupStack.LastOrDefault();
                Page popped;
                if (popup != null)
                {
                    await PopupNavigation.Instance.PopAsync(animated);
                    popped = popup;
                }
                else if (current?.Parent is NavigationPage navigationPage && navigationPage.Navigation.NavigationStack.Count > 1)
                    popped = await navigationPage.PopAsync(animated);
                else if (current?.Navigation.ModalStack.Count > 0)
                    popped = await current.Navigation.PopModalAsync(animated);
                else
                    return new NavigationResult();
                NavigatedFrom(popped, args);
                NavigatedTo(Top(), args);
                Destroy(popped);
                return new NavigationResult { Success = true };
            }
            catch (Exception ex)
            {
                return Failed(ex);
            }
        }

        static INavigationResult Failed(Exception ex)
        {
            Console.Error.WriteLine("Navigation failed: " + ex);
            return new NavigationResult { Exception = ex };
        }

        async Task<Page> CreateAsync(string name, INavigationParameters args)
        {
            var next = (Page)Activator.CreateInstance(Pages[name]);
            if (ViewModelLocator.GetAutowireViewModel(next) == null) ViewModelLocator.SetAutowireViewModel(next, true);
            if (next.BindingContext is IAutoInitialize viewModel)
                foreach (var property in viewModel.GetType().GetProperties().Where(p => p.CanWrite))
                    foreach (var pair in args.Where(a => string.Equals(a.Key, property.Name, StringComparison.OrdinalIgnoreCase)).Take(1))
                        if (ParametersExtensions.Convert(pair.Value, property.PropertyType, out var value)) property.SetValue(viewModel, value);
            foreach (var target in Targets(next).OfType<IInitializeAsync>()) await target.InitializeAsync(args);
            return next;
        }

        static INavigationParameters Copy(INavigationParameters parameters)
        {
            var copy = new NavigationParameters();
            foreach (var pair in parameters ?? copy) copy.Add(pair.Key, pair.Value);
            return copy;
        }

        // The page the user sees: the top popup, else the top modal or main page, into its NavigationPage.
        static Page Top()
        {
            var app = Application.Current;
            var top = PopupNavigation.Instance.PopupStack.LastOrDefault() ?? app.MainPage?.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
            while (top is NavigationPage navigationPage) top = navigationPage.CurrentPage;
            return top;
        }

        static void Dismissed(PopupPage popup)
        {
            var args = new NavigationParameters();
            NavigatedFrom(popup, args);
            NavigatedTo(Top(), args);
            Destroy(popup);
        }

        static IEnumerable<object> Targets(Page page) => new object[] { page, page?.BindingContext }.Where(t => t != null).Distinct();

        static void NavigatedFrom(Page page, INavigationParameters args)
        {
            foreach (var target in Targets(page).OfType<IActiveAware>()) target.IsActive = false;
            foreach (var target in Targets(page).OfType<INavigatedAware>()) target.OnNavigatedFrom(args);
        }

        static void NavigatedTo(Page page, INavigationParameters args)
        {
            foreach (var target in Targets(page).OfType<INavigatedAware>()) target.OnNavigatedTo(args);
            foreach (var target in Targets(page).OfType<IActiveAware>()) target.IsActive = true;
        }

        static void Destroy(Page page)
        {
            if (page is NavigationPage navigationPage)
                foreach (var child in navigationPage.Navigation.NavigationStack) Destroy(child);
            foreach (var target in Targets(page).OfType<IDestructible>()) target.Destroy();
        }
    }
}
