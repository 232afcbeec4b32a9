// Stand-in for the device's screen under Xamarin.Forms: the current page, the popups above it and the dialogs, as text; and the user's taps, typing, picks and back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

namespace Xamarin.Forms.Internals
{
    // A page shown above the pages (a popup) whose background the user can tap.
    public interface IOverlayPage
    {
        void SendBackgroundClick();
    }

    // A control of another package that the screen shows as one line with items the user can tap or pick.
    public interface IScreenItems
    {
        string Describe();
        IReadOnlyList<string> Items { get; }
        void Activate(int index);
    }

    public static class Screen
    {
        sealed class Line
        {
            public string Text;
            public List<object> Parts = new List<object>();
            public ListView List;
            public object Item;
            public string Row => List == null ? null : Text.Substring(4);
        }

        // The pages shown above the current page, bottom first (the popup stack pushes its pages here).
        public static IList<Page> Overlay { get; } = new List<Page>();

        // Set by a navigation layer: what the hardware back does when the top popup or page did not handle it.
        public static Func<Task> BackHandler { get; set; }

        // The innermost page shown under the popups: the top modal page or the main page, into its navigation and tabbed pages.
        public static Page CurrentPage => Chain(TopPage).LastOrDefault();

        static Page TopPage
        {
            get
            {
                var app = Application.Current;
                return app == null ? null : app.ModalStack.LastOrDefault() ?? app.MainPage;
            }
        }

        static IEnumerable<Page> Chain(Page page)
        {
            for (var p = page; p != null; p = p.VisiblePage == p ? null : p.VisiblePage) yield return p;
        }

        public static string Render() => OnMain(() =>
        {
            var text = new StringBuilder();
            foreach (var line in PageLines(TopPage)) text.AppendLine(line.Text);
            foreach (var popup in Overlay.ToList())
            {
                text.AppendLine("--- popup " + popup.GetType().Name + " ---");
                foreach (var line in PageLines(popup)) text.AppendLine(line.Text);
            }
            var prompts = Prompts.Open;
            if (prompts.Count > 0) text.AppendLine("--- dialog ---");
            foreach (var prompt in prompts) text.AppendLine(prompt.ToString());
            if (Prompts.Loading) text.AppendLine("(loading...)");
            foreach (var notice in Prompts.TakeNotices()) text.AppendLine("notice: " + notice);
            return text.ToString();
        });

        public static void Tap(string target) => Act(() =>
        {
            if (string.Equals(target?.Trim(), "background", StringComparison.OrdinalIgnoreCase) && Overlay.LastOrDefault() is IOverlayPage overlay)
            {
                overlay.SendBackgroundClick();
                return;
            }
            var lines = TopLines(ref target);
            foreach (var line in lines)
            {
                if (Same(line.Row, target)) { TapRow(line); return; }
                foreach (var part in line.Parts)
                {
                    var index = Keys(part).FindIndex(k => Same(k, target));
                    if (index >= 0) { TapPart(part, index, line); return; }
                }
            }
            throw NotFound(target, lines);
        });

        public static void Type(string target, string text, bool enter = false) => Act(() =>
        {
            if (text != null && text.EndsWith("\n")) { enter = true; text = text.TrimEnd('\n', '\r'); }
            var input = Find<InputView>(target);
            input.Focus();
            // The whole text is set in one step, not key by key as a device keyboard enters it.
            input.Text = text;
            if (enter) input.SendCompleted();
            input.Unfocus();
            if (input is Editor editor && !enter) editor.SendCompleted();
        });

        public static void Pick(string target, string item) => Act(() =>
        {
            var element = Find<View>(target, v => v is Picker || v is IScreenItems || v is ListView);
            // Picking from a disabled control throws here, where on a device the control would not
            // respond.
            if (!element.IsEnabled) throw new InvalidOperationException($"{target} is disabled");
            if (element is Picker picker)
            {
                var index = picker.Items.ToList().FindIndex(i => Same(i, item));
                if (index < 0) throw new InvalidOperationException($"{target} has no item \"{item}\"; its items: {string.Join(" | ", picker.Items)}");
                // The index is set at once; on a device the picker first opens its list for the
                // user to choose from.
                picker.SelectedIndex = index;
            }
            else if (element is IScreenItems items)
            {
                var index = items.Items.ToList().FindIndex(i => Same(i, item));
                if (index < 0) throw new InvalidOperationException($"{target} has no item \"{item}\"; its items: {string.Join(" | ", items.Items)}");
                items.Activate(index);
            }
            else
            {
                var rows = new List<Line>();
                RenderList((ListView)element, rows);
                var row = rows.FirstOrDefault(r => r.List == element && (Same(r.Row, item) || r.Parts.Any(p => Keys(p).Any(k => Same(k, item)))))
                    ?? throw NotFound(item, rows);
                TapRow(row);
            }
        });

