// Stand-in for Xamarin.Forms: Binding and TemplateBinding (paths with dots and indexers, modes, converters, StringFormat, Source) and their live expressions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class BindingBase
    {
        /// <summary>
        /// Plain setters here; Xamarin.Forms throws InvalidOperationException when a binding's
        /// settings are changed after it has been applied.
        /// </summary>
        public BindingMode Mode { get; set; }
        public string StringFormat { get; set; }
        public object TargetNullValue { get; set; }
        public object FallbackValue { get; set; }
    }

    public sealed class Binding : BindingBase
    {
        public const string SelfPath = ".";

        public Binding() { }

        /// <summary>
        /// Accepts any path; Xamarin.Forms throws ArgumentNullException for a null path and
        /// ArgumentException for an empty or blank one.
        /// </summary>
        public Binding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null,
            string stringFormat = null, object source = null)
        {
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
            Source = source;
        }

        public string Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
        public object Source { get; set; }
    }

    public sealed class TemplateBinding : BindingBase
    {
        public TemplateBinding() { }

        public TemplateBinding(string path, BindingMode mode = BindingMode.Default, IValueConverter converter = null, object converterParameter = null, string stringFormat = null)
        {
            Path = path;
            Mode = mode;
            Converter = converter;
            ConverterParameter = converterParameter;
            StringFormat = stringFormat;
        }

        public string Path { get; set; }
        public IValueConverter Converter { get; set; }
        public object ConverterParameter { get; set; }
    }

    // One binding applied to one target property: follows the source path and writes back in TwoWay/OneWayToSource.
    sealed class BindingExpression
    {
        readonly BindableObject target;
        readonly BindableProperty property;
        readonly List<Action> unsubscribe = new List<Action>();
        readonly string path;
        readonly IValueConverter converter;
        readonly object parameter;
        bool applying;
        bool applied;

        public BindingExpression(BindingBase binding, BindableObject target, BindableProperty property)
        {
            Binding = binding;
            this.target = target;
            this.property = property;
            Mode = binding.Mode == BindingMode.Default ? property.DefaultBindingMode : binding.Mode;
            if (binding is Binding b) { path = b.Path; converter = b.Converter; parameter = b.ConverterParameter; }
            else if (binding is TemplateBinding t) { path = t.Path; converter = t.Converter; parameter = t.ConverterParameter; }
        }

        public BindingBase Binding { get; }
        public BindingMode Mode { get; }

        object Source
        {
            get
            {
                if (Binding is Binding b && b.Source != null) return b.Source;
                if (Binding is TemplateBinding) return FindTemplatedParent(target as Element);
                return property == BindableObject.BindingContextProperty ? target.InheritedContext : target.BindingContext;
            }
        }

        static Element FindTemplatedParent(Element element)
        {
            var skip = 0;
            for (var e = element?.Parent; e != null && !(e is Application); e = e.Parent)
            {
                if (e is TemplatedView view && view.ControlTemplate != null)
                {
                    if (skip == 0) return e;
                    skip--;
                }
                if (e is ContentPresenter) skip++;
            }
            return null;
        }

        public void Detach()
        {
            foreach (var u in unsubscribe) u();
            unsubscribe.Clear();
        }

        public void Apply()
        {
            var old = unsubscribe.ToList();
            unsubscribe.Clear();
            var source = Source;
            if (Binding is TemplateBinding && source == null) { old.ForEach(u => u()); return; }
            var parts = Parts(path);
            object current = source;
            var resolved = true;
            for (var i = 0; i < parts.Count; i++)
            {
                Watch(current, parts[i]);
                if (current == null || !TryGet(current, parts[i], out current)) { resolved = false; current = null; break; }
            }
            old.ForEach(u => u()); // unsubscribed only once watched anew: a change raised on another thread meanwhile is not lost
            if (Mode == BindingMode.OneWayToSource)
            {
                if (!applied) { applied = true; TargetChanged(); }
                return;
            }
            if (Mode == BindingMode.OneTime && applied) return;
            applied = true;
            object value;
            if (resolved)
            {
                value = converter != null ? converter.Convert(current, property.ReturnType, parameter, CultureInfo.CurrentCulture) : current;
                if (value == null && Binding.TargetNullValue != null) value = Binding.TargetNullValue;
                if (Binding.StringFormat != null) value = string.Format(Binding.StringFormat, value);
            }
            else value = Binding.FallbackValue ?? property.DefaultValue;
            if (!Conversion.TryTo(value, property.ReturnType, out value)) return;
            applying = true;
            try { target.SetValueCore(property, value); }
            finally { applying = false; }
        }

        public void TargetChanged()
        {
            if (applying || !(Mode == BindingMode.TwoWay || Mode == BindingMode.OneWayToSource)) return;
            var parts = Parts(path);
            if (parts.Count == 0) return;
            object current = Source;
            for (var i = 0; i < parts.Count - 1; i++)
                if (current == null || !TryGet(current, parts[i], out current)) return;
            if (current == null) return;
            var last = parts[parts.Count - 1];
            var value = target.GetValue(property);
            var type = MemberType(current, last);
            if (type == null) return;
            if (converter != null) value = converter.ConvertBack(value, type, parameter, CultureInfo.CurrentCulture);
            if (!Conversion.TryTo(value, type, out value)) return;
            applying = true;
            try { Set(current, last, value); }
            finally { applying = false; }
        }

        void Watch(object source, string part)
        {
            if (source is INotifyPropertyChanged npc)
            {
                var name = part.StartsWith("[") ? null : part.Split('[')[0];
                PropertyChangedEventHandler handler = (s, e) =>
                {
                    if (applying && UiThread.IsCurrent) return;
                    if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name || (name == null && e.PropertyName.StartsWith("Item")))
                        UiThread.OnMain(Apply);
                };
                npc.PropertyChanged += handler;
                unsubscribe.Add(() => npc.PropertyChanged -= handler);
            }
            if (part.Contains("[") && source is INotifyCollectionChanged ncc)
            {
                NotifyCollectionChangedEventHandler handler = (s, e) => UiThread.OnMain(Apply);
                ncc.CollectionChanged += handler;
                unsubscribe.Add(() => ncc.CollectionChanged -= handler);
            }
        }

        internal static object Evaluate(object source, string path)
        {
            foreach (var part in Parts(path))
                if (source == null || !TryGet(source, part, out source)) return null;
            return source;
        }

        static List<string> Parts(string path)
        {
            var parts = new List<string>();
            foreach (var raw in (path ?? "").Split('.'))
            {
                var p = raw.Trim();
                if (p.Length == 0) continue;
                var bracket = p.IndexOf('[');
                if (bracket > 0) { parts.Add(p.Substring(0, bracket)); p = p.Substring(bracket); }
                while (p.StartsWith("["))
                {
                    var end = p.IndexOf(']');
                    parts.Add(p.Substring(0, end + 1));
                    p = p.Substring(end + 1);
                }
                if (p.Length > 0) parts.Add(p);
            }
            return parts;
        }

        internal static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var p = t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetIndexParameters().Length == 0);
                if (p != null) return p;
            }
            foreach (var i in type.GetInterfaces())
            {
                var p = i.GetProperty(name);
                if (p != null) return p;
            }
            return null;
        }

        static bool TryGet(object source, string part, out object value)
        {
            value = null;
            if (part.StartsWith("["))
            {
                var key = part.Substring(1, part.Length - 2).Trim();
                if (source is IList list && int.TryParse(key, out var index))
                {
                    if (index < 0 || index >= list.Count) return false;
                    value = list[index];
                    return true;
                }
                var indexer = Indexer(source.GetType());
                if (indexer == null || !Conversion.TryTo(key, indexer.GetIndexParameters()[0].ParameterType, out var k)) return false;
                try { value = indexer.GetValue(source, new[] { k }); return true; }
                catch (TargetInvocationException) { return false; }
            }
            var property = FindProperty(source.GetType(), part);
            if (property == null || !property.CanRead) return false;
            try { value = property.GetValue(source); }
            catch (TargetInvocationException) { return false; }
            return true;
        }

        static PropertyInfo Indexer(Type type) => type.GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 1);

        static Type MemberType(object source, string part)
        {
            if (part.StartsWith("[")) return source is IList ? typeof(object) : Indexer(source.GetType())?.PropertyType;
            var property = FindProperty(source.GetType(), part);
            return property != null && property.CanWrite && property.SetMethod.IsPublic ? property.PropertyType : null;
        }

        static void Set(object source, string part, object value)
        {
            if (part.StartsWith("["))
            {
                var key = part.Substring(1, part.Length - 2).Trim();
                if (source is IList list && int.TryParse(key, out var index)) { list[index] = value; return; }
                var indexer = Indexer(source.GetType());
                Conversion.TryTo(key, indexer.GetIndexParameters()[0].ParameterType, out var k);
                indexer.SetValue(source, value, new[] { k });
                return;
            }
            FindProperty(source.GetType(), part).SetValue(source, value);
        }
    }
}
