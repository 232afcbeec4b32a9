// Stand-in for Xamarin.Forms: LoadFromXaml, which builds the object tree of a page or view from its embedded .xaml at run time.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;

namespace Xamarin.Forms.Xaml
{
    public class XamlParseException : Exception
    {
        public XamlParseException(string message, Exception innerException = null) : base(message, innerException) { }
    }

    public static class Extensions
    {
        public static TXaml LoadFromXaml<TXaml>(this TXaml view, Type callingType)
        {
            XamlLoader.Load(view, callingType);
            return view;
        }
    }

    static class XamlLoader
    {
        const string X = "http://schemas.microsoft.com/winfx/2009/xaml";
        static readonly string[] Ignored = { "http://schemas.openxmlformats.org/markup-compatibility/2006", "http://xamarin.com/schemas/2014/forms/design" };
        static readonly ConcurrentDictionary<Type, XElement> documents = new ConcurrentDictionary<Type, XElement>();
        static readonly ConcurrentDictionary<string, Type> types = new ConcurrentDictionary<string, Type>();
        /// <summary>
        /// Only these five x: types resolve here; Xamarin.Forms also maps others such as x:Int64,
        /// x:Single, x:TimeSpan and x:Array.
        /// </summary>
        static readonly Dictionary<string, Type> xTypes = new Dictionary<string, Type>
        {
            { "Double", typeof(double) }, { "Boolean", typeof(bool) }, { "String", typeof(string) }, { "Int32", typeof(int) }, { "Object", typeof(object) },
        };

        sealed class Context
        {
            public object Root;
            public Assembly Assembly;
            public Context Parent;
            public Dictionary<string, object> Names = new Dictionary<string, object>();
            public List<object> Ancestors = new List<object>();

            public object Find(string name)
            {
                for (var c = this; c != null; c = c.Parent)
                    if (c.Names.TryGetValue(name, out var found)) return found;
                throw new XamlParseException($"Can not find the object referenced by `{name}`");
            }
        }

        public static void Load(object view, Type callingType)
        {
            var root = documents.GetOrAdd(callingType, type =>
            {
                var id = type.Assembly.GetCustomAttributes<XamlResourceIdAttribute>().FirstOrDefault(a => a.Type == type)?.ResourceId
                    ?? throw new XamlParseException($"No embedded XAML for {type.FullName}");
                using (var stream = type.Assembly.GetManifestResourceStream(id))
                    return XDocument.Load(stream, LoadOptions.SetLineInfo).Root;
            });
            var context = new Context { Root = view, Assembly = callingType.Assembly };
            Build(root, context, view);
        }

        static object Build(XElement element, Context context, object instance = null)
        {
            try
            {
                var type = ResolveType(element.Name, element, context);
                if (typeof(ElementTemplate).IsAssignableFrom(type)) return Template(element, context, type);
                var value = instance ?? Create(element, type, context);
                var name = (string)element.Attribute(XName.Get("Name", X));
                if (name != null)
                {
                    context.Names[name] = value;
                    if (value is Element e) e.XamlName = name;
                }
                if (instance is Element rootElement) rootElement.NameScope = context.Names;
                context.Ancestors.Add(value);
                try { Populate(value, element, context); }
                finally { context.Ancestors.RemoveAt(context.Ancestors.Count - 1); }
                return value;
            }
            catch (Exception ex) when (!(ex is XamlParseException))
            {
                var line = (IXmlLineInfo)element;
                throw new XamlParseException($"Position {line.LineNumber}:{line.LinePosition}. {ex.Message}", ex);
            }
        }

        static object Create(XElement element, Type type, Context context)
        {
            var factory = (string)element.Attribute(XName.Get("FactoryMethod", X));
            var argumentsElement = element.Element(XName.Get("Arguments", X));
            var arguments = argumentsElement?.Elements().Select(a => Build(a, context)).ToArray() ?? new object[0];
            if (factory != null)
            {
                var method = type.GetMethods(BindingFlags.Public | BindingFlags.Static).First(m => m.Name == factory && Fits(m.GetParameters(), arguments));
                return method.Invoke(null, arguments);
            }
            if (arguments.Length > 0) return type.GetConstructors().First(c => Fits(c.GetParameters(), arguments)).Invoke(arguments);
            if (!element.HasElements && !string.IsNullOrWhiteSpace(element.Value) && (type.IsValueType || type == typeof(string)))
                return Conversion.Parse(element.Value, type);
            return Activator.CreateInstance(type);
        }

        static bool Fits(ParameterInfo[] parameters, object[] arguments)
            => parameters.Length == arguments.Length && parameters.Zip(arguments, (p, a) => a == null || p.ParameterType.IsInstanceOfType(a)).All(b => b);

