// Stand-in for Xamarin.Forms: cells, the ListView that realises one cell per item from its template, and the TableView with its sections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public abstract class Cell : Element
    {
        /// <summary>
        /// IsEnabled is a plain property in this stub, so a binding or style cannot set it, while
        /// Xamarin.Forms backs it with Cell.IsEnabledProperty.
        /// </summary>
        public bool IsEnabled { get; set; } = true;

        public event EventHandler Tapped;

        internal void SendTapped() => Tapped?.Invoke(this, EventArgs.Empty);
    }

    [ContentProperty("View")]
    public class ViewCell : Cell
    {
        View view;

        public View View
        {
            get => view;
            set { Disown(view); view = value; Adopt(value); }
        }

        internal override IEnumerable<Element> LogicalChildren => view == null ? Enumerable.Empty<Element>() : new[] { view };
    }

    public class TextCell : Cell
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(TextCell));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    }

    public class ItemVisibilityEventArgs : EventArgs
    {
        public ItemVisibilityEventArgs(object item, int itemIndex) { Item = item; ItemIndex = itemIndex; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
        public SelectedItemChangedEventArgs(object selectedItem, int selectedItemIndex) { SelectedItem = selectedItem; SelectedItemIndex = selectedItemIndex; }
        public object SelectedItem { get; }
        public int SelectedItemIndex { get; }
    }

    public class ItemTappedEventArgs : EventArgs
    {
        public ItemTappedEventArgs(object group, object item, int itemIndex) { Group = group; Item = item; ItemIndex = itemIndex; }
        public object Group { get; }
        public object Item { get; }
        public int ItemIndex { get; }
    }

    public class ListView : View
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(ListView),
            propertyChanged: (b, o, n) => ((ListView)b).OnItemsSourceChanged((IEnumerable)o, (IEnumerable)n));
        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(ListView),
            propertyChanged: (b, o, n) => ((ListView)b).Realise());
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(object), typeof(ListView),
            propertyChanged: (b, o, n) => ((ListView)b).RealiseHeaders());
        public static readonly BindableProperty HeaderTemplateProperty = BindableProperty.Create(nameof(HeaderTemplate), typeof(DataTemplate), typeof(ListView),
            propertyChanged: (b, o, n) => ((ListView)b).RealiseHeaders());
        public static readonly BindableProperty FooterProperty = BindableProperty.Create(nameof(Footer), typeof(object), typeof(ListView),
            propertyChanged: (b, o, n) => ((ListView)b).RealiseHeaders());
        public static readonly BindableProperty FooterTemplateProperty = BindableProperty.Create(nameof(FooterTemplate), typeof(DataTemplate), typeof(ListView),
            propertyChanged: (b, o, n) => ((ListView)b).RealiseHeaders());
        public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(ListView), null, BindingMode.OneWayToSource,
            propertyChanged: (b, o, n) => ((ListView)b).ItemSelected?.Invoke(b, new SelectedItemChangedEventArgs(n, ((ListView)b).items.IndexOf(n))));
        public static readonly BindableProperty IsRefreshingProperty = BindableProperty.Create(nameof(IsRefreshing), typeof(bool), typeof(ListView), false, BindingMode.TwoWay);
        public static readonly BindableProperty RefreshCommandProperty = BindableProperty.Create(nameof(RefreshCommand), typeof(ICommand), typeof(ListView));
        public static readonly BindableProperty IsPullToRefreshEnabledProperty = BindableProperty.Create(nameof(IsPullToRefreshEnabled), typeof(bool), typeof(ListView), false);

        readonly List<object> items = new List<object>();
        readonly List<Cell> cells = new List<Cell>();
        View header, footer;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public object Header { get => GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public DataTemplate HeaderTemplate { get => (DataTemplate)GetValue(HeaderTemplateProperty); set => SetValue(HeaderTemplateProperty, value); }
        public object Footer { get => GetValue(FooterProperty); set => SetValue(FooterProperty, value); }
        public DataTemplate FooterTemplate { get => (DataTemplate)GetValue(FooterTemplateProperty); set => SetValue(FooterTemplateProperty, value); }
        public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
        public bool IsRefreshing { get => (bool)GetValue(IsRefreshingProperty); set => SetValue(IsRefreshingProperty, value); }
        public ICommand RefreshCommand { get => (ICommand)GetValue(RefreshCommandProperty); set => SetValue(RefreshCommandProperty, value); }
        public bool IsPullToRefreshEnabled { get => (bool)GetValue(IsPullToRefreshEnabledProperty); set => SetValue(IsPullToRefreshEnabledProperty, value); }
        /// <summary>
        /// SelectionMode, SeparatorVisibility, HasUnevenRows and RowHeight are plain properties
        /// here, while Xamarin.Forms backs each with a BindableProperty, so bindings and styles
        /// cannot set them in this stub.
        /// </summary>
        public ListViewSelectionMode SelectionMode { get; set; } = ListViewSelectionMode.Single;
        public ListViewCachingStrategy CachingStrategy { get; set; }
        public SeparatorVisibility SeparatorVisibility { get; set; }
        public bool HasUnevenRows { get; set; }
        public int RowHeight { get; set; } = -1;

        internal IReadOnlyList<Cell> Cells => cells;
        internal IReadOnlyList<object> Items => items;
        internal View HeaderElement => header;
        internal View FooterElement => footer;

        public event EventHandler<SelectedItemChangedEventArgs> ItemSelected;
        public event EventHandler<ItemTappedEventArgs> ItemTapped;
        public event EventHandler<ItemVisibilityEventArgs> ItemAppearing;
        public event EventHandler Refreshing;

        public void BeginRefresh()
        {
            if (RefreshCommand != null && !RefreshCommand.CanExecute(null)) return;
            SetValueCore(IsRefreshingProperty, true);
            Refreshing?.Invoke(this, EventArgs.Empty);
            RefreshCommand?.Execute(null);
        }

        public void EndRefresh() => SetValueCore(IsRefreshingProperty, false);

        internal void SendItemTapped(object item)
        {
            var index = items.IndexOf(item);
            if (SelectionMode != ListViewSelectionMode.None) SetValueCore(SelectedItemProperty, item);
            cells[index].SendTapped();
            ItemTapped?.Invoke(this, new ItemTappedEventArgs(null, item, index));
        }

        void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            if (oldValue is INotifyCollectionChanged oldObservable) oldObservable.CollectionChanged -= OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newObservable) newObservable.CollectionChanged += OnCollectionChanged;
            Realise();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!UiThread.IsCurrent)
            {
                // The items as the changing thread left them (read between its changes): the main thread shows those.
                var snapshot = ((IEnumerable)sender).Cast<object>().ToList();
                UiThread.Post(() => { if (ItemsSource == sender) Realise(snapshot); });
                return;
            }
            if (e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0 && e.NewStartingIndex <= items.Count)
                for (var i = 0; i < e.NewItems.Count; i++) Insert(e.NewStartingIndex + i, e.NewItems[i]);
            else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0 && e.OldStartingIndex + e.OldItems.Count <= items.Count)
                for (var i = 0; i < e.OldItems.Count; i++) RemoveAt(e.OldStartingIndex);
            else Realise();
        }

        void Realise() => Realise(ItemsSource?.Cast<object>().ToList());

        void Realise(List<object> source)
        {
            while (items.Count > 0) RemoveAt(items.Count - 1);
            if (source == null) return;
            foreach (var item in source) Insert(items.Count, item);
        }

        void Insert(int index, object item)
        {
            var cell = ItemTemplate?.CreateContent() as Cell ?? new TextCell { Text = item?.ToString() };
            cell.BindingContext = item;
            items.Insert(index, item);
            cells.Insert(index, cell);
            Adopt(cell);
            // This stub builds a cell for every item as soon as the item is inserted, and it
            // raises ItemAppearing once for each inserted item after a main-thread post.
            // Xamarin.Forms instead realises cells as rows come into view and raises ItemAppearing
            // when a row is shown on screen.
            Device.BeginInvokeOnMainThread(() =>
            {
                var now = cells.IndexOf(cell);
                if (now >= 0) ItemAppearing?.Invoke(this, new ItemVisibilityEventArgs(item, now));
            });
        }

        void RemoveAt(int index)
        {
            var cell = cells[index];
            items.RemoveAt(index);
            cells.RemoveAt(index);
            Disown(cell);
        }

        void RealiseHeaders()
        {
            Disown(header);
            Disown(footer);
            header = Realise(Header, HeaderTemplate);
            footer = Realise(Footer, FooterTemplate);
            Adopt(header);
            Adopt(footer);
        }

        static View Realise(object content, DataTemplate template)
        {
            if (template == null) return content as View;
            var view = template.CreateContent() as View;
            if (view != null) view.BindingContext = content;
            return view;
        }

        internal override IEnumerable<Element> LogicalChildren
        {
            get
            {
                var children = base.LogicalChildren.Concat(cells);
                if (header != null && header == Header) children = children.Concat(new[] { header });
                if (footer != null && footer == Footer) children = children.Concat(new[] { footer });
                return children;
            }
        }
    }

    public abstract class TableSectionBase : BindableObject
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(TableSectionBase));

        public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

        internal TableView Table;

        internal abstract void Attach(TableView table);
    }

    public abstract class TableSectionBase<T> : TableSectionBase, IList<T>, INotifyCollectionChanged where T : BindableObject
    {
        readonly List<T> children = new List<T>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public T this[int index]
        {
            get => children[index];
            set { RemoveAt(index); Insert(index, value); }
        }

        public int Count => children.Count;
        public bool IsReadOnly => false;

        public void Add(T item) => Insert(children.Count, item);

        public void Add(IEnumerable<T> items)
        {
            foreach (var item in items.ToList()) Add(item);
        }

        public void Insert(int index, T item)
        {
            children.Insert(index, item);
            Join(item);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }

        public bool Remove(T item)
        {
            var index = children.IndexOf(item);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            var item = children[index];
            children.RemoveAt(index);
            if (item is Cell cell) Table?.Disown(cell);
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }

        public void Clear()
        {
            while (children.Count > 0) RemoveAt(children.Count - 1);
        }

        public bool Contains(T item) => children.Contains(item);
        public int IndexOf(T item) => children.IndexOf(item);
        public void CopyTo(T[] array, int arrayIndex) => children.CopyTo(array, arrayIndex);
        public IEnumerator<T> GetEnumerator() => children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => children.GetEnumerator();

        void Join(T item)
        {
            if (item is TableSectionBase section) section.Attach(Table);
            if (item is Cell cell) Table?.Adopt(cell);
            item.SetInheritedBindingContext(BindingContext);
        }

        internal override void Attach(TableView table)
        {
            Table = table;
            foreach (var item in children) Join(item);
        }

        protected override void OnBindingContextChanged()
        {
            foreach (var item in children.ToList()) item.SetInheritedBindingContext(BindingContext);
            base.OnBindingContextChanged();
        }
    }

    public sealed class TableSection : TableSectionBase<Cell>
    {
        public TableSection() { }
        public TableSection(string title) { Title = title; }
    }

    public sealed class TableRoot : TableSectionBase<TableSection>
    {
        public TableRoot() { }
        public TableRoot(string title) { Title = title; }
    }

    [ContentProperty("Root")]
    public class TableView : View
    {
        TableRoot root;

        public TableView() { Root = new TableRoot(); }

        public TableRoot Root
        {
            get => root;
            set
            {
                root?.Attach(null);
                root = value;
                root?.Attach(this);
                root?.SetInheritedBindingContext(BindingContext);
            }
        }

        public TableIntent Intent { get; set; }
        /// <summary>
        /// HasUnevenRows is a plain property here, while Xamarin.Forms backs it with
        /// TableView.HasUnevenRowsProperty, so a binding cannot set it in this stub.
        /// </summary>
        public bool HasUnevenRows { get; set; }

        protected override void OnBindingContextChanged()
        {
            root?.SetInheritedBindingContext(BindingContext);
            base.OnBindingContextChanged();
        }
    }
}