        public static void Back() => Act(() =>
        {
            if (Prompts.Open.Count > 0) throw new InvalidOperationException("A dialog is open: answer it");
            var popup = Overlay.LastOrDefault();
            if (popup != null ? popup.SendBackButtonPressed() : CurrentPage?.SendBackButtonPressed() == true) return;
            if (BackHandler != null)
            {
                BackHandler().ContinueWith(t => { lock (UiThread.Errors) UiThread.Errors.Add(t.Exception); }, TaskContinuationOptions.OnlyOnFaulted);
                return;
            }
            var app = Application.Current;
            if (popup != null)
            {
                Overlay.Remove(popup);
                popup.SendDisappearing();
                popup.Parent = null;
            }
            else if (app.ModalStack.Count > 0) app.PopModalAsync();
            else if (Chain(TopPage).OfType<NavigationPage>().LastOrDefault(n => n.Stack.Count > 1) is NavigationPage navigation) navigation.PopAsync();
            else Prompts.Notice("Back: nothing to go back to, the app would close");
        });

        public static bool Answer(string text)
        {
            var answered = Prompts.Answer(text);
            UiThread.WaitIdle();
            return answered;
        }

        static void Act(Action action)
        {
            UiThread.Invoke(action);
            UiThread.WaitIdle();
        }

        static T OnMain<T>(Func<T> func) => UiThread.IsCurrent ? func() : UiThread.InvokeAsync(func).GetAwaiter().GetResult();

        static bool Same(string a, string b) => a != null && b != null && string.Equals(a.Trim(), b.Trim(), StringComparison.OrdinalIgnoreCase);

