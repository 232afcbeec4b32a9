// Stand-in for Xamarin.Forms: resources, styles and setters, data triggers, behaviours, data and control templates, OnPlatform/OnIdiom.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
    public class ResourceDictionary : IEnumerable<KeyValuePair<string, object>>
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[string key]
        {
            get => values.TryGetValue(key, out var value) ? value : throw new KeyNotFoundException($"The resource '{key}' is not present in the dictionary.");
            set => values[key] = value;
        }

        public int Count => values.Count;
        public IEnumerable<string> Keys => values.Keys;

        public void Add(string key, object value) => values.Add(key, value);
        public bool ContainsKey(string key) => values.ContainsKey(key);
        public bool TryGetValue(string key, out object value) => values.TryGetValue(key, out value);
        public bool Remove(string key) => values.Remove(key);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => values.GetEnumerator();
    }

    [ContentProperty("Value")]
    public sealed class Setter
    {
        public BindableProperty Property { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty("Setters")]
    public sealed class Style
    {
        public Style() { }
        public Style(Type targetType) { TargetType = targetType; }

        public Type TargetType { get; set; }
        public bool ApplyToDerivedTypes { get; set; }
        public IList<Setter> Setters { get; } = new List<Setter>();

        internal void Apply(BindableObject target)
        {
            foreach (var setter in Setters) target.SetStyleValue(setter.Property, setter.Value, true);
        }

        internal void Unapply(BindableObject target)
        {
            foreach (var setter in Setters) target.SetStyleValue(setter.Property, null, false);
        }
    }

    public abstract class Behavior : BindableObject
    {
        internal void AttachTo(BindableObject bindable) => OnAttachedTo(bindable);
        internal void DetachFrom(BindableObject bindable) => OnDetachingFrom(bindable);

        protected virtual void OnAttachedTo(BindableObject bindable) { }
        protected virtual void OnDetachingFrom(BindableObject bindable) { }
    }

    public abstract class Behavior<T> : Behavior where T : BindableObject
    {
        protected override void OnAttachedTo(BindableObject bindable) => OnAttachedTo((T)bindable);
        protected override void OnDetachingFrom(BindableObject bindable) => OnDetachingFrom((T)bindable);

        protected virtual void OnAttachedTo(T bindable) { }
        protected virtual void OnDetachingFrom(T bindable) { }
    }

    [ContentProperty("Setters")]
    public abstract class TriggerBase : BindableObject
    {
        public IList<Setter> Setters { get; } = new List<Setter>();
        public Type TargetType { get; set; }

        internal abstract void AttachTo(VisualElement element);
        internal abstract void DetachFrom(VisualElement element);
    }

    public sealed class DataTrigger : TriggerBase
    {
        sealed class Watcher : BindableObject
        {
            public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value", typeof(object), typeof(Watcher));
            public VisualElement Element;
            public bool Active;
        }

        readonly List<Watcher> watchers = new List<Watcher>();

        public DataTrigger() { }
        public DataTrigger(Type targetType) { TargetType = targetType; }

        public BindingBase Binding { get; set; }
        public object Value { get; set; }

        internal override void AttachTo(VisualElement element)
        {
            var watcher = new Watcher { Element = element };
            watchers.Add(watcher);
            watcher.PropertyChanged += (s, e) => { if (e.PropertyName == "Value") Evaluate(watcher); };
            element.BindingContextChanged += (s, e) => { if (watchers.Contains(watcher)) watcher.SetInheritedBindingContext(element.BindingContext); };
            watcher.SetInheritedBindingContext(element.BindingContext);
            if (Binding != null) watcher.SetBinding(Watcher.ValueProperty, Binding);
            Evaluate(watcher);
        }

        internal override void DetachFrom(VisualElement element)
        {
            foreach (var watcher in watchers.Where(w => w.Element == element).ToList())
            {
                watcher.RemoveBinding(Watcher.ValueProperty);
                Set(watcher, false);
                watchers.Remove(watcher);
            }
        }

        void Evaluate(Watcher watcher)
        {
            var actual = watcher.GetValue(Watcher.ValueProperty);
            var expected = Value;
            if (actual != null && expected != null && Conversion.TryTo(expected, actual.GetType(), out var converted)) expected = converted;
            Set(watcher, Equals(actual, expected));
        }

        void Set(Watcher watcher, bool active)
        {
            if (watcher.Active == active) return;
            watcher.Active = active;
            foreach (var setter in Setters) watcher.Element.SetTriggerValue(setter.Property, setter, setter.Value, active);
        }
    }

    public class ElementTemplate
    {
        internal ElementTemplate(Func<object> loadTemplate) { LoadTemplate = loadTemplate; }

        public Func<object> LoadTemplate { get; set; }

        /// <summary>
        /// When LoadTemplate is null this stub returns null, unlike Xamarin.Forms, which throws an
        /// InvalidOperationException.
        /// </summary>
        public object CreateContent() => LoadTemplate?.Invoke();
    }

    public class DataTemplate : ElementTemplate
    {
        public DataTemplate() : base(null) { }
        public DataTemplate(Type type) : base(() => Activator.CreateInstance(type)) { }
        public DataTemplate(Func<object> loadTemplate) : base(loadTemplate) { }
    }

    public class ControlTemplate : ElementTemplate
    {
        public ControlTemplate() : base(null) { }
        public ControlTemplate(Type type) : base(() => Activator.CreateInstance(type)) { }
        public ControlTemplate(Func<object> createTemplate) : base(createTemplate) { }
    }

    [ContentProperty("Value")]
    public class On
    {
        public IList<string> Platform { get; set; }
        public object Value { get; set; }
    }

    [ContentProperty("Platforms")]
    public class OnPlatform<T>
    {
        bool hasDefault, hasAndroid;
        T defaultValue, android;

        public IList<On> Platforms { get; } = new List<On>();
        public T Default { get => defaultValue; set { hasDefault = true; defaultValue = value; } }
        public T Android { get => android; set { hasAndroid = true; android = value; } }
        public T iOS { get; set; }
        public T WinPhone { get; set; }

        public static implicit operator T(OnPlatform<T> onPlatform)
        {
            var on = onPlatform.Platforms.FirstOrDefault(o => o.Platform != null && o.Platform.Contains(Device.RuntimePlatform));
            if (on != null) return (T)Conversion.To(on.Value, typeof(T));
            // The Android value is returned whenever it was set, whatever the running platform,
            // and iOS and WinPhone are never read; Xamarin.Forms instead picks those values by the
            // running platform.
            if (onPlatform.hasAndroid) return onPlatform.android;
            return onPlatform.hasDefault ? onPlatform.defaultValue : default(T);
        }
    }

    public class OnIdiom<T>
    {
        public T Phone { get; set; }
        public T Tablet { get; set; }
        public T Desktop { get; set; }

        /// <summary>
        /// Always gives the Phone value, unlike Xamarin.Forms, which picks the value by the device
        /// idiom.
        /// </summary>
        public static implicit operator T(OnIdiom<T> onIdiom) => onIdiom.Phone;
    }
}
