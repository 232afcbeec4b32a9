using System;
using System.Threading.Tasks;
using Prism.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Meltabex.Mobile.Extensions
{
    /// <summary>
    /// Prism navigation helpers that mark back navigation and run navigation calls on the main
    /// thread.
    /// </summary>
    public static class NavigationExtensions
    {
        /// <summary>
        /// Navigates to previously visited location in the navigation stack
        /// </summary>
        /// <param name="navigationService">Navigation Service</param>
        /// <param name="parameters">Navigation Parameters</param>
        /// <param name="useModalNavigation">Use Modal Navigation</param>
        /// <param name="animated">Perform Animation</param>
        /// <returns>True if successful; otherwise, false</returns>
        public static Task<INavigationResult> NavigateBackAsync(this INavigationService navigationService, INavigationParameters parameters = null, bool? useModalNavigation = default, bool animated = true)
        {
            if (parameters == null)
            {
                parameters = new NavigationParameters();
            }

            // Receiving pages detect back navigation through IsBack().
            parameters.Add("IsBack", true);
            return navigationService.GoBackAsync(parameters, useModalNavigation, animated);
        }
        
        /// <summary>
        /// On the main thread this calls NavigateBackAsync directly, and otherwise it posts the
        /// call there, so IsBack is added on both paths.
        /// </summary>
        public static Task<INavigationResult> SafeNavigateBackAsync(this INavigationService navigationService, INavigationParameters parameters = null, bool? useModalNavigation = default, bool animated = true, bool alwaysRedirect = false)
        {
            // Navigation touches pages, so it has to run on the main thread.
            if (MainThread.IsMainThread)
            {
                return navigationService.NavigateBackAsync(parameters, useModalNavigation, animated);
            }

            return NavigateOnMainThread(() => navigationService.NavigateBackAsync(parameters, useModalNavigation, animated));
        }

        /// <summary>
        /// Navigates to a page by name
        /// </summary>
        /// <param name="navigationService">Navigation Service</param>
        /// <param name="name">Page to navigate to</param>
        /// <param name="parameters">Navigation Parameters</param>
        /// <param name="useModalNavigation">Use Modal Navigation</param>
        /// <param name="animated">Perform Animation</param>
        /// <returns>True if successful; otherwise, false</returns>
        public static Task<INavigationResult> SafeNavigateAsync(this INavigationService navigationService, string name, INavigationParameters parameters = null, bool? useModalNavigation = default, bool animated = true)
        {
            if (MainThread.IsMainThread)
            {
                return navigationService.NavigateAsync(name, parameters, useModalNavigation, animated);
            }

            return NavigateOnMainThread(() => navigationService.NavigateAsync(name, parameters, useModalNavigation, animated));
        }

        /// <summary>
        /// Navigates to a page by Uri
        /// </summary>
        /// <param name="navigationService">Navigation Service</param>
        /// <param name="uri">Page to navigate to</param>
        /// <param name="parameters">Navigation Parameters</param>
        /// <param name="useModalNavigation">Use Modal Navigation</param>
        /// <param name="animated">Perform Animation</param>
        /// <returns>True if successful; otherwise, false</returns>
        public static Task<INavigationResult> SafeNavigateAsync(this INavigationService navigationService, Uri uri, INavigationParameters parameters = null, bool? useModalNavigation = default, bool animated = true)
        {
            if (MainThread.IsMainThread)
            {
                return navigationService.NavigateAsync(uri, parameters, useModalNavigation, animated);
            }

            return NavigateOnMainThread(() => navigationService.NavigateAsync(uri, parameters, useModalNavigation, animated));
        }

        /// <summary>
        /// Posts the navigation to the main thread and passes its outcome back through a
        /// TaskCompletionSource. An exception from the navigation lands on the task and is not lost
        /// inside the async lambda.
        /// </summary>
        private static Task<INavigationResult> NavigateOnMainThread(Func<Task<INavigationResult>> navigate)
        {
            var tcs = new TaskCompletionSource<INavigationResult>();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                try
                {
                    var result = await navigate().ConfigureAwait(false);
                    tcs.SetResult(result);
                }
                catch (Exception ex)
                {
                    tcs.SetException(ex);
                }
            });

            // Reading Result waits for the posted navigation to finish. A successful result is
            // handed back as the task itself.
            if (tcs.Task.Result.Success)
            {
                return tcs.Task;
            }

            if (tcs.Task.Exception != null)
            {
                throw tcs.Task.Exception;
            }

            // A navigation that completes without success becomes a NavigationException wrapping
            // the result's own exception.
            throw new NavigationException("Navigation error", null, tcs.Task.Result.Exception);
        }

        /// <summary>
        /// Determines if the navigation parameter is a back navigation
        /// </summary>
        /// <param name="parameters">Navigation Parameters</param>
        /// <returns>True if contains the "IsBack" parameter; otherwise, false</returns>
        public static bool IsBack(this INavigationParameters parameters)
        {
            // Null parameters or a missing key both count as not back.
            return parameters != null && parameters.ContainsKey("IsBack") && parameters?.GetValue<bool>("IsBack") == true;
        }

        /// <summary>
        /// Handles fetching an optional navigation parameter with a default value.
        /// </summary>
        public static T GetNavigationParameter<T>(this INavigationParameters self, string key, T defaultValue)
        {
            // A missing key yields defaultValue.
            if (!self.TryGetValue(key, out T value))
            {
                value = defaultValue;
            }

            return value;
        }
    }
}
