// Stand-in for Xamarin.Forms: the controls (labels, buttons, images, entries, check boxes, date pickers, pickers, web views) with the properties bindings and the screen use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Windows.Input;

using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public abstract class ImageSource : Element
    {
        public static ImageSource FromFile(string file) => new FileImageSource { File = file };
        public static ImageSource FromStream(Func<Stream> stream) => new StreamImageSource { Stream = stream };
        /// <summary>
        /// A relative Uri is accepted here; Xamarin.Forms throws ArgumentException for it.
        /// </summary>
        public static ImageSource FromUri(Uri uri) => new UriImageSource { Uri = uri };
        /// <summary>
        /// Every string becomes a file source here; Xamarin.Forms turns an absolute URI whose
        /// scheme is not file into a UriImageSource and only other strings into a FileImageSource.
        /// </summary>
        public static implicit operator ImageSource(string source) => source == null ? null : FromFile(source);
    }

    public sealed class FileImageSource : ImageSource
    {
        public string File { get; set; }
        public static implicit operator FileImageSource(string file) => file == null ? null : new FileImageSource { File = file };
        /// <summary>
        /// Gives the bare path; Xamarin.Forms puts a "File: " prefix in front of it.
        /// </summary>
        public override string ToString() => File;
    }

    public sealed class StreamImageSource : ImageSource
    {
        public Func<Stream> Stream { get; set; }
        public override string ToString() => "photo";
    }

    public sealed class UriImageSource : ImageSource
    {
        public Uri Uri { get; set; }
        /// <summary>
        /// Gives the bare URI; Xamarin.Forms puts a "Uri: " prefix in front of it.
        /// </summary>
        public override string ToString() => Uri?.ToString();
    }

    public class Label : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label), Color.Default);
        /// <summary>
        /// A fixed default of 14 here, as for the other FontSize properties in this file;
        /// Xamarin.Forms takes the default from the platform's default named font size.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Label), 14d);
        public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Label));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
        /// <summary>
        /// These and the other plain properties in these controls are not bindable here, so
        /// bindings, styles and triggers cannot reach them; Xamarin.Forms declares them as bindable
        /// properties.
        /// </summary>
        public LineBreakMode LineBreakMode { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }
        public TextAlignment VerticalTextAlignment { get; set; }
        public TextDecorations TextDecorations { get; set; }
    }

    public class Button : View
    {
        public sealed class ButtonContentLayout
        {
            public enum ImagePosition { Left, Top, Right, Bottom }
            public ButtonContentLayout(ImagePosition position, double spacing) { Position = position; Spacing = spacing; }
            public ImagePosition Position { get; }
            public double Spacing { get; }
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Button));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(Button));
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(Button));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Button), Color.Default);
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Button), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Button), 14d);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public double BorderWidth { get; set; } = -1;
        public int CornerRadius { get; set; } = -1;
        public Thickness Padding { get; set; }
        public ButtonContentLayout ContentLayout { get; set; }

        public event EventHandler Clicked;

        internal void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public class ImageButton : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageButton));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ImageButton));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(ImageButton));

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public Thickness Padding { get; set; }

        public event EventHandler Clicked;

        internal void SendClicked()
        {
            Clicked?.Invoke(this, EventArgs.Empty);
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public class Image : View
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(Image));

        public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
        public Aspect Aspect { get; set; }
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(string oldTextValue, string newTextValue) { OldTextValue = oldTextValue; NewTextValue = newTextValue; }
        public string OldTextValue { get; }
        public string NewTextValue { get; }
    }

    public class InputView : View
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InputView), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((InputView)b).TextChanged?.Invoke(b, new TextChangedEventArgs((string)o, (string)n)));
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(InputView));
        public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(InputView), Color.Default);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(InputView), 14d);

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
        public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get; set; }
        public Keyboard Keyboard { get; set; } = Keyboard.Default;

        public event EventHandler<TextChangedEventArgs> TextChanged;

        internal virtual void SendCompleted() { }
    }

    public class Entry : InputView
    {
        public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(Entry));
        public static readonly BindableProperty ReturnCommandParameterProperty = BindableProperty.Create(nameof(ReturnCommandParameter), typeof(object), typeof(Entry));

        public ICommand ReturnCommand { get => (ICommand)GetValue(ReturnCommandProperty); set => SetValue(ReturnCommandProperty, value); }
        public object ReturnCommandParameter { get => GetValue(ReturnCommandParameterProperty); set => SetValue(ReturnCommandParameterProperty, value); }
        public bool IsPassword { get; set; }
        public ReturnType ReturnType { get; set; }
        public TextAlignment HorizontalTextAlignment { get; set; }

        public event EventHandler Completed;

        internal override void SendCompleted()
        {
            Completed?.Invoke(this, EventArgs.Empty);
            if (ReturnCommand != null && ReturnCommand.CanExecute(ReturnCommandParameter)) ReturnCommand.Execute(ReturnCommandParameter);
        }
    }

    public class Editor : InputView
    {
        public EditorAutoSizeOption AutoSize { get; set; }

        public event EventHandler Completed;

        internal override void SendCompleted() => Completed?.Invoke(this, EventArgs.Empty);
    }

    public class SearchBar : InputView
    {
        public static readonly BindableProperty SearchCommandProperty = BindableProperty.Create(nameof(SearchCommand), typeof(ICommand), typeof(SearchBar));
        public static readonly BindableProperty SearchCommandParameterProperty = BindableProperty.Create(nameof(SearchCommandParameter), typeof(object), typeof(SearchBar));

        public ICommand SearchCommand { get => (ICommand)GetValue(SearchCommandProperty); set => SetValue(SearchCommandProperty, value); }
        public object SearchCommandParameter { get => GetValue(SearchCommandParameterProperty); set => SetValue(SearchCommandParameterProperty, value); }
        public Color CancelButtonColor { get; set; } = Color.Default;
        public TextAlignment HorizontalTextAlignment { get; set; }

        public event EventHandler SearchButtonPressed;

        /// <summary>
        /// Raises SearchButtonPressed even when the command cannot execute; Xamarin.Forms returns
        /// early in that case and raises nothing.
        /// </summary>
        internal override void SendCompleted()
        {
            if (SearchCommand != null && SearchCommand.CanExecute(SearchCommandParameter)) SearchCommand.Execute(SearchCommandParameter);
            SearchButtonPressed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CheckedChangedEventArgs : EventArgs
    {
        public CheckedChangedEventArgs(bool value) { Value = value; }
        public bool Value { get; }
    }

    public class CheckBox : View
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((CheckBox)b).CheckedChanged?.Invoke(b, new CheckedChangedEventArgs((bool)n)));

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }

        public event EventHandler<CheckedChangedEventArgs> CheckedChanged;
    }

    public class DatePicker : View
    {
        /// <summary>
        /// The default is the date when the type was first used, shared by every picker, and Date
        /// is never clamped; Xamarin.Forms computes today's date for each picker and coerces Date
        /// between MinimumDate and MaximumDate.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(DatePicker), DateTime.Today, BindingMode.TwoWay);
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(DatePicker), 14d);

        public DateTime Date { get => (DateTime)GetValue(DateProperty); set => SetValue(DateProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public string Format { get; set; } = "d";
        public Color TextColor { get; set; } = Color.Default;
    }

    public class Picker : View
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(Picker));
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(Picker),
            propertyChanged: (b, o, n) => ((Picker)b).OnItemsSourceChanged((IList)o, (IList)n));
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(Picker), -1, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Picker)b).OnSelectedIndexChanged());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(Picker), null, BindingMode.TwoWay,
            propertyChanged: (b, o, n) => ((Picker)b).UpdateSelectedIndex(n));
        public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Picker), 14d);

        BindingBase itemDisplayBinding;

        public Picker()
        {
            var items = new ObservableCollection<string>();
            items.CollectionChanged += (s, e) => { if (ItemsSource == null) ClampSelectedIndex(); };
            Items = items;
        }

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
        public IList ItemsSource { get => (IList)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        /// <summary>
        /// Only this setter clamps, so SetValue or a binding on SelectedIndexProperty stores an
        /// index out of range, for example 10 with three items; Xamarin.Forms clamps it in the
        /// property's coerce callback on every path.
        /// </summary>
        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, Math.Max(-1, Math.Min(value, Items.Count - 1))); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
        public FontAttributes FontAttributes { get; set; }
        public Color TextColor { get; set; } = Color.Default;
        /// <summary>
        /// Stays writable while ItemsSource is set, and ResetItems overwrites such changes;
        /// Xamarin.Forms locks Items then and throws InvalidOperationException on a change.
        /// </summary>
        public IList<string> Items { get; }

        public BindingBase ItemDisplayBinding
        {
            get => itemDisplayBinding;
            set { itemDisplayBinding = value; ResetItems(); }
        }

        public event EventHandler SelectedIndexChanged;

        void OnItemsSourceChanged(IList oldValue, IList newValue)
        {
            if (oldValue is INotifyCollectionChanged oldObservable) oldObservable.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newObservable) newObservable.CollectionChanged += OnCollectionChanged;
            if (newValue != null) ResetItems();
            else { Items.Clear(); ClampSelectedIndex(); }
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => UiThread.OnMain(ResetItems);

        void ResetItems()
        {
            if (ItemsSource == null) return;
            Items.Clear();
            foreach (var item in ItemsSource) Items.Add(DisplayText(item));
            ClampSelectedIndex();
            UpdateSelectedItem(SelectedIndex);
        }

        internal string DisplayText(object item)
        {
            if (item == null) return null;
            // Only the Binding's Path is read, so its Converter and StringFormat are ignored;
            // Xamarin.Forms applies the whole binding to get the text.
            var value = itemDisplayBinding is Binding b ? BindingExpression.Evaluate(item, b.Path) : item;
            return value?.ToString();
        }

        void ClampSelectedIndex()
        {
            var index = Math.Max(-1, Math.Min(SelectedIndex, Items.Count - 1));
            if (index != SelectedIndex) SetValueCore(SelectedIndexProperty, index);
        }

        void OnSelectedIndexChanged()
        {
            UpdateSelectedItem(SelectedIndex);
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        void UpdateSelectedIndex(object selectedItem)
        {
            var index = ItemsSource != null ? ItemsSource.IndexOf(selectedItem) : selectedItem is string s ? Items.IndexOf(s) : -1;
            SetValueCore(SelectedIndexProperty, index);
        }

        void UpdateSelectedItem(int index)
        {
            var item = index < 0 ? null : ItemsSource != null ? ItemsSource[index] : Items[index];
            SetValueCore(SelectedItemProperty, item);
        }
    }

    public abstract class WebViewSource : BindableObject { }

    public class UrlWebViewSource : WebViewSource
    {
        public string Url { get; set; }
    }

    public class WebView : View
    {
        /// <summary>
        /// A plain property here that takes no binding and no string; Xamarin.Forms makes Source
        /// bindable and converts a URL string to a source implicitly.
        /// </summary>
        public WebViewSource Source { get; set; }
    }
}