        static object Template(XElement element, Context context, Type type)
        {
            var template = (ElementTemplate)Activator.CreateInstance(type);
            var content = element.Elements().FirstOrDefault(e => !e.Name.LocalName.Contains("."));
            var ancestors = context.Ancestors.ToList();
            if (content != null)
                template.LoadTemplate = () =>
                {
                    var inner = new Context { Root = context.Root, Assembly = context.Assembly, Parent = context, Ancestors = ancestors.ToList() };
                    var value = Build(content, inner);
                    if (value is Element e) e.NameScope = inner.Names;
                    return value;
                };
            return template;
        }

        static void Populate(object target, XElement element, Context context)
        {
            foreach (var attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace == X || Ignored.Contains(attribute.Name.NamespaceName)) continue;
                var local = attribute.Name.LocalName;
                if (local.Contains("."))
                {
                    var ownerNs = attribute.Name.Namespace == XNamespace.None ? element.GetDefaultNamespace() : attribute.Name.Namespace;
                    var owner = ResolveType(ownerNs + local.Split('.')[0], element, context);
                    SetAttached(target, owner, local.Split('.')[1], Value(attribute.Value, element, context, target));
                }
                else if (target is Setter setter && local == "Property") setter.Property = FindProperty(TargetTypeOf(context), attribute.Value);
                else Set(target, local, Value(attribute.Value, element, context, target), element, context);
            }
            var contentValues = new List<object>();
            foreach (var child in element.Elements())
            {
                if (child.Name.Namespace == X || Ignored.Contains(child.Name.NamespaceName)) continue;
                var local = child.Name.LocalName;
                if (local.Contains("."))
                {
                    var parts = local.Split('.');
                    var owner = ResolveType(child.Name.Namespace + parts[0], child, context);
                    var values = child.Elements().Select(c => Build(c, context)).ToList();
                    if (values.Count == 0 && !string.IsNullOrWhiteSpace(child.Value)) values.Add(child.Value.Trim());
                    if (owner.IsInstanceOfType(target)) SetOrAdd(target, parts[1], values, child, context);
                    else SetAttached(target, owner, parts[1], values.Single());
                }
                else if (target is ResourceDictionary dictionary)
                {
                    var value = Build(child, context);
                    dictionary.Add((string)child.Attribute(XName.Get("Key", X)) ?? (value as Style)?.TargetType.FullName, value);
                }
                else contentValues.Add(Build(child, context));
            }
            if (!element.HasElements && !string.IsNullOrWhiteSpace(element.Value) && !(target is string) && !target.GetType().IsValueType)
                contentValues.Add(element.Value.Trim());
            if (contentValues.Count > 0)
            {
                var contentProperty = target.GetType().GetCustomAttribute<ContentPropertyAttribute>(true)?.Name;
                if (contentProperty != null) SetOrAdd(target, contentProperty, contentValues, element, context);
                else foreach (var value in contentValues) Add(target, value);
            }
            if (target is Setter s && s.Property != null && s.Value != null) s.Value = Conversion.To(s.Value, s.Property.ReturnType);
        }

        static Type TargetTypeOf(Context context)
        {
            for (var i = context.Ancestors.Count - 1; i >= 0; i--)
            {
                if (context.Ancestors[i] is Style style) return style.TargetType;
                if (context.Ancestors[i] is TriggerBase trigger) return trigger.TargetType;
            }
            throw new XamlParseException("A Setter needs the TargetType of its Style or Trigger");
        }

