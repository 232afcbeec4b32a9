// Stand-in for Xamarin.Forms: pages, the navigation and modal stacks, tabbed pages, toolbar items and the Application.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Xamarin.Forms
{
    public class MenuItem : Element
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(MenuItem));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MenuItem));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(MenuItem));
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(MenuItem), true);
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(MenuItem));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }

        [Obsolete("Use IconImageSource")]
        public FileImageSource Icon { get => IconImageSource as FileImageSource; set => IconImageSource = value; }

        public event EventHandler Clicked;

        internal void Activate()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public class ToolbarItem : MenuItem
    {
        public ToolbarItemOrder Order { get; set; }
        public int Priority { get; set; }
    }

    public class Page : VisualElement
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Page));
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Page), default(Thickness));
        public static readonly BindableProperty IconImageSourceProperty = BindableProperty.Create(nameof(IconImageSource), typeof(ImageSource), typeof(Page));

        bool appeared;

        public Page()
        {
            ToolbarItems = new ElementCollection<ToolbarItem>(Adopt, i => { });
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
        public ImageSource IconImageSource { get => (ImageSource)GetValue(IconImageSourceProperty); set => SetValue(IconImageSourceProperty, value); }
        public IList<ToolbarItem> ToolbarItems { get; }

        public event EventHandler Appearing;
        public event EventHandler Disappearing;

        protected virtual void OnAppearing() { }
        protected virtual void OnDisappearing() { }
        /// <summary>
        /// This stub returns false for every page, NavigationPage included. In Xamarin.Forms a
        /// NavigationPage whose stack holds more than one page pops its current page and returns
        /// true.
        /// </summary>
        protected virtual bool OnBackButtonPressed() => false;

        public bool SendBackButtonPressed() => OnBackButtonPressed();

        internal virtual Page VisiblePage => this;

        public void SendAppearing()
        {
            if (appeared) return;
            appeared = true;
            OnAppearing();
            Appearing?.Invoke(this, EventArgs.Empty);
            if (VisiblePage != this) VisiblePage?.SendAppearing();
        }

        public void SendDisappearing()
        {
            if (!appeared) return;
            appeared = false;
            if (VisiblePage != this) VisiblePage?.SendDisappearing();
            OnDisappearing();
            Disappearing?.Invoke(this, EventArgs.Empty);
        }

        internal bool HasAppeared => appeared;

        internal override IEnumerable<Element> LogicalChildren => ToolbarItems;
    }

    [ContentProperty("Content")]
    public class ContentPage : Page
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPage),
            propertyChanged: (b, o, n) => { ((Element)b).Disown((Element)o); ((Element)b).Adopt((Element)n); });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        internal override IEnumerable<Element> LogicalChildren => Content == null ? base.LogicalChildren : base.LogicalChildren.Concat(new[] { Content });
    }

    public class NavigationPage : Page
    {
        public static readonly BindableProperty HasNavigationBarProperty = BindableProperty.CreateAttached("HasNavigationBar", typeof(bool), typeof(NavigationPage), true);

        readonly List<Page> stack = new List<Page>();

        public NavigationPage() { }

        public NavigationPage(Page root) { Push(root); }

        public static bool GetHasNavigationBar(BindableObject page) => (bool)page.GetValue(HasNavigationBarProperty);
        public static void SetHasNavigationBar(BindableObject page, bool value) => page.SetValue(HasNavigationBarProperty, value);

        public Page CurrentPage => stack.LastOrDefault();
        public Page RootPage => stack.FirstOrDefault();
        internal IReadOnlyList<Page> Stack => stack;
        internal override Page VisiblePage => CurrentPage;

        public Task PushAsync(Page page) => PushAsync(page, true);

        /// <summary>
        /// The animated flag is ignored and the returned task is already complete, while
        /// Xamarin.Forms completes the task only after the push has run.
        /// </summary>
        public Task PushAsync(Page page, bool animated)
        {
            var previous = CurrentPage;
            Push(page);
            if (HasAppeared) { previous?.SendDisappearing(); page.SendAppearing(); }
            OnPropertyChanged(nameof(CurrentPage));
            return Task.CompletedTask;
        }

        public Task<Page> PopAsync() => PopAsync(true);

        public Task<Page> PopAsync(bool animated)
        {
            if (stack.Count < 2) return Task.FromResult<Page>(null);
            var page = CurrentPage;
            page.SendDisappearing();
            stack.RemoveAt(stack.Count - 1);
            Disown(page);
            if (HasAppeared) CurrentPage.SendAppearing();
            OnPropertyChanged(nameof(CurrentPage));
            return Task.FromResult(page);
        }

        public async Task PopToRootAsync(bool animated = true)
        {
            while (stack.Count > 1) await PopAsync(animated);
        }

        public void InsertPageBefore(Page page, Page before)
        {
            // If before is not on the stack, IndexOf gives -1 and List.Insert throws
            // ArgumentOutOfRangeException here, where Xamarin.Forms throws ArgumentException.
            stack.Insert(stack.IndexOf(before), page);
            Adopt(page);
        }

        public void RemovePage(Page page)
        {
            // When the page is both the current page and the root, PopAsync finds fewer than two
            // pages and nothing is removed here, where Xamarin.Forms throws
            // InvalidOperationException.
            if (page == CurrentPage) { PopAsync(); return; }
            if (stack.Remove(page)) Disown(page);
        }

        void Push(Page page)
        {
            if (page == null) throw new ArgumentNullException(nameof(page));
            stack.Add(page);
            Adopt(page);
        }

        internal override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Concat(stack);
    }

    public abstract class MultiPage<T> : Page where T : Page
    {
        T currentPage;

        protected MultiPage()
        {
            var children = new ElementCollection<T>(p => { Adopt(p); if (currentPage == null) CurrentPage = p; },
                p => { Disown(p); if (p == currentPage) CurrentPage = Children.FirstOrDefault(); });
            Children = children;
        }

        public IList<T> Children { get; }

        public T CurrentPage
        {
            get => currentPage;
            set
            {
                if (currentPage == value) return;
                var previous = currentPage;
                currentPage = value;
                if (HasAppeared) { previous?.SendDisappearing(); value?.SendAppearing(); }
                OnPropertyChanged(nameof(CurrentPage));
                CurrentPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CurrentPageChanged;

        internal override Page VisiblePage => currentPage;

        internal override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Concat(Children);
    }

    [ContentProperty("Children")]
    public class TabbedPage : MultiPage<Page> { }

    public interface INavigation
    {
        IReadOnlyList<Page> ModalStack { get; }
        IReadOnlyList<Page> NavigationStack { get; }
        void InsertPageBefore(Page page, Page before);
        Task<Page> PopAsync();
        Task<Page> PopAsync(bool animated);
        Task<Page> PopModalAsync();
        Task<Page> PopModalAsync(bool animated);
        Task PopToRootAsync();
        Task PopToRootAsync(bool animated);
        Task PushAsync(Page page);
        Task PushAsync(Page page, bool animated);
        Task PushModalAsync(Page page);
        Task PushModalAsync(Page page, bool animated);
        void RemovePage(Page page);
    }

    // Navigation from an element: its nearest NavigationPage for the stack, the Application for the modal stack.
    sealed class NavigationProxy : INavigation
    {
        readonly Element owner;

        public NavigationProxy(Element owner) { this.owner = owner; }

        NavigationPage NavigationPage
        {
            get
            {
                for (var e = owner; e != null; e = e.Parent)
                    if (e is NavigationPage page) return page;
                throw new InvalidOperationException("PushAsync is not supported globally on Android, please use a NavigationPage.");
            }
        }

        static Application App => Application.Current ?? throw new InvalidOperationException("There is no Application.");

        public IReadOnlyList<Page> ModalStack => App.ModalStack;
        public IReadOnlyList<Page> NavigationStack
        {
            get
            {
                for (var e = owner; e != null; e = e.Parent)
                    if (e is NavigationPage page) return page.Stack.ToList();
                return new List<Page>();
            }
        }

        public void InsertPageBefore(Page page, Page before) => NavigationPage.InsertPageBefore(page, before);
        public Task<Page> PopAsync() => NavigationPage.PopAsync();
        public Task<Page> PopAsync(bool animated) => NavigationPage.PopAsync(animated);
        public Task<Page> PopModalAsync() => App.PopModalAsync();
        public Task<Page> PopModalAsync(bool animated) => App.PopModalAsync();
        public Task PopToRootAsync() => NavigationPage.PopToRootAsync();
        public Task PopToRootAsync(bool animated) => NavigationPage.PopToRootAsync(animated);
        public Task PushAsync(Page page) => NavigationPage.PushAsync(page);
        public Task PushAsync(Page page, bool animated) => NavigationPage.PushAsync(page, animated);
        public Task PushModalAsync(Page page) => App.PushModalAsync(page);
        public Task PushModalAsync(Page page, bool animated) => App.PushModalAsync(page);
        public void RemovePage(Page page) => NavigationPage.RemovePage(page);
    }

    public class Application : Element
    {
        static Application current;
        readonly List<Page> modalStack = new List<Page>();
        Page mainPage;
        ResourceDictionary resources;

        public Application() { current = this; }

        public static Application Current
        {
            get => current;
            set => current = value;
        }

        public Page MainPage
        {
            get => mainPage;
            // This stub accepts a null value, which disowns the old page and modals and leaves no
            // main page, where Xamarin.Forms throws ArgumentNullException.
            set
            {
                if (mainPage == value) return;
                var old = mainPage;
                old?.SendDisappearing();
                foreach (var modal in modalStack.ToList()) { modal.SendDisappearing(); Disown(modal); }
                modalStack.Clear();
                Disown(old);
                mainPage = value;
                Adopt(value);
                value?.SendAppearing();
                OnPropertyChanged(nameof(MainPage));
            }
        }

        public ResourceDictionary Resources
        {
            get => resources ?? (resources = new ResourceDictionary());
            set => resources = value;
        }

        internal bool HasResources => resources != null;

        internal IReadOnlyList<Page> ModalStack => modalStack.ToList();

        internal Task PushModalAsync(Page page)
        {
            (modalStack.LastOrDefault() ?? mainPage)?.SendDisappearing();
            // The same page can be pushed twice here, which adds it to the modal stack twice.
            modalStack.Add(page);
            Adopt(page);
            page.SendAppearing();
            return Task.CompletedTask;
        }

        internal Task<Page> PopModalAsync()
        {
            var page = modalStack.LastOrDefault();
            if (page == null) throw new InvalidOperationException("PopModalAsync failed because modal stack is currently empty.");
            page.SendDisappearing();
            modalStack.Remove(page);
            Disown(page);
            (modalStack.LastOrDefault() ?? mainPage)?.SendAppearing();
            return Task.FromResult(page);
        }

        protected virtual void OnStart() { }
        protected virtual void OnSleep() { }
        protected virtual void OnResume() { }

        public void SendStart() => OnStart();
        public void SendSleep() => OnSleep();
        public void SendResume() => OnResume();

        internal override IEnumerable<Element> LogicalChildren => mainPage == null ? modalStack : new[] { mainPage }.Concat(modalStack);
    }
}
