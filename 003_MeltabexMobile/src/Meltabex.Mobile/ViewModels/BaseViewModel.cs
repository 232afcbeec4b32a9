/*
 * Provides the shared plumbing for view models: property changing and changed notifications, an
 * error-list validation scheme, and wrappers around the Acr.UserDialogs singleton for loading
 * indicators, alerts and toasts. Every SetProperty path funnels into one overload, which skips
 * equal values, raises PropertyChanging, and then lets Prism's BindableBase store the value and
 * raise PropertyChanged. The IsBusy flag is tied to the loading dialog, so setting it is how
 * subclasses show and hide progress. Validation takes two steps: ValidateProperty edits Errors
 * silently, and Validate then notifies bindings and IsValidChanged listeners.
 */
using Acr.UserDialogs;
using Prism.Mvvm;
using Meltabex.Mobile.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Meltabex.Mobile.ViewModels
{
    public class BaseViewModel : BindableBase, INotifyPropertyChanging
    {
        public event PropertyChangingEventHandler PropertyChanging;
        public event EventHandler IsValidChanged;

        #region Fields
        /// <summary>
        /// Holds the messages that currently fail. IsValid and Error are computed from it on each
        /// read, so bindings see new values only after Validate raises the notifications.
        /// </summary>
        public List<string> Errors { get; protected set; } = new List<string>();
        private readonly List<string> errors = new List<string>();
        private bool isBusy;

        #endregion

        public BaseViewModel(ILogService logService)
        {
            Log = logService;
        }

        #region Properties

        public bool IsValid { get => Errors.Count == 0; }

        public string Error { get => string.Join(Environment.NewLine, Errors); }

        #endregion

        #region Public Methods

        public virtual void Validate()
        {
            RaisePropertyChanged(nameof(IsValid));
            RaisePropertyChanged(nameof(Errors));
            IsValidChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// validate returns true when the rule is broken. True adds the error once, skipping
        /// duplicates, and false removes it. For example, with () =&gt; string.IsNullOrEmpty(name)
        /// and an empty name the message is added; with name "A" it is removed. No notification is
        /// raised here.
        /// </summary>
        protected virtual void ValidateProperty(Func<bool> validate, string error)
        {
            if (validate.Invoke())
            {
                if (!Errors.Contains(error))
                {
                    Errors.Add(error);
                }
            }
            else
            {
               Errors.Remove(error);
            }
        }

        /// <summary>
        /// Only an actual change does anything: the setter raises Changing, stores the value, shows
        /// or hides the loading dialog, then raises Changed. Setting true twice opens a single
        /// dialog, and one false hides it, so nested callers share one indicator.
        /// </summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                if (isBusy != value)
                {
                    RaisePropertyChanging();
                    isBusy = value;
                    if (isBusy)
                    {
                        ShowLoading();
                    }
                    else
                    {
                        HideLoading();
                    }

                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// Both overrides route to the five-argument overload, so every property change also raises
        /// PropertyChanging, not just Prism's PropertyChanged.
        /// </summary>
        protected override bool SetProperty<T>(ref T backingStore, T value, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(ref backingStore, value, propertyName, onChanged: null);
        }

        protected override bool SetProperty<T>(ref T backingStore, T value, Action onChanged, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(ref backingStore, value, propertyName, onChanged);
        }

        protected bool SetProperty<TProperty>(ref TProperty backingStore, TProperty value, [CallerMemberName] string propertyName = null, Action onChanged = null, Action<TProperty> onChanging = null)
        {
            // An equal value returns false with no events and no callbacks, so onChanged and
            // onChanging handlers run only on real changes.
            if (EqualityComparer<TProperty>.Default.Equals(backingStore, value))
            {
                return false;
            }

            // notify subscribers about pending change
            onChanging?.Invoke(value);
            RaisePropertyChanging(propertyName);

            // Prism's BindableBase stores the value, runs onChanged, then raises PropertyChanged.
            // It returns true here because equality was already ruled out above.
            return base.SetProperty(ref backingStore, value, onChanged, propertyName);
        }

        protected void RaisePropertyChanging([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanging(new PropertyChangingEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanging(PropertyChangingEventArgs args)
        {
            PropertyChanging?.Invoke(this, args);
        }

        #endregion

        #region Additional

        #region Properties

        public ILogService Log { get; }

        /// <summary>
        /// Read from the Acr.UserDialogs static instance on each access rather than injected, so
        /// every view model uses the same dialog host.
        /// </summary>
        public IUserDialogs Dialog => UserDialogs.Instance;

        #endregion

        #region Methods

        public void ShowLoading() => Dialog.ShowLoading();

        public void HideLoading() => Dialog.HideLoading();

        public void ShowErrorMessage() => Dialog.Alert("Sorry something has gone wrong!", "Error");

        public void ShowErrorMessage(string msg) => Dialog.Alert(msg, "Error");

        public void ShowMessage(string msg, string title) => Dialog.Alert(msg, title);

        public async Task ShowErrorMessageAsync() => await Dialog.AlertAsync("Sorry something has gone wrong!", "Error").ConfigureAwait(false);

        public async Task ShowErrorMessageAsync(string msg) => await Dialog.AlertAsync(msg, "Error").ConfigureAwait(false);

        public async Task ShowMessageAsync(string msg, string title) => await Dialog.AlertAsync(msg, title).ConfigureAwait(false);

        public void ShowSuccessToast() => ShowSuccessToast("Done");

        public void ShowSuccessToast(string msg) => ShowSuccessToast(msg, 1000);

        /// <summary>
        /// The shorter overloads default to 1000 ms. timeoutMillis sets the duration, green marks
        /// success, and the error variants below use red.
        /// </summary>
        public void ShowSuccessToast(string msg, int timeoutMillis) =>
            Dialog.Toast(new ToastConfig(msg) { BackgroundColor = System.Drawing.Color.Green, Duration = TimeSpan.FromMilliseconds(timeoutMillis) });

        public void ShowErrorToast() => ShowErrorToast("Error");

        public void ShowErrorToast(string msg) => ShowErrorToast(msg, 1000);

        public void ShowErrorToast(string msg, int timeoutMillis) =>
            Dialog.Toast(new ToastConfig(msg) { BackgroundColor = System.Drawing.Color.Red, Duration = TimeSpan.FromMilliseconds(timeoutMillis)  });

        public void AppCenterLog(Exception ex, string module = null)
        {
        }

        #endregion

        #endregion
    }
}