        static Exception NotFound(string target, List<Line> lines)
        {
            var keys = lines.SelectMany(l => l.Parts.SelectMany(Keys).Concat(new[] { l.Row }))
                .Where(k => !string.IsNullOrWhiteSpace(k)).Distinct();
            return new InvalidOperationException($"\"{target}\" is not on the screen; candidates: {string.Join(", ", keys.Select(k => "\"" + k + "\""))}");
        }

        // The lines the user can act on: the top popup, else the page; "scope > target" keeps the lines that show scope.
        static List<Line> TopLines(ref string target)
        {
            if (Prompts.Open.Count > 0) throw new InvalidOperationException("A dialog is open: answer it");
            var popup = Overlay.LastOrDefault();
            var lines = PageLines(popup ?? TopPage);
            var cut = target?.IndexOf('>') ?? -1;
            if (cut < 0) return lines;
            var scope = target.Substring(0, cut).Trim();
            target = target.Substring(cut + 1).Trim();
            return lines.Where(l => l.Text.IndexOf(scope, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
        }

        static T Find<T>(string target, Func<View, bool> kind = null) where T : View
        {
            kind = kind ?? (v => v is T);
            var lines = TopLines(ref target);
            foreach (var line in lines)
                foreach (var part in line.Parts.OfType<View>().Where(kind))
                    if (Keys(part).Any(k => Same(k, target))) return (T)part;
            for (var i = 0; i < lines.Count; i++)
            {
                var matches = lines[i].Parts.OfType<View>().Where(kind).ToList();
                var caption = lines[i].Parts.OfType<Label>().Concat(i > 0 ? lines[i - 1].Parts.OfType<Label>() : Enumerable.Empty<Label>());
                if (matches.Count == 1 && caption.Any(l => Same(l.Text, target))) return (T)matches[0];
            }
            throw NotFound(target, lines);
        }

        static List<string> Keys(object part)
        {
            var keys = new List<string>();
            if (part is Element element) keys.Add(element.XamlName);
            switch (part)
            {
                case Label label: keys.Add(label.Text); break;
                case Button button: keys.Add(button.Text); keys.Add(button.ImageSource?.ToString()); break;
                case ImageButton imageButton: keys.Add(imageButton.Source?.ToString()); break;
                case Image image: keys.Add(image.Source?.ToString()); break;
                case MenuItem item: keys.Add(item.Text); break;
                case InputView input: keys.Add(input.Placeholder); break;
                case Picker picker: keys.Add(picker.Title); break;
                case Page page: keys.Add(page.Title); break;
            }
            if (part is IScreenItems items) keys.AddRange(items.Items);
            return keys;
        }

        static void TapPart(object part, int keyIndex, Line line)
        {
            switch (part)
            {
                case Button button:
                    // A disabled button, or one whose command can't execute, makes the tap throw
                    // here; on a device such a tap does nothing.
                    Enabled(button.IsEnabled && (button.Command == null || button.Command.CanExecute(button.CommandParameter)), button.Text);
                    button.SendClicked();
                    return;
                case ImageButton imageButton:
                    Enabled(imageButton.IsEnabled && (imageButton.Command == null || imageButton.Command.CanExecute(imageButton.CommandParameter)), imageButton.XamlName);
                    imageButton.SendClicked();
                    return;
                case MenuItem item:
                    Enabled(item.IsEnabled, item.Text);
                    item.Activate();
                    return;
                case Page tab:
                    ((TabbedPage)tab.Parent).CurrentPage = tab;
                    return;
                case CheckBox checkBox:
                    Enabled(checkBox.IsEnabled, "the check box");
                    checkBox.IsChecked = !checkBox.IsChecked;
                    return;
                case ListView list when keyIndex == 0:
                    if (!list.IsPullToRefreshEnabled) throw new InvalidOperationException($"{list.XamlName} can't be pulled to refresh");
                    list.BeginRefresh();
                    return;
                case InputView input:
                    input.Focus();
                    return;
                case IScreenItems items when keyIndex > 0 || items.Items.Count == 1:
                    items.Activate(Math.Max(0, keyIndex - 1));
                    return;
            }
            for (var e = part as Element; e != null && !(e is Page) && !(e is Cell); e = e.Parent)
                if (e is View view && view.HasGestures && SendGesture(view)) return;
            if (line.List != null) { TapRow(line); return; }
            var boxes = line.Parts.OfType<CheckBox>().ToList();
            if (boxes.Count == 1) { TapPart(boxes[0], 0, line); return; }
            // A tap that nothing handles throws here, while on a device it passes with no effect.
            throw new InvalidOperationException($"Nothing happens on tapping \"{Keys(part).LastOrDefault(k => k != null)}\"");
        }

        static void Enabled(bool enabled, string what)
        {
            if (!enabled) throw new InvalidOperationException($"{what} is disabled");
        }

        static bool SendGesture(View view)
        {
            var tap = view.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();
            if (tap != null) { tap.SendTapped(view); return true; }
            var swipe = view.GestureRecognizers.OfType<SwipeGestureRecognizer>().FirstOrDefault();
            if (swipe != null) { swipe.SendSwiped(view); return true; }
            return false;
        }

        static void TapRow(Line row)
        {
            var index = row.List.Items.ToList().IndexOf(row.Item);
            if (row.List.Cells[index] is ViewCell cell && cell.View != null && cell.View.HasGestures && SendGesture(cell.View)) return;
            row.List.SendItemTapped(row.Item);
        }

        static List<Line> PageLines(Page page)
        {
            var lines = new List<Line>();
            if (page == null) return lines;
            var chain = Chain(page).ToList();
            var inner = chain.Last();
            var shown = chain.SkipWhile(p => !(p is NavigationPage)).Skip(1).FirstOrDefault() ?? chain.First();
            lines.Add(new Line { Text = "== " + shown.GetType().Name + (string.IsNullOrEmpty(shown.Title) ? "" : ": " + shown.Title) + " ==" });
            var items = chain.SelectMany(p => p.ToolbarItems).ToList();
            if (items.Count > 0) lines.Add(new Line { Text = "Toolbar: " + string.Join(" ", items.Select(i => "[" + i.Text + "]" + (i.IsEnabled ? "" : " (disabled)"))), Parts = items.Cast<object>().ToList() });
            foreach (var tabbed in chain.OfType<TabbedPage>())
                lines.Add(new Line
                {
                    Text = "Tabs: " + string.Join(" ", tabbed.Children.Select(c => c == tabbed.CurrentPage ? "[*" + c.Title + "*]" : "[" + c.Title + "]")),
                    Parts = tabbed.Children.Cast<object>().ToList(),
                });
            if (inner is ContentPage content) RenderView(content.Content, lines);
            return lines;
        }

        static void RenderView(View view, List<Line> lines)
        {
            if (view == null || !view.IsVisible) return;
            switch (view)
            {
                case TemplatedView templated when templated.TemplateRoot is View root:
                    RenderView(root, lines);
                    return;
                case ContentView contentView:
                    RenderView(contentView.Content, lines);
                    return;
                case ContentPresenter presenter:
                    RenderView(presenter.Content, lines);
                    return;
                case ScrollView scroll:
                    RenderView(scroll.Content, lines);
                    return;
                case StackLayout stack:
                    Join(stack.Children.Select(c => Lines(c)).ToList(), stack.Orientation == StackOrientation.Horizontal ? "  " : null, lines);
                    return;
                case Grid grid:
                    foreach (var row in grid.Children.GroupBy(Grid.GetRow).OrderBy(g => g.Key))
                        Join(row.OrderBy(Grid.GetColumn).Select(c => Lines(c)).ToList(), " | ", lines);
                    return;
                case ListView list:
                    RenderList(list, lines);
                    return;
                case TableView table:
                    foreach (var section in table.Root)
                    {
                        if (!string.IsNullOrEmpty(section.Title)) lines.Add(new Line { Text = "# " + section.Title });
                        foreach (var cell in section) RenderCell(cell, lines);
                    }
                    return;
            }
            var line = new Line { Parts = { view } };
            switch (view)
            {
                case Label label when !string.IsNullOrEmpty(label.Text): line.Text = string.Join(" ", label.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)); break;
                case Button button:
                    var enabled = button.IsEnabled && (button.Command == null || button.Command.CanExecute(button.CommandParameter));
                    line.Text = "[" + (string.IsNullOrEmpty(button.Text) ? button.ImageSource?.ToString() : button.Text) + "]" + (enabled ? "" : " (disabled)");
                    break;
                case ImageButton imageButton: line.Text = "[" + imageButton.Source + "]"; break;
                case Image image when image.Source != null: line.Text = "(image " + image.Source + ")"; break;
                case InputView input:
                    var value = input is Entry entry && entry.IsPassword ? new string('*', input.Text?.Length ?? 0) : input.Text;
                    line.Text = input.GetType().Name + (input.XamlName == null ? "" : " " + input.XamlName) + ": \"" + value + "\""
                        + (string.IsNullOrWhiteSpace(input.Placeholder) ? "" : " (" + input.Placeholder + ")") + (input.IsEnabled ? "" : " (disabled)");
                    break;
                case CheckBox checkBox: line.Text = checkBox.IsChecked ? "[x]" : "[ ]"; break;
                case DatePicker date: line.Text = "Date: " + date.Date.ToString(date.Format, CultureInfo.CurrentCulture) + (date.IsEnabled ? "" : " (disabled)"); break;
                case Picker picker:
                    line.Text = "Picker" + ((picker.Title ?? picker.XamlName) == null ? "" : " " + (picker.Title ?? picker.XamlName)) + ": <" + (picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex]) + "> ("
                        + string.Join(" | ", picker.Items) + ")" + (picker.IsEnabled ? "" : " (disabled)");
                    break;
                case IScreenItems items: line.Text = items.Describe(); break;
                case WebView web: line.Text = "(web " + (web.Source as UrlWebViewSource)?.Url + ")"; break;
                default: return;
            }
            lines.Add(line);
        }

        static List<Line> Lines(View view)
        {
            var lines = new List<Line>();
            RenderView(view, lines);
            return lines;
        }

        static void Join(List<List<Line>> children, string separator, List<Line> lines)
        {
            if (separator == null || children.Any(c => c.Count > 1 || c.Any(l => l.List != null)))
            {
                lines.AddRange(children.SelectMany(c => c));
                return;
            }
            var parts = children.Where(c => c.Count == 1).Select(c => c[0]).ToList();
            if (parts.Count == 0) return;
            lines.Add(new Line { Text = string.Join(separator, parts.Select(p => p.Text)), Parts = parts.SelectMany(p => p.Parts).ToList() });
        }

        static void RenderCell(Cell cell, List<Line> lines)
        {
            if (cell is ViewCell viewCell) RenderView(viewCell.View, lines);
            else if (cell is TextCell textCell) lines.Add(new Line { Text = textCell.Text, Parts = { textCell } });
        }

        static void RenderList(ListView list, List<Line> lines)
        {
            if (list.XamlName != null) lines.Add(new Line { Text = "List " + list.XamlName + (list.IsRefreshing ? " (refreshing)" : ""), Parts = { list } });
            if (list.HeaderElement != null) RenderView(list.HeaderElement, lines);
            for (var i = 0; i < list.Cells.Count; i++)
            {
                var cellLines = new List<Line>();
                RenderCell(list.Cells[i], cellLines);
                lines.Add(new Line
                {
                    Text = "  - " + string.Join(" | ", cellLines.Select(l => l.Text)),
                    Parts = cellLines.SelectMany(l => l.Parts).ToList(),
                    List = list,
                    Item = list.Items[i],
                });
            }
            if (list.Cells.Count == 0) lines.Add(new Line { Text = "  (no items)" });
            if (list.FooterElement != null) RenderView(list.FooterElement, lines);
        }
    }
}
