// Stand-in for Xamarin.Forms: the one UI (main) thread of the app, a dedicated thread with a work queue.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Forms.Internals
{
    public static class UiThread
    {
        static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        static readonly object gate = new object();
        static Thread thread;
        static int running;
        static int busyWork;
        static long lastActivity = Stopwatch.GetTimestamp();

        public static List<Exception> Errors { get; } = new List<Exception>();

        public static bool IsCurrent => Thread.CurrentThread == thread;

        public static void Post(Action action)
        {
            Start();
            Touch();
            queue.Add(action);
        }

        public static Task InvokeAsync(Action action) => InvokeAsync(() => { action(); return true; });

        public static Task<T> InvokeAsync<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            Post(() =>
            {
                try { tcs.SetResult(func()); }
                catch (Exception ex) { tcs.SetException(ex); }
            });
            return tcs.Task;
        }

        public static void Invoke(Action action)
        {
            if (IsCurrent) action();
            else InvokeAsync(action).GetAwaiter().GetResult();
        }

        /// <summary>Marks work outside the UI thread (a request in flight) that the app waits for.</summary>
        public static IDisposable BeginWork()
        {
            Interlocked.Increment(ref busyWork);
            Touch();
            return new Work();
        }

        /// <summary>Waits until the app has settled: no UI work queued or running and no work in flight for a quiet spell.</summary>
        public static bool WaitIdle(int timeoutMs = 30000, int quietMs = 150)
        {
            var watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                if (queue.Count == 0 && Volatile.Read(ref running) == 0 && Volatile.Read(ref busyWork) == 0
                    && (Stopwatch.GetTimestamp() - Interlocked.Read(ref lastActivity)) * 1000 / Stopwatch.Frequency >= quietMs)
                    return true;
                Thread.Sleep(10);
            }
            return false;
        }

        internal static void Touch() => Interlocked.Exchange(ref lastActivity, Stopwatch.GetTimestamp());

        /// <summary>Runs the action now on the main thread, or posts it there from another thread.</summary>
        public static void OnMain(Action action)
        {
            if (IsCurrent) action();
            else Post(action);
        }

        static void Start()
        {
            lock (gate)
            {
                if (thread != null) return;
                thread = new Thread(Run) { IsBackground = true, Name = "main" };
                thread.Start();
            }
        }

        static void Run()
        {
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
            foreach (var action in queue.GetConsumingEnumerable())
            {
                Interlocked.Exchange(ref running, 1);
                try { action(); }
                catch (Exception ex)
                {
                    // An exception thrown by queued work is kept in Errors and written to the
                    // error stream, and the loop goes on to the next action; on a device an
                    // exception left unhandled on the main thread ends the app.
                    lock (Errors) Errors.Add(ex);
                    Console.Error.WriteLine("Unhandled exception on the main thread: " + ex);
                }
                finally
                {
                    Touch();
                    Interlocked.Exchange(ref running, 0);
                }
            }
        }

        sealed class Work : IDisposable
        {
            int done;
            public void Dispose()
            {
                if (Interlocked.Exchange(ref done, 1) == 0)
                {
                    Touch();
                    Interlocked.Decrement(ref busyWork);
                }
            }
        }

        sealed class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => UiThread.Post(() => d(state));
            public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));
            public override SynchronizationContext CreateCopy() => this;
        }
    }
}
