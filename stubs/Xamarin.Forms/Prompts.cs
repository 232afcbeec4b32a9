// Stand-in for Xamarin.Forms: what the screen shows above the pages: dialogs that wait for the user's answer, and passing notices.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Xamarin.Forms.Internals
{
    public sealed class Prompt
    {
        readonly TaskCompletionSource<string> answer = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);

        public Prompt(string title, string message, bool acceptsText, params string[] choices)
        {
            Title = title;
            Message = message;
            AcceptsText = acceptsText;
            Choices = choices ?? new string[0];
        }

        public string Title { get; }
        public string Message { get; }
        public bool AcceptsText { get; }
        public string[] Choices { get; }
        public Task<string> Answer => answer.Task;

        internal void SetAnswer(string text) => answer.TrySetResult(text);

        public override string ToString()
        {
            var text = string.IsNullOrEmpty(Title) ? Message : Title + ": " + Message;
            return "[" + text + "] " + string.Join(" ", Choices.Select(c => "<" + c + ">")) + (AcceptsText ? " (answer with text)" : "");
        }
    }

    public static class Prompts
    {
        static readonly List<Prompt> open = new List<Prompt>();
        static readonly List<string> notices = new List<string>();

        public static bool Loading { get; set; }

        public static IReadOnlyList<Prompt> Open { get { lock (open) return open.ToArray(); } }

        public static Prompt Show(Prompt prompt)
        {
            lock (open) open.Add(prompt);
            return prompt;
        }

        public static void Close(Prompt prompt, string answer = null)
        {
            lock (open) open.Remove(prompt);
            UiThread.Touch();
            prompt.SetAnswer(answer);
        }

        /// <summary>Answers the topmost dialog: a choice (case-insensitive) or, where it takes text, any text.</summary>
        public static bool Answer(string text)
        {
            Prompt prompt;
            lock (open) prompt = open.LastOrDefault();
            if (prompt == null) return false;
            var choice = prompt.Choices.FirstOrDefault(c => string.Equals(c, text?.Trim(), StringComparison.OrdinalIgnoreCase));
            if (choice == null && !prompt.AcceptsText)
            {
                if (prompt.Choices.Length != 1) return false;
                choice = prompt.Choices[0];
            }
            Close(prompt, choice ?? text);
            return true;
        }

        public static void Notice(string text)
        {
            lock (notices) notices.Add(text);
        }

        /// <summary>The notices shown since the last call (toasts, opened files and links).</summary>
        public static IList<string> TakeNotices()
        {
            lock (notices)
            {
                var list = notices.ToList();
                notices.Clear();
                return list;
            }
        }
    }
}
