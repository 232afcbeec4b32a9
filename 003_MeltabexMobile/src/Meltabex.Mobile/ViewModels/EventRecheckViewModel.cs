/*
 * Wraps one event and a recheck flag as bindable properties whose setters go through SetProperty.
 */
using Prism.Navigation;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services;

namespace Meltabex.Mobile.ViewModels
{
    public class EventRecheckViewModel : BaseViewModel
    {
        private EventDto @event;
        private bool rechecked;

        /// <summary>
        /// Initial values go through the properties, so construction uses the same SetProperty path
        /// as later changes.
        /// </summary>
        public EventRecheckViewModel(EventDto @event, bool rechecked) : base(null)
        {
            Event = @event;
            Rechecked = rechecked;
        }

        public EventDto Event { get => @event; set => SetProperty(ref @event, value); }

        public bool Rechecked { get => rechecked; set => SetProperty(ref rechecked, value); }
    }
}