        static BindableProperty FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(name + "Property", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType == typeof(BindableProperty)) return (BindableProperty)field.GetValue(null);
            }
            return null;
        }

        static void SetAttached(object target, Type owner, string name, object value)
        {
            var property = FindProperty(owner, name) ?? throw new XamlParseException($"No property, bindable property, or event found for '{owner.Name}.{name}'");
            var bindable = (BindableObject)target;
            if (value is BindingBase binding) bindable.SetBinding(property, binding);
            else bindable.SetValue(property, value);
        }

        static void Set(object target, string name, object value, XElement element, Context context)
        {
            var type = target.GetType();
            var clr = BindingExpression.FindProperty(type, name);
            var bindableProperty = FindProperty(type, name);
            var evt = clr == null ? type.GetRuntimeEvent(name) : null;
            if (evt != null && value is string handlerName)
            {
                var method = FindHandler(context.Root.GetType(), handlerName, evt.EventHandlerType)
                    ?? throw new XamlParseException($"No method {handlerName} with correct signature found on type {context.Root.GetType()}");
                evt.AddEventHandler(target, method.CreateDelegate(evt.EventHandlerType, context.Root));
                return;
            }
            if (value is BindingBase binding && bindableProperty != null && !typeof(BindingBase).IsAssignableFrom(bindableProperty.ReturnType))
            {
                ((BindableObject)target).SetBinding(bindableProperty, binding);
                return;
            }
            var propertyType = clr?.PropertyType ?? bindableProperty?.ReturnType
                ?? throw new XamlParseException($"No property, bindable property, or event found for '{name}' on {type.Name}");
            if (propertyType == typeof(Type) && value is string typeName) value = ResolveTypeName(typeName, element, context);
            if (bindableProperty != null) ((BindableObject)target).SetValue(bindableProperty, value);
            else clr.SetValue(target, Conversion.To(value, propertyType));
        }

        static MethodInfo FindHandler(Type type, string name, Type handlerType)
        {
            var parameters = handlerType.GetMethod("Invoke").GetParameters();
            for (var t = type; t != null; t = t.BaseType)
            {
                var method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters.Length
                        && m.GetParameters().Zip(parameters, (a, b) => a.ParameterType.IsAssignableFrom(b.ParameterType)).All(x => x));
                if (method != null) return method;
            }
            return null;
        }

        static void SetOrAdd(object target, string name, List<object> values, XElement element, Context context)
        {
            var clr = BindingExpression.FindProperty(target.GetType(), name);
            var bindableProperty = FindProperty(target.GetType(), name);
            var propertyType = clr?.PropertyType ?? bindableProperty?.ReturnType;
            var writable = bindableProperty != null || (clr != null && clr.CanWrite);
            if (values.Count == 1 && writable && (propertyType == null || propertyType.IsInstanceOfType(values[0]) || !IsCollection(propertyType)))
            {
                Set(target, name, values[0], element, context);
                return;
            }
            var collection = clr?.GetValue(target) ?? throw new XamlParseException($"Can not add to {name} of {target.GetType().Name}");
            foreach (var value in values) Add(collection, value);
        }

        static bool IsCollection(Type type) => type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);

        static void Add(object collection, object value)
        {
            var add = collection.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == "Add" && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                .OrderBy(m => m.GetParameters()[0].ParameterType == typeof(object) ? 1 : 0).FirstOrDefault();
            if (add != null) add.Invoke(collection, new[] { value });
            else if (collection is IList list) list.Add(value);
            else throw new XamlParseException($"Can not add {value?.GetType().Name} to {collection.GetType().Name}");
        }

        static object Value(string text, XElement element, Context context, object target)
        {
            if (text.StartsWith("{}")) return text.Substring(2);
            if (!text.StartsWith("{")) return text;
            var position = 0;
            return Markup(text, ref position, element, context);
        }

        // {Name positional, Key=Value, Key={Nested}, Key='quoted'}
        static object Markup(string text, ref int position, XElement element, Context context)
        {
            position++;
            var name = ReadToken(text, ref position, " ,}");
            var positional = new List<object>();
            var named = new List<KeyValuePair<string, object>>();
            while (position < text.Length && text[position] != '}')
            {
                if (text[position] == ',' || char.IsWhiteSpace(text[position])) { position++; continue; }
                object value;
                string key = null;
                var start = position;
                var token = text[position] == '{' || text[position] == '\'' ? "" : ReadToken(text, ref position, "=,}").Trim();
                if (position < text.Length && text[position] == '=') { key = token; position++; while (char.IsWhiteSpace(text[position])) position++; }
                else position = start;
                if (text[position] == '{') value = Markup(text, ref position, element, context);
                else if (text[position] == '\'') { var end = text.IndexOf('\'', position + 1); value = text.Substring(position + 1, end - position - 1); position = end + 1; }
                else value = ReadToken(text, ref position, ",}").Trim();
                if (key == null) positional.Add(value);
                else named.Add(new KeyValuePair<string, object>(key, value));
            }
            position++;
            return Evaluate(name.Trim(), positional, named, element, context);
        }

        static string ReadToken(string text, ref int position, string stops)
        {
            var start = position;
            while (position < text.Length && stops.IndexOf(text[position]) < 0) position++;
            return text.Substring(start, position - start);
        }

        static object Evaluate(string name, List<object> positional, List<KeyValuePair<string, object>> named, XElement element, Context context)
        {
            var local = name.Contains(":") ? name.Split(':')[1] : name;
            switch (local)
            {
                case "StaticResource":
                    return Resource((string)(positional.FirstOrDefault() ?? named.First(n => n.Key == "Key").Value), context);
                case "Reference":
                    return context.Find((string)(positional.FirstOrDefault() ?? named.First(n => n.Key == "Name").Value));
                case "Null":
                    return null;
                case "Type":
                    return ResolveTypeName((string)positional[0], element, context);
                case "Static":
                    var member = (string)positional[0];
                    var owner = ResolveTypeName(member.Substring(0, member.LastIndexOf('.')), element, context);
                    var memberName = member.Substring(member.LastIndexOf('.') + 1);
                    return owner.GetField(memberName)?.GetValue(null) ?? owner.GetProperty(memberName)?.GetValue(null);
                case "Binding":
                case "TemplateBinding":
                    BindingBase binding = local == "Binding" ? new Binding() : (BindingBase)new TemplateBinding();
                    if (positional.Count > 0) binding.GetType().GetProperty("Path").SetValue(binding, positional[0]);
                    foreach (var pair in named)
                    {
                        var property = binding.GetType().GetProperty(pair.Key) ?? throw new XamlParseException($"{local} has no property {pair.Key}");
                        property.SetValue(binding, Conversion.To(pair.Value, property.PropertyType));
                    }
                    return binding;
                // Any other markup extension throws here, including DynamicResource, OnPlatform,
                // OnIdiom and custom IMarkupExtension types, all of which Xamarin.Forms evaluates.
                default:
                    throw new XamlParseException($"Markup extension {name} is not supported");
            }
        }

        static object Resource(string key, Context context)
        {
            for (var i = context.Ancestors.Count - 1; i >= 0; i--)
            {
                var ancestor = context.Ancestors[i];
                if (ancestor is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var value)) return value;
                if (ancestor is VisualElement visual && visual.HasResources && visual.Resources.TryGetValue(key, out value)) return value;
                if (ancestor is Application app && app.HasResources && app.Resources.TryGetValue(key, out value)) return value;
            }
            var application = Application.Current;
            if (application != null && application.HasResources && application.Resources.TryGetValue(key, out var global)) return global;
            throw new XamlParseException($"StaticResource not found for key {key}");
        }

        static Type ResolveTypeName(string name, XElement element, Context context)
        {
            var parts = name.Split(':');
            var ns = parts.Length == 2 ? element.GetNamespaceOfPrefix(parts[0]) : element.GetDefaultNamespace();
            return ResolveType(ns + parts[parts.Length - 1], element, context);
        }

        static Type ResolveType(XName name, XElement element, Context context)
        {
            var typeArguments = element == null || element.Name != name ? null : (string)element.Attribute(XName.Get("TypeArguments", X));
            Type[] arguments = typeArguments?.Split(',').Select(a => ResolveTypeName(a.Trim(), element, context)).ToArray();
            var key = name + (arguments == null ? "" : "`" + arguments.Length) + "|" + context.Assembly.FullName;
            var type = types.GetOrAdd(key, k => FindType(name, arguments?.Length ?? 0, context.Assembly))
                ?? throw new XamlParseException($"Type {name.LocalName} not found in xmlns {name.NamespaceName}");
            return arguments == null ? type : type.MakeGenericType(arguments);
        }

        static Type FindType(XName name, int arity, Assembly local)
        {
            var typeName = name.LocalName + (arity > 0 ? "`" + arity : "");
            if (name.NamespaceName == X) return xTypes.TryGetValue(name.LocalName, out var x) ? x : null;
            if (name.NamespaceName.StartsWith("clr-namespace:"))
            {
                var parts = name.NamespaceName.Substring(14).Split(';');
                var assemblyPart = parts.FirstOrDefault(p => p.Trim().StartsWith("assembly="));
                var assembly = assemblyPart == null ? local : Assembly.Load(new AssemblyName(assemblyPart.Trim().Substring(9)));
                return assembly.GetType(parts[0].Trim() + "." + typeName);
            }
            foreach (var assembly in Assemblies(local))
                foreach (var definition in assembly.GetCustomAttributes<XmlnsDefinitionAttribute>().Where(d => d.XmlNamespace == name.NamespaceName))
                {
                    var type = assembly.GetType(definition.ClrNamespace + "." + typeName);
                    if (type != null) return type;
                }
            return null;
        }

        static IEnumerable<Assembly> Assemblies(Assembly local)
        {
            var seen = new HashSet<string>();
            foreach (var assembly in new[] { local, typeof(XamlLoader).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
                if (seen.Add(assembly.FullName)) yield return assembly;
            foreach (var reference in local.GetReferencedAssemblies())
                if (seen.Add(reference.FullName))
                {
                    Assembly assembly = null;
                    try { assembly = Assembly.Load(reference); }
                    catch (IOException) { }
                    if (assembly != null) yield return assembly;
                }
        }
    }
}
