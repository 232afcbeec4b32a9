// Stand-in for Xamarin.Forms: bindable objects and properties (values, defaults, styles, triggers, callbacks) and the binding context.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
    public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

    public sealed class BindableProperty
    {
        public delegate bool ValidateValueDelegate(BindableObject bindable, object value);
        public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);

        /// <summary>
        /// Checks no arguments; Xamarin.Forms throws ArgumentNullException for a null name, return
        /// type or declaring type, and ArgumentException when the default value does not fit the
        /// return type.
        /// </summary>
        BindableProperty(string propertyName, Type returnType, Type declaringType, object defaultValue, BindingMode defaultBindingMode,
            ValidateValueDelegate validateValue, BindingPropertyChangedDelegate propertyChanged, bool attached)
        {
            PropertyName = propertyName;
            ReturnType = returnType;
            DeclaringType = declaringType;
            DefaultValue = defaultValue ?? (returnType.IsValueType && Nullable.GetUnderlyingType(returnType) == null ? Activator.CreateInstance(returnType) : null);
            DefaultBindingMode = defaultBindingMode == BindingMode.Default ? BindingMode.OneWay : defaultBindingMode;
            ValidateValue = validateValue;
            PropertyChanged = propertyChanged;
            IsAttached = attached;
        }

        public string PropertyName { get; }
        public Type ReturnType { get; }
        public Type DeclaringType { get; }
        public object DefaultValue { get; }
        public BindingMode DefaultBindingMode { get; }
        internal ValidateValueDelegate ValidateValue { get; }
        internal BindingPropertyChangedDelegate PropertyChanged { get; }
        internal bool IsAttached { get; }

        /// <summary>
        /// Has no propertyChanging, coerceValue or defaultValueCreator parameters, which the
        /// Xamarin.Forms Create also takes, so values set here are never coerced.
        /// </summary>
        public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null, BindingPropertyChangedDelegate propertyChanged = null)
            => new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged, false);

        public static BindableProperty CreateAttached(string propertyName, Type returnType, Type declaringType, object defaultValue,
            BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null, BindingPropertyChangedDelegate propertyChanged = null)
            => new BindableProperty(propertyName, returnType, declaringType, defaultValue, defaultBindingMode, validateValue, propertyChanged, true);

        public override string ToString() => DeclaringType.Name + "." + PropertyName;
    }

    public abstract class BindableObject : INotifyPropertyChanged
    {
        sealed class Slot
        {
            public object Local;
            public bool HasLocal;
            public object StyleValue;
            public bool HasStyle;
            public List<KeyValuePair<object, object>> Triggers;
        }

        public static readonly BindableProperty BindingContextProperty =
            BindableProperty.Create(nameof(BindingContext), typeof(object), typeof(BindableObject));

        readonly Dictionary<BindableProperty, Slot> slots = new Dictionary<BindableProperty, Slot>();
        readonly List<KeyValuePair<BindableProperty, BindingExpression>> bindings = new List<KeyValuePair<BindableProperty, BindingExpression>>();
        object inheritedContext;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler BindingContextChanged;

        public object BindingContext
        {
            get => GetValue(BindingContextProperty);
            set => SetValue(BindingContextProperty, value);
        }

        internal object InheritedContext => inheritedContext;

        public object GetValue(BindableProperty property)
        {
            if (property == null) throw new ArgumentNullException(nameof(property));
            slots.TryGetValue(property, out var slot);
            if (slot?.Triggers != null && slot.Triggers.Count > 0) return slot.Triggers[slot.Triggers.Count - 1].Value;
            if (slot != null && slot.HasLocal) return slot.Local;
            if (slot != null && slot.HasStyle) return slot.StyleValue;
            return property == BindingContextProperty ? inheritedContext : property.DefaultValue;
        }

        public void SetValue(BindableProperty property, object value)
        {
            RemoveOneWayBinding(property);
            SetValueCore(property, value);
        }

        public bool IsSet(BindableProperty property) => slots.TryGetValue(property, out var slot) && (slot.HasLocal || slot.HasStyle);

        public void ClearValue(BindableProperty property) => Change(property, () =>
        {
            if (slots.TryGetValue(property, out var slot)) { slot.HasLocal = false; slot.Local = null; }
        });

        internal void SetValueCore(BindableProperty property, object value)
        {
            value = Conversion.To(value, property.ReturnType);
            if (property.ValidateValue != null && !property.ValidateValue(this, value))
                throw new ArgumentException("Value is an invalid value for " + property.PropertyName, nameof(value));
            Change(property, () =>
            {
                var slot = GetSlot(property);
                slot.Local = value;
                slot.HasLocal = true;
            });
        }

        internal void SetStyleValue(BindableProperty property, object value, bool set) => Change(property, () =>
        {
            var slot = GetSlot(property);
            slot.StyleValue = set ? Conversion.To(value, property.ReturnType) : null;
            slot.HasStyle = set;
        });

        internal void SetTriggerValue(BindableProperty property, object key, object value, bool set) => Change(property, () =>
        {
            var slot = GetSlot(property);
            if (slot.Triggers == null) slot.Triggers = new List<KeyValuePair<object, object>>();
            slot.Triggers.RemoveAll(t => t.Key == key);
            if (set) slot.Triggers.Add(new KeyValuePair<object, object>(key, Conversion.To(value, property.ReturnType)));
        });

        internal void SetInheritedBindingContext(object value)
        {
            if (ReferenceEquals(inheritedContext, value)) return;
            Change(BindingContextProperty, () => inheritedContext = value);
            foreach (var b in bindings.Where(b => b.Key == BindingContextProperty).ToList()) b.Value.Apply();
        }

        Slot GetSlot(BindableProperty property)
        {
            if (!slots.TryGetValue(property, out var slot)) slots[property] = slot = new Slot();
            return slot;
        }

        /// <summary>
        /// Raises no PropertyChanging event and calls no propertyChanging callback before the
        /// change, unlike Xamarin.Forms, which does both.
        /// </summary>
        void Change(BindableProperty property, Action change)
        {
            var old = GetValue(property);
            change();
            var now = GetValue(property);
            if (ReferenceEquals(old, now) || Equals(old, now)) return;
            if (property == BindingContextProperty)
            {
                ApplyBindings(false);
                OnBindingContextChanged();
            }
            property.PropertyChanged?.Invoke(this, old, now);
            OnPropertyChanged(property.PropertyName);
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            foreach (var b in bindings.ToList())
                if (b.Key.PropertyName == propertyName) b.Value.TargetChanged();
        }

        protected virtual void OnBindingContextChanged() => BindingContextChanged?.Invoke(this, EventArgs.Empty);

        public void SetBinding(BindableProperty targetProperty, BindingBase binding)
        {
            if (targetProperty == null) throw new ArgumentNullException(nameof(targetProperty));
            if (binding == null) throw new ArgumentNullException(nameof(binding));
            RemoveBinding(targetProperty);
            var expression = new BindingExpression(binding, this, targetProperty);
            bindings.Add(new KeyValuePair<BindableProperty, BindingExpression>(targetProperty, expression));
            expression.Apply();
        }

        public void RemoveBinding(BindableProperty property)
        {
            foreach (var b in bindings.Where(b => b.Key == property).ToList())
            {
                b.Value.Detach();
                bindings.Remove(b);
            }
        }

        void RemoveOneWayBinding(BindableProperty property)
        {
            foreach (var b in bindings.Where(b => b.Key == property).ToList())
                if (b.Value.Mode == BindingMode.OneWay || b.Value.Mode == BindingMode.OneTime) RemoveBinding(property);
        }

        internal void ApplyBindings(bool templateOnly)
        {
            foreach (var b in bindings.ToList())
                if (b.Key != BindingContextProperty && (!templateOnly || b.Value.Binding is TemplateBinding)) b.Value.Apply();
        }

        internal bool HasTemplateBindings => bindings.Any(b => b.Value.Binding is TemplateBinding);

        public static void SetInheritedBindingContext(BindableObject bindable, object value) => bindable.SetInheritedBindingContext(value);
    }

    public static class BindableObjectExtensions
    {
        public static void SetBinding(this BindableObject self, BindableProperty targetProperty, string path, BindingMode mode = BindingMode.Default,
            IValueConverter converter = null, string stringFormat = null)
            => self.SetBinding(targetProperty, new Binding(path, mode, converter, stringFormat: stringFormat));
    }
}
