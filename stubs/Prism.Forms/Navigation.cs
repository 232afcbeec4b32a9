// Stand-in for Prism.Forms (and Prism.Core): the navigation contracts, parameters and results the view models use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Common;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Mvvm")]
[assembly: XmlnsDefinition("http://prismlibrary.com", "Prism.Behaviors")]

namespace Prism
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }
        event EventHandler IsActiveChanged;
    }
}

namespace Prism.AppModel
{
    public interface IAbracadabra { }

    public interface IAutoInitialize : IAbracadabra { }
}

namespace Prism.Services
{
    public interface IDeviceService
    {
        void BeginInvokeOnMainThread(Action action);
        void OpenUri(Uri uri);
    }
}

namespace Prism.Common
{
    public abstract class ParametersBase : IEnumerable<KeyValuePair<string, object>>
    {
        readonly List<KeyValuePair<string, object>> entries = new List<KeyValuePair<string, object>>();

        public object this[string key] => entries.FirstOrDefault(e => string.Equals(e.Key, key, StringComparison.Ordinal)).Value;

        public int Count => entries.Count;
        public IEnumerable<string> Keys => entries.Select(e => e.Key);

        public void Add(string key, object value) => entries.Add(new KeyValuePair<string, object>(key, value));
        public bool ContainsKey(string key) => entries.Any(e => string.Equals(e.Key, key, StringComparison.Ordinal));
        public T GetValue<T>(string key) => ParametersExtensions.GetValue<T>(this, key);
        public IEnumerable<T> GetValues<T>(string key) => ParametersExtensions.GetValues<T>(this, key);
        public bool TryGetValue<T>(string key, out T value) => ParametersExtensions.TryGetValue(this, key, out value);

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator() => entries.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => entries.GetEnumerator();
    }

    public static class ParametersExtensions
    {
        public static T GetValue<T>(this IEnumerable<KeyValuePair<string, object>> parameters, string key)
        {
            foreach (var entry in parameters)
                if (string.Equals(entry.Key, key, StringComparison.Ordinal))
                    return Convert(entry.Value, typeof(T), out var value) ? (T)value : default(T);
            return default(T);
        }

        public static IEnumerable<T> GetValues<T>(this IEnumerable<KeyValuePair<string, object>> parameters, string key)
        {
            foreach (var entry in parameters)
                if (string.Equals(entry.Key, key, StringComparison.Ordinal) && Convert(entry.Value, typeof(T), out var value))
                    yield return (T)value;
        }

        public static bool TryGetValue<T>(this IEnumerable<KeyValuePair<string, object>> parameters, string key, out T value)
        {
            foreach (var entry in parameters)
                if (string.Equals(entry.Key, key, StringComparison.Ordinal))
                {
                    var success = Convert(entry.Value, typeof(T), out var converted);
                    value = (T)converted;
                    return success;
                }
            value = default(T);
            return false;
        }

        internal static bool Convert(object source, Type type, out object value)
        {
            value = type.IsValueType ? Activator.CreateInstance(type) : null;
            if (source == null) return true;
            if (type.IsInstanceOfType(source)) { value = source; return true; }
            if (type.IsEnum)
            {
                var text = source.ToString();
                if (Enum.IsDefined(type, text)) { value = Enum.Parse(type, text); return true; }
                if (int.TryParse(text, out var number)) { value = Enum.ToObject(type, number); return true; }
            }
            if (source is IConvertible && typeof(IConvertible).IsAssignableFrom(type))
            {
                value = System.Convert.ChangeType(source, type);
                return true;
            }
            return false;
        }
    }
}

namespace Prism.Navigation
{
    public interface INavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        int Count { get; }
        IEnumerable<string> Keys { get; }
        void Add(string key, object value);
        bool ContainsKey(string key);
        T GetValue<T>(string key);
        IEnumerable<T> GetValues<T>(string key);
        bool TryGetValue<T>(string key, out T value);
    }

    /// <summary>
    /// Unlike Prism's NavigationParameters, this one has no constructor that fills it from a query
    /// string such as "?id=1&amp;name=a".
    /// </summary>
    public class NavigationParameters : ParametersBase, INavigationParameters { }

    public interface INavigationResult
    {
        bool Success { get; }
        Exception Exception { get; }
    }

    public class NavigationResult : INavigationResult
    {
        public bool Success { get; set; }
        public Exception Exception { get; set; }
    }

    public class NavigationException : Exception
    {
        public NavigationException(string message, Page page, Exception innerException) : base(message, innerException) { Page = page; }

        public Page Page { get; }
    }

    public interface INavigationService
    {
        Task<INavigationResult> GoBackAsync();
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters);
        Task<INavigationResult> NavigateAsync(Uri uri);
        Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters);
        Task<INavigationResult> NavigateAsync(string name);
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters);
    }

    public interface IPlatformNavigationService : INavigationService
    {
        Task<INavigationResult> GoBackAsync(INavigationParameters parameters, bool? useModalNavigation, bool animated);
        Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters, bool? useModalNavigation, bool animated);
        Task<INavigationResult> NavigateAsync(Uri uri, INavigationParameters parameters, bool? useModalNavigation, bool animated);
    }

    public static class INavigationServiceExtensions
    {
        public static Task<INavigationResult> GoBackAsync(this INavigationService navigationService, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
            => navigationService is IPlatformNavigationService platform
                ? platform.GoBackAsync(parameters, useModalNavigation, animated)
                : navigationService.GoBackAsync(parameters);

        public static Task<INavigationResult> NavigateAsync(this INavigationService navigationService, string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
            => navigationService is IPlatformNavigationService platform
                ? platform.NavigateAsync(name, parameters, useModalNavigation, animated)
                : navigationService.NavigateAsync(name, parameters);

        public static Task<INavigationResult> NavigateAsync(this INavigationService navigationService, Uri uri, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
            => navigationService is IPlatformNavigationService platform
                ? platform.NavigateAsync(uri, parameters, useModalNavigation, animated)
                : navigationService.NavigateAsync(uri, parameters);
    }

    public interface INavigatedAware
    {
        void OnNavigatedFrom(INavigationParameters parameters);
        void OnNavigatedTo(INavigationParameters parameters);
    }

    public interface INavigationAware : INavigatedAware { }

    public interface IInitializeAsync
    {
        Task InitializeAsync(INavigationParameters parameters);
    }

    public interface IDestructible
    {
        void Destroy();
    }

    public interface INavigationPageOptions
    {
        bool ClearNavigationStackOnNavigation { get; }
    }
}
