/*
 * Adds a shorthand that shows a toast with the given text for one second.
 */
using System;
using Acr.UserDialogs;
using PCLStorage;

namespace Meltabex.Mobile.Extensions
{
    public static class UserDialogsExtensions
    {
        public static void Toast(this IUserDialogs userDialogs, string description)
        {
            userDialogs.Toast(new ToastConfig(description) { Duration = TimeSpan.FromSeconds(1) });
        }
    }
}
