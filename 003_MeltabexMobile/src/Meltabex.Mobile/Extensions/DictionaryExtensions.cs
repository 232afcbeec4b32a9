/*
 * Gives dictionaries a lookup that returns the value type's default instead of throwing.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace Meltabex.Mobile.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// A null dictionary and a missing key both yield default, so a stored 0 or null cannot be
        /// told apart from absence.
        /// </summary>
        public static TValue Find<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            if (dictionary == null)
            {
                return default(TValue);
            }

            if (!dictionary.ContainsKey(key))
            {
                return default(TValue);
            }

            return dictionary[key];
        }
    }
}
