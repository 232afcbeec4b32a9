/*
 * Adds Prism navigation and lifecycle hooks to BaseViewModel and tracks whether the page has been
 * navigated away from or destroyed. OnNavigatedTo clears both flags, OnNavigatedFrom sets
 * IsNavigated, and Destroy sets IsClosed, which derived view models check before reacting to late
 * callbacks. InitializeAsync and OnNavigatingTo do nothing unless overridden.
 */
using Prism;
using Prism.AppModel;
using Prism.Navigation;
using Meltabex.Mobile.Common;
using Meltabex.Mobile.Services;
using System;
using System.Threading.Tasks;

namespace Meltabex.Mobile.ViewModels
{
    public class PrismBaseViewModel : BaseViewModel, INavigationAware, IInitializeAsync, IAutoInitialize, IAbracadabra, IActiveAware, IDestructible
    {
        #region Events

        public event EventHandler IsActiveChanged;

        #endregion

        #region Fields

        private bool isNavigated;

        #endregion

        #region Constructors

        public PrismBaseViewModel(INavigationService navigationService, ILogService log) : base(log)
        {
            NavigationService = navigationService;
        }

        #endregion

        #region Navigation Aware

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
            IsNavigated = true;
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            IsNavigated = false;
            IsClosed = false;
        }

        public bool IsNavigated
        {
            get { return isNavigated; }
            set
            {
                // Goes through BaseViewModel's SetProperty, so bindings receive both changing and
                // changed events.
                SetProperty(ref isNavigated, value);
            }
        }

        public virtual void OnNavigatingTo(INavigationParameters parameters)
        {
        }

        public virtual Task InitializeAsync(INavigationParameters parameters)
        {
            return Task.CompletedTask;
        }

        #endregion

        #region Additional

        #region Properties

        public INavigationService NavigationService { get; }

        /// <summary>
        /// Read from the static App.Session on each access, so all view models share the same
        /// session state.
        /// </summary>
        protected Session Session => App.Session;

        protected bool IsClosed { get; set; }

        public bool IsActive { get; set; }

        #endregion

        #region Methods

        public virtual void Destroy()
        {
            IsClosed = true;
        }

        #endregion

        #endregion
    }
}
