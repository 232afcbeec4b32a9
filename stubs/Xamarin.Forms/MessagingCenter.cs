// Stand-in for Xamarin.Forms: MessagingCenter, keyed exactly by (message, sender type, argument type).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Xamarin.Forms
{
    public static class MessagingCenter
    {
        sealed class Subscription
        {
            /// <summary>
            /// The subscriber is held by a strong reference here, so it stays alive until it
            /// unsubscribes, while Xamarin.Forms keeps only a weak reference to subscribers.
            /// </summary>
            public object Subscriber;
            public Action<object, object> Callback;
        }

        static readonly Dictionary<(string, Type, Type), List<Subscription>> subscriptions = new Dictionary<(string, Type, Type), List<Subscription>>();

        public static void Send<TSender, TArgs>(TSender sender, string message, TArgs args) where TSender : class
        {
            if (sender == null) throw new ArgumentNullException(nameof(sender));
            Deliver(message, typeof(TSender), typeof(TArgs), sender, args);
        }

        public static void Send<TSender>(TSender sender, string message) where TSender : class
        {
            if (sender == null) throw new ArgumentNullException(nameof(sender));
            Deliver(message, typeof(TSender), null, sender, null);
        }

        public static void Subscribe<TSender, TArgs>(object subscriber, string message, Action<TSender, TArgs> callback, TSender source = null) where TSender : class
        {
            // A null callback is not rejected here and fails only when a message is delivered,
            // where Xamarin.Forms throws ArgumentNullException on subscribe.
            Add(subscriber, message, typeof(TSender), typeof(TArgs), (sender, args) =>
            {
                if (source == null || sender == source) callback((TSender)sender, (TArgs)args);
            });
        }

        public static void Subscribe<TSender>(object subscriber, string message, Action<TSender> callback, TSender source = null) where TSender : class
        {
            Add(subscriber, message, typeof(TSender), null, (sender, args) =>
            {
                if (source == null || sender == source) callback((TSender)sender);
            });
        }

        public static void Unsubscribe<TSender, TArgs>(object subscriber, string message) where TSender : class
            => Remove(subscriber, message, typeof(TSender), typeof(TArgs));

        public static void Unsubscribe<TSender>(object subscriber, string message) where TSender : class
            => Remove(subscriber, message, typeof(TSender), null);

        static void Add(object subscriber, string message, Type senderType, Type argType, Action<object, object> callback)
        {
            if (subscriber == null) throw new ArgumentNullException(nameof(subscriber));
            lock (subscriptions)
            {
                var key = (message, senderType, argType);
                if (!subscriptions.TryGetValue(key, out var list)) subscriptions[key] = list = new List<Subscription>();
                list.Add(new Subscription { Subscriber = subscriber, Callback = callback });
            }
        }

        static void Remove(object subscriber, string message, Type senderType, Type argType)
        {
            lock (subscriptions)
            {
                if (subscriptions.TryGetValue((message, senderType, argType), out var list))
                    list.RemoveAll(s => s.Subscriber == subscriber);
            }
        }

        static void Deliver(string message, Type senderType, Type argType, object sender, object args)
        {
            Subscription[] targets;
            lock (subscriptions)
            {
                if (!subscriptions.TryGetValue((message, senderType, argType), out var list)) return;
                targets = list.ToArray();
            }
            foreach (var subscription in targets)
                subscription.Callback(sender, args);
        }
    }
}
