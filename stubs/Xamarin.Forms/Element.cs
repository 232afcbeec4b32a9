// Stand-in for Xamarin.Forms: the element tree (parents, binding context inheritance, names), visual elements, views, layouts and gestures.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ContentPropertyAttribute : Attribute
    {
        public ContentPropertyAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    public abstract class Element : BindableObject
    {
        Element parent;
        internal Dictionary<string, object> NameScope;
        internal string XamlName;

        public string StyleId { get; set; }

        public Element Parent
        {
            get => parent;
            set
            {
                if (parent == value) return;
                parent = value;
                if (value != null) SetInheritedBindingContext(value.BindingContext);
                OnParentSet();
                ReapplyTemplateBindings(this);
                OnPropertyChanged(nameof(Parent));
            }
        }

        protected virtual void OnParentSet() { }

        internal virtual IEnumerable<Element> LogicalChildren => Enumerable.Empty<Element>();

        protected override void OnBindingContextChanged()
        {
            foreach (var child in LogicalChildren.ToList()) child.SetInheritedBindingContext(BindingContext);
            base.OnBindingContextChanged();
        }

        internal static void ReapplyTemplateBindings(Element element)
        {
            if (element.HasTemplateBindings) element.ApplyBindings(true);
            foreach (var child in element.LogicalChildren.ToList()) ReapplyTemplateBindings(child);
        }

        internal void Adopt(Element child)
        {
            if (child != null) child.Parent = this;
        }

        internal void Disown(Element child)
        {
            if (child != null && child.Parent == this) child.Parent = null;
        }
    }

    public static class NameScopeExtensions
    {
        public static T FindByName<T>(this Element element, string name)
        {
            for (var e = element; e != null; e = e.Parent)
                if (e.NameScope != null) return e.NameScope.TryGetValue(name, out var found) ? (T)found : default(T);
            return default(T);
        }
    }

    // A list whose items get this element as parent (and are attached, for behaviours and triggers).
    class ElementCollection<T> : ObservableCollection<T>
    {
        readonly Action<T> added;
        readonly Action<T> removed;

        public ElementCollection(Action<T> added, Action<T> removed) { this.added = added; this.removed = removed; }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); added(item); }
        protected override void SetItem(int index, T item) { removed(this[index]); base.SetItem(index, item); added(item); }
        protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); removed(item); }
        protected override void ClearItems() { var items = this.ToList(); base.ClearItems(); items.ForEach(removed); }
    }

    public abstract class NavigableElement : Element
    {
        INavigation navigation;

        public INavigation Navigation => navigation ?? (navigation = new NavigationProxy(this));

        public Style Style
        {
            get => (Style)GetValue(StyleProperty);
            set => SetValue(StyleProperty, value);
        }

        public static readonly BindableProperty StyleProperty = BindableProperty.Create(nameof(Style), typeof(Style), typeof(NavigableElement),
            propertyChanged: (b, o, n) => { ((Style)o)?.Unapply(b); ((Style)n)?.Apply(b); });

        /// <summary>
        /// Only stored here and never used to pick styles; Xamarin.Forms applies the styles whose
        /// Class matches an entry in this list.
        /// </summary>
        public IList<string> StyleClass { get; set; }
    }

    public class FocusEventArgs : EventArgs
    {
        public FocusEventArgs(VisualElement visualElement, bool isFocused) { VisualElement = visualElement; IsFocused = isFocused; }
        public VisualElement VisualElement { get; }
        public bool IsFocused { get; }
    }

    public class VisualElement : NavigableElement
    {
        public static readonly BindableProperty IsVisibleProperty = BindableProperty.Create(nameof(IsVisible), typeof(bool), typeof(VisualElement), true);
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(nameof(IsEnabled), typeof(bool), typeof(VisualElement), true);
        /// <summary>
        /// Created as an ordinary property, so any caller can set it through SetValue;
        /// Xamarin.Forms makes IsFocused read-only.
        /// </summary>
        public static readonly BindableProperty IsFocusedProperty = BindableProperty.Create(nameof(IsFocused), typeof(bool), typeof(VisualElement), false);
        public static readonly BindableProperty BackgroundColorProperty = BindableProperty.Create(nameof(BackgroundColor), typeof(Color), typeof(VisualElement), Color.Default);
        public static readonly BindableProperty WidthRequestProperty = BindableProperty.Create(nameof(WidthRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty HeightRequestProperty = BindableProperty.Create(nameof(HeightRequest), typeof(double), typeof(VisualElement), -1d);
        public static readonly BindableProperty MinimumWidthRequestProperty = BindableProperty.Create(nameof(MinimumWidthRequest), typeof(double), typeof(VisualElement), -1d);

        ResourceDictionary resources;
        IList<Behavior> behaviors;
        IList<TriggerBase> triggers;

        public bool IsVisible { get => (bool)GetValue(IsVisibleProperty); set => SetValue(IsVisibleProperty, value); }
        public bool IsEnabled { get => (bool)GetValue(IsEnabledProperty); set => SetValue(IsEnabledProperty, value); }
        public bool IsFocused => (bool)GetValue(IsFocusedProperty);
        public Color BackgroundColor { get => (Color)GetValue(BackgroundColorProperty); set => SetValue(BackgroundColorProperty, value); }
        public double WidthRequest { get => (double)GetValue(WidthRequestProperty); set => SetValue(WidthRequestProperty, value); }
        public double HeightRequest { get => (double)GetValue(HeightRequestProperty); set => SetValue(HeightRequestProperty, value); }
        public double MinimumWidthRequest { get => (double)GetValue(MinimumWidthRequestProperty); set => SetValue(MinimumWidthRequestProperty, value); }

        public ResourceDictionary Resources
        {
            get => resources ?? (resources = new ResourceDictionary());
            set => resources = value;
        }

        internal bool HasResources => resources != null;

        public IList<Behavior> Behaviors => behaviors ?? (behaviors = new ElementCollection<Behavior>(b => b.AttachTo(this), b => b.DetachFrom(this)));

        public IList<TriggerBase> Triggers => triggers ?? (triggers = new ElementCollection<TriggerBase>(t => t.AttachTo(this), t => t.DetachFrom(this)));

        public event EventHandler<FocusEventArgs> Focused;
        public event EventHandler<FocusEventArgs> Unfocused;

        /// <summary>
        /// Always returns true and marks the element focused itself; in Xamarin.Forms the platform
        /// decides, and the call returns false when focus is not granted.
        /// </summary>
        public bool Focus()
        {
            if (!IsFocused)
            {
                SetValueCore(IsFocusedProperty, true);
                Focused?.Invoke(this, new FocusEventArgs(this, true));
            }
            return true;
        }

        public void Unfocus()
        {
            if (!IsFocused) return;
            SetValueCore(IsFocusedProperty, false);
            Unfocused?.Invoke(this, new FocusEventArgs(this, false));
        }
    }

    public interface IGestureRecognizer { }

    public class GestureRecognizer : Element, IGestureRecognizer { }

    public class TappedEventArgs : EventArgs
    {
        public TappedEventArgs(object parameter) { Parameter = parameter; }
        public object Parameter { get; }
    }

    public sealed class TapGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(TapGestureRecognizer));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(TapGestureRecognizer));
        public static readonly BindableProperty NumberOfTapsRequiredProperty = BindableProperty.Create(nameof(NumberOfTapsRequired), typeof(int), typeof(TapGestureRecognizer), 1);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public int NumberOfTapsRequired { get => (int)GetValue(NumberOfTapsRequiredProperty); set => SetValue(NumberOfTapsRequiredProperty, value); }

        public event EventHandler Tapped;

        internal void SendTapped(View sender)
        {
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
            Tapped?.Invoke(sender, new TappedEventArgs(CommandParameter));
        }
    }

    public class SwipedEventArgs : EventArgs
    {
        public SwipedEventArgs(object parameter, SwipeDirection direction) { Parameter = parameter; Direction = direction; }
        public object Parameter { get; }
        public SwipeDirection Direction { get; }
    }

    public sealed class SwipeGestureRecognizer : GestureRecognizer
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(SwipeGestureRecognizer));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(SwipeGestureRecognizer));
        public static readonly BindableProperty DirectionProperty = BindableProperty.Create(nameof(Direction), typeof(SwipeDirection), typeof(SwipeGestureRecognizer), SwipeDirection.Left);

        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public SwipeDirection Direction { get => (SwipeDirection)GetValue(DirectionProperty); set => SetValue(DirectionProperty, value); }

        public event EventHandler<SwipedEventArgs> Swiped;

        internal void SendSwiped(View sender)
        {
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
            Swiped?.Invoke(sender, new SwipedEventArgs(CommandParameter, Direction));
        }
    }

    public class View : VisualElement
    {
        public static readonly BindableProperty HorizontalOptionsProperty = BindableProperty.Create(nameof(HorizontalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty VerticalOptionsProperty = BindableProperty.Create(nameof(VerticalOptions), typeof(LayoutOptions), typeof(View), LayoutOptions.Fill);
        public static readonly BindableProperty MarginProperty = BindableProperty.Create(nameof(Margin), typeof(Thickness), typeof(View), default(Thickness));

        IList<IGestureRecognizer> gestureRecognizers;

        public LayoutOptions HorizontalOptions { get => (LayoutOptions)GetValue(HorizontalOptionsProperty); set => SetValue(HorizontalOptionsProperty, value); }
        public LayoutOptions VerticalOptions { get => (LayoutOptions)GetValue(VerticalOptionsProperty); set => SetValue(VerticalOptionsProperty, value); }
        public Thickness Margin { get => (Thickness)GetValue(MarginProperty); set => SetValue(MarginProperty, value); }

        public IList<IGestureRecognizer> GestureRecognizers => gestureRecognizers
            ?? (gestureRecognizers = new ElementCollection<IGestureRecognizer>(g => Adopt(g as Element), g => Disown(g as Element)));

        internal bool HasGestures => gestureRecognizers != null && gestureRecognizers.Count > 0;

        internal override IEnumerable<Element> LogicalChildren => gestureRecognizers == null ? Enumerable.Empty<Element>() : gestureRecognizers.OfType<Element>();
    }

    public abstract class Layout : View
    {
        public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Layout), default(Thickness));

        public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }
    }

    [ContentProperty("Children")]
    public abstract class Layout<T> : Layout where T : View
    {
        readonly ElementCollection<T> children;

        protected Layout() { children = new ElementCollection<T>(Adopt, Disown); }

        public IList<T> Children => children;

        internal override IEnumerable<Element> LogicalChildren => base.LogicalChildren.Concat(children);
    }

    public class StackLayout : Layout<View>
    {
        public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(StackLayout), StackOrientation.Vertical);
        public static readonly BindableProperty SpacingProperty = BindableProperty.Create(nameof(Spacing), typeof(double), typeof(StackLayout), 6d);

        public StackOrientation Orientation { get => (StackOrientation)GetValue(OrientationProperty); set => SetValue(OrientationProperty, value); }
        public double Spacing { get => (double)GetValue(SpacingProperty); set => SetValue(SpacingProperty, value); }
    }

    public sealed class ColumnDefinition
    {
        public GridLength Width { get; set; } = GridLength.Star;
    }

    public sealed class RowDefinition
    {
        public GridLength Height { get; set; } = GridLength.Star;
    }

    public class DefinitionCollection<T> : List<T> { }
    public sealed class ColumnDefinitionCollection : DefinitionCollection<ColumnDefinition> { }
    public sealed class RowDefinitionCollection : DefinitionCollection<RowDefinition> { }

    public class Grid : Layout<View>
    {
        public static readonly BindableProperty RowProperty = BindableProperty.CreateAttached("Row", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty ColumnProperty = BindableProperty.CreateAttached("Column", typeof(int), typeof(Grid), 0);
        public static readonly BindableProperty RowSpanProperty = BindableProperty.CreateAttached("RowSpan", typeof(int), typeof(Grid), 1);
        public static readonly BindableProperty ColumnSpanProperty = BindableProperty.CreateAttached("ColumnSpan", typeof(int), typeof(Grid), 1);

        public ColumnDefinitionCollection ColumnDefinitions { get; set; } = new ColumnDefinitionCollection();
        public RowDefinitionCollection RowDefinitions { get; set; } = new RowDefinitionCollection();
        /// <summary>
        /// Plain properties here, so bindings and styles cannot set them; Xamarin.Forms declares
        /// RowSpacing and ColumnSpacing as bindable properties. This Grid only stores definitions
        /// and attached cells and places no children.
        /// </summary>
        public double RowSpacing { get; set; } = 6;
        public double ColumnSpacing { get; set; } = 6;

        public static int GetRow(BindableObject bindable) => (int)bindable.GetValue(RowProperty);
        public static void SetRow(BindableObject bindable, int value) => bindable.SetValue(RowProperty, value);
        public static int GetColumn(BindableObject bindable) => (int)bindable.GetValue(ColumnProperty);
        public static void SetColumn(BindableObject bindable, int value) => bindable.SetValue(ColumnProperty, value);
        public static int GetRowSpan(BindableObject bindable) => (int)bindable.GetValue(RowSpanProperty);
        public static void SetRowSpan(BindableObject bindable, int value) => bindable.SetValue(RowSpanProperty, value);
        public static int GetColumnSpan(BindableObject bindable) => (int)bindable.GetValue(ColumnSpanProperty);
        public static void SetColumnSpan(BindableObject bindable, int value) => bindable.SetValue(ColumnSpanProperty, value);
    }

    [ContentProperty("Content")]
    public class ScrollView : Layout
    {
        View content;

        public View Content
        {
            get => content;
            set { Disown(content); content = value; Adopt(value); }
        }

        internal override IEnumerable<Element> LogicalChildren => content == null ? base.LogicalChildren : base.LogicalChildren.Concat(new[] { content });
    }

    public class TemplatedView : Layout
    {
        public static readonly BindableProperty ControlTemplateProperty = BindableProperty.Create(nameof(ControlTemplate), typeof(ControlTemplate), typeof(TemplatedView),
            propertyChanged: (b, o, n) => ((TemplatedView)b).ApplyTemplate());

        internal Element TemplateRoot { get; private set; }

        public ControlTemplate ControlTemplate { get => (ControlTemplate)GetValue(ControlTemplateProperty); set => SetValue(ControlTemplateProperty, value); }

        void ApplyTemplate()
        {
            Disown(TemplateRoot);
            TemplateRoot = ControlTemplate?.CreateContent() as Element;
            Adopt(TemplateRoot);
        }

        internal override IEnumerable<Element> LogicalChildren => TemplateRoot == null ? base.LogicalChildren : base.LogicalChildren.Concat(new[] { TemplateRoot });
    }

    [ContentProperty("Content")]
    public class ContentView : TemplatedView
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentView),
            propertyChanged: (b, o, n) => { ((Element)b).Disown((Element)o); ((Element)b).Adopt((Element)n); });

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }

        internal override IEnumerable<Element> LogicalChildren => Content == null ? base.LogicalChildren : base.LogicalChildren.Concat(new[] { Content });
    }

    [ContentProperty("Content")]
    public class ContentPresenter : Layout
    {
        public static readonly BindableProperty ContentProperty = BindableProperty.Create(nameof(Content), typeof(View), typeof(ContentPresenter));

        public ContentPresenter() { SetBinding(ContentProperty, new TemplateBinding("Content")); }

        public View Content { get => (View)GetValue(ContentProperty); set => SetValue(ContentProperty, value); }
    }

    public class Frame : ContentView
    {
        /// <summary>
        /// Plain properties here, so bindings and styles cannot set them; Xamarin.Forms declares
        /// BorderColor, HasShadow and CornerRadius as bindable properties.
        /// </summary>
        public Color BorderColor { get; set; } = Color.Default;
        public bool HasShadow { get; set; } = true;
        public float CornerRadius { get; set; } = -1;
    }
}
