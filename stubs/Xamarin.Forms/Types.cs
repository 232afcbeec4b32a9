// Stand-in for Xamarin.Forms: value types and enums of the views, and the conversions XAML and bindings apply to values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Xamarin.Forms
{
    public struct Color
    {
        public Color(double r, double g, double b, double a = 1) { R = r; G = g; B = b; A = a; }

        public double R { get; }
        public double G { get; }
        public double B { get; }
        public double A { get; }
        public bool IsDefault => A == -1 && R == -1;

        public static Color Default { get; } = new Color(-1, -1, -1, -1);
        public static Color Accent { get; } = FromHex("#3F51B5");
        public static readonly Color Transparent = new Color(1, 1, 1, 0);
        public static readonly Color Black = FromHex("#000000");
        public static readonly Color White = FromHex("#FFFFFF");
        public static readonly Color Red = FromHex("#FF0000");
        public static readonly Color Green = FromHex("#008000");
        public static readonly Color Blue = FromHex("#0000FF");
        public static readonly Color Gray = FromHex("#808080");
        public static readonly Color Gold = FromHex("#FFD700");
        public static readonly Color DodgerBlue = FromHex("#1E90FF");
        public static readonly Color ForestGreen = FromHex("#228B22");
        public static readonly Color Gainsboro = FromHex("#DCDCDC");

        /// <summary>
        /// Inputs shorter than three hex digits are read as a plain number here ("AB" gives R 0, G
        /// 0, B 171/255), whereas Xamarin.Forms returns Color.Default for them.
        /// </summary>
        public static Color FromHex(string hex)
        {
            hex = hex.TrimStart('#');
            if (hex.Length == 3 || hex.Length == 4) hex = string.Concat(hex.Select(c => new string(c, 2)));
            var v = uint.Parse(hex, NumberStyles.HexNumber);
            return hex.Length == 8
                ? new Color(((v >> 16) & 255) / 255.0, ((v >> 8) & 255) / 255.0, (v & 255) / 255.0, (v >> 24) / 255.0)
                : new Color(((v >> 16) & 255) / 255.0, ((v >> 8) & 255) / 255.0, (v & 255) / 255.0);
        }

        /// <summary>
        /// Xamarin.Forms also lists Hue, Saturation and Luminosity in this text; this stub prints
        /// only the four channels and has no such properties.
        /// </summary>
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "[Color: A={0}, R={1}, G={2}, B={3}]", A, R, G, B);
    }

    public struct Thickness
    {
        public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
        public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize) { }
        public Thickness(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public enum LayoutAlignment { Start, Center, End, Fill }

    public struct LayoutOptions
    {
        public LayoutOptions(LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }

        public LayoutAlignment Alignment { get; set; }
        public bool Expands { get; set; }

        public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
        public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
        public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
        public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
        public static readonly LayoutOptions StartAndExpand = new LayoutOptions(LayoutAlignment.Start, true);
        public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
        public static readonly LayoutOptions EndAndExpand = new LayoutOptions(LayoutAlignment.End, true);
        public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
    }

    public enum GridUnitType { Absolute, Star, Auto }

    public struct GridLength
    {
        public GridLength(double value) : this(value, GridUnitType.Absolute) { }
        /// <summary>
        /// Negative or NaN values are stored as given here, while the Xamarin.Forms constructor
        /// throws ArgumentException for them.
        /// </summary>
        public GridLength(double value, GridUnitType type) { Value = value; GridUnitType = type; }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }

        public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
        public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);
    }

    [Flags]
    public enum KeyboardFlags { None = 0, CapitalizeSentence = 1, Spellcheck = 2, Suggestions = 4, CapitalizeWord = 8, CapitalizeCharacter = 16, CapitalizeNone = 32, All = -1 }

    public class Keyboard
    {
        public static Keyboard Default { get; } = new Keyboard();
        public static Keyboard Numeric { get; } = new Keyboard();
        public static Keyboard Text { get; } = new Keyboard();
        public static Keyboard Email { get; } = new Keyboard();

        /// <summary>
        /// The flags are ignored and every keyboard here is a plain instance, unlike Xamarin.Forms,
        /// where Create returns a custom keyboard that carries its flags.
        /// </summary>
        public static Keyboard Create(KeyboardFlags flags) => new Keyboard();
    }

    /// <summary>
    /// These instances hold no curve and have no Ease method, unlike Xamarin.Forms, whose Easing
    /// wraps a function of progress.
    /// </summary>
    public class Easing
    {
        public static readonly Easing Linear = new Easing();
        public static readonly Easing SinIn = new Easing();
        public static readonly Easing SinOut = new Easing();
        public static readonly Easing SinInOut = new Easing();
    }

    public enum StackOrientation { Vertical, Horizontal }
    public enum TextAlignment { Start, Center, End }
    public enum LineBreakMode { NoWrap, WordWrap, CharacterWrap, HeadTruncation, TailTruncation, MiddleTruncation }
    [Flags] public enum TextDecorations { None = 0, Underline = 1, Strikethrough = 2 }
    [Flags] public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }
    public enum Aspect { AspectFit, AspectFill, Fill }
    public enum EditorAutoSizeOption { Disabled, TextChanges }
    public enum ReturnType { Default, Done, Go, Next, Search, Send }
    public enum ListViewCachingStrategy { RetainElement, RecycleElement, RecycleElementAndDataTemplate }
    public enum SeparatorVisibility { Default, None }
    public enum ListViewSelectionMode { None, Single }
    public enum TableIntent { Menu, Settings, Form, Data }
    [Flags] public enum SwipeDirection { Right = 1, Left = 2, Up = 4, Down = 8 }
    public enum ToolbarItemOrder { Default, Primary, Secondary }

    // The conversions of values: XAML strings to property types, binding values to target and source types.
    static class Conversion
    {
        public static bool TryTo(object value, Type type, out object result)
        {
            try { result = To(value, type); return true; }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException || e is ArgumentException)
            {
                result = null;
                return false;
            }
        }

        public static object To(object value, Type type)
        {
            if (value == null) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value)) return value;
            var op = FindImplicit(value.GetType(), value.GetType(), target) ?? FindImplicit(target, value.GetType(), target);
            if (op != null) return op.Invoke(null, new[] { value });
            if (target == typeof(string)) return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            if (value is string s) return Parse(s, target);
            if (target.IsEnum) return Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            throw new InvalidCastException($"Cannot convert {value.GetType().Name} to {type.Name}");
        }

        static MethodInfo FindImplicit(Type owner, Type from, Type to) => owner.GetMethods(BindingFlags.Public | BindingFlags.Static)
            .FirstOrDefault(m => m.Name == "op_Implicit" && to.IsAssignableFrom(m.ReturnType) && m.GetParameters()[0].ParameterType.IsAssignableFrom(from));

        public static object Parse(string s, Type type)
        {
            var text = s.Trim();
            if (type == typeof(string) || type == typeof(object)) return s;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(bool)) return bool.Parse(text);
            // Any double property given a NamedSize name is sized as for a Label here;
            // Xamarin.Forms converts named sizes only on font-size properties, for the owning
            // element's type.
            if (type == typeof(double) && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _) && Enum.TryParse(text, out NamedSize size))
                return Device.GetNamedSize(size, typeof(Label));
            if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(TimeSpan)) return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(Uri)) return new Uri(text, UriKind.RelativeOrAbsolute);
            if (type == typeof(Color)) return text.StartsWith("#") ? Color.FromHex(text) : Named(typeof(Color), text);
            if (type == typeof(LayoutOptions) || type == typeof(Keyboard) || type == typeof(Easing)) return Named(type, text);
            if (type == typeof(Thickness))
            {
                var n = Numbers(text);
                return n.Length == 1 ? new Thickness(n[0]) : n.Length == 2 ? new Thickness(n[0], n[1]) : new Thickness(n[0], n[1], n[2], n[3]);
            }
            if (type == typeof(GridLength))
            {
                if (string.Equals(text, "auto", StringComparison.OrdinalIgnoreCase)) return GridLength.Auto;
                if (text.EndsWith("*")) return new GridLength(text.Length == 1 ? 1 : double.Parse(text.TrimEnd('*'), CultureInfo.InvariantCulture), GridUnitType.Star);
                return new GridLength(double.Parse(text, CultureInfo.InvariantCulture));
            }
            if (type == typeof(Button.ButtonContentLayout))
            {
                var parts = text.Split(',');
                return new Button.ButtonContentLayout((Button.ButtonContentLayout.ImagePosition)Enum.Parse(typeof(Button.ButtonContentLayout.ImagePosition), parts[0].Trim(), true),
                    parts.Length > 1 ? double.Parse(parts[1], CultureInfo.InvariantCulture) : 10);
            }
            // Only http and https URIs become UriImageSource here; Xamarin.Forms takes any
            // absolute URI that is not a file URI as a URI source.
            if (typeof(ImageSource).IsAssignableFrom(type)) return Uri.TryCreate(text, UriKind.Absolute, out var uri) && uri.Scheme.StartsWith("http")
                ? (ImageSource)new UriImageSource { Uri = uri } : new FileImageSource { File = text };
            if (type == typeof(IList<string>)) return text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (type == typeof(WebViewSource)) return new UrlWebViewSource { Url = text };
            throw new FormatException($"Cannot convert \"{s}\" to {type.Name}");
        }

        static double[] Numbers(string text) => text.Split(',').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray();

        static object Named(Type type, string name)
        {
            var member = (MemberInfo)type.GetField(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase)
                ?? type.GetProperty(name, BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
            if (member == null) throw new FormatException($"Cannot convert \"{name}\" to {type.Name}");
            return member is FieldInfo f ? f.GetValue(null) : ((PropertyInfo)member).GetValue(null);
        }
    }
}
