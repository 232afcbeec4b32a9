// Stand-in for Acr.UserDialogs: dialogs shown on the screen; the async ones wait for the user's answer.
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Acr.UserDialogs
{
    public enum MaskType { Black, Clear, Gradient, None }

    public class ToastConfig
    {
        public ToastConfig(string message)
        {
            Message = message;
        }

        public string Message { get; set; }
        public System.Drawing.Color? BackgroundColor { get; set; }
        public TimeSpan Duration { get; set; }
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        void ShowLoading(string title = null, MaskType? maskType = null);
        void HideLoading();
        IDisposable Toast(ToastConfig cfg);
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new ScreenUserDialogs();
    }

    public class ScreenUserDialogs : IUserDialogs
    {
        public IDisposable Alert(string message, string title = null, string okText = null)
        {
            var prompt = Prompts.Show(new Prompt(title, message, false, okText ?? "OK"));
            return new Closer(() => Prompts.Close(prompt));
        }

        /// <summary>
        /// The cancelToken is ignored here; the library dismisses the dialog when the token is
        /// cancelled.
        /// </summary>
        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
            => Prompts.Show(new Prompt(title, message, false, okText ?? "OK")).Answer;

        public async Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null)
        {
            okText = okText ?? "OK";
            var answer = await Prompts.Show(new Prompt(title, message, false, okText, cancelText ?? "Cancel")).Answer.ConfigureAwait(false);
            return answer == okText;
        }

        /// <summary>
        /// Only sets a flag and ignores title and maskType, where the library shows a progress
        /// dialog.
        /// </summary>
        public void ShowLoading(string title = null, MaskType? maskType = null) => Prompts.Loading = true;

        public void HideLoading() => Prompts.Loading = false;

        /// <summary>
        /// Writes a notice and returns a disposable that does nothing; the library shows a timed
        /// toast that disposing dismisses.
        /// </summary>
        public IDisposable Toast(ToastConfig cfg)
        {
            Prompts.Notice("Toast: " + cfg.Message);
            return new Closer(() => { });
        }

        sealed class Closer : IDisposable
        {
            readonly Action close;
            public Closer(Action close) { this.close = close; }
            public void Dispose() => close();
        }
    }
}
