/*
 * Walks a queue of assets and records one event for each. InitializeAsync loads the queue, every
 * event type and every event status, then LoadDataAsync shows the first queued asset and splits
 * the event types into those already active on it and all the others. Picking an event type
 * fetches its questions and headers and builds a draft EventDto with a computed due date; picking
 * a status copies its id and result onto that draft. SaveAsync validates, gathers answers, records
 * the event, drops the asset from the local and server queues, then loads the next asset or
 * navigates back. The queue, the draft and the question lists are shared state that these steps
 * overwrite in that order.
 */
using Prism.Navigation;
using Prism.Services;
using Meltabex.Mobile.BindModels;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Models;
using Meltabex.Mobile.Services;
using Meltabex.Mobile.Services.Base;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Meltabex.Mobile.ViewModels
{
    public class EventViewModel : PrismBaseViewModel
    {
        private readonly IApiEventStatusService apiEventStatusService;
        private readonly IApiEventTypeService apiEventTypeService;
        private readonly IApiEventService apiEventService;
        private readonly IApiQueueService apiQueueService;
        private readonly IApiAssetService apiAssetService;
        private bool isLoading;
        /// <summary>
        /// Working list of queued assets; index 0 is always the asset on screen, and SaveAsync
        /// removes that entry after a successful record so the next one moves up.
        /// </summary>
        private IList<AssetQueueDto> queue;
        private AssetStateDto _asset;
        /// <summary>
        /// Never null once InitDataAsync has run; a response without data becomes an empty list, so
        /// the joins and filters in LoadDataAsync still work.
        /// </summary>
        private List<EventTypeDto> allEventTypes;
        private ObservableCollection<EventPeriodModel> _eventPeriods;
        private ObservableCollection<PickerSimpleModel> _locationsSample;
        private EventResult _eventStatus;
        private bool isEngineer;
        private bool isCurrentRegimeSelected;

        public EventViewModel(INavigationService navigationService,
            JwtAuthService authService,
            IApiEventStatusService apiEventStatusService,
            IApiEventTypeService apiEventTypeService,
            IApiEventService apiEventService,
            IApiQueueService apiQueueService,
            IApiAssetService apiAssetService,
            ILogService log) : base(
            navigationService, log)
        {
            this.apiEventStatusService = apiEventStatusService;
            this.apiEventTypeService = apiEventTypeService;
            this.apiEventService = apiEventService;
            this.apiQueueService = apiQueueService;
            this.apiAssetService = apiAssetService;
            // Evaluated once at construction; nothing else in this class assigns IsEngineer.
            this.IsEngineer = authService.IsEngineer();
        }

        /// <summary>
        /// The order matters: LoadDataAsync reads the queue and allEventTypes that InitDataAsync
        /// fills. Because of ConfigureAwait(false), the later steps and the property changes they
        /// raise may run off the UI thread.
        /// </summary>
        public override async Task InitializeAsync(INavigationParameters parameters)
        {
            isLoading = true;
            await base.InitializeAsync(parameters);
            await InitDataAsync().ConfigureAwait(false);
            await LoadDataAsync().ConfigureAwait(false);
            isLoading = false;
        }

        private async Task InitDataAsync()
        {
            // The queue call returns the items directly rather than a result wrapper; ToList gives
            // a mutable copy that SaveAsync can shrink with RemoveAt.
            this.queue = (await apiQueueService.GetAllAsync().ConfigureAwait(false)).ToList();

            var eventTypes = await apiEventTypeService.GetAllAsync().ConfigureAwait(false);
            this.allEventTypes = eventTypes.Data?.ToList() ?? new List<EventTypeDto>();

            var eventStatuses = await apiEventStatusService.GetAllAsync().ConfigureAwait(false);
            // A missing status list becomes empty, so the status picker binds to a non-null
            // sequence.
            this.EventStatuses = eventStatuses.Data ?? new List<EventStatusDto>();
        }

        private async Task LoadDataAsync()
        {
            // Only the head of the queue is loaded. When the queue is empty or the head has no Id,
            // just Asset is cleared, and the type lists and selections keep their previous values.
            var currentAsset = this.queue.FirstOrDefault();

            if (currentAsset?.Id == null)
            {
                this.Asset = null;
                return;
            }

            // A failed call or empty data also ends with Asset cleared and nothing else reset.
            var result = await this.apiAssetService.GetAssetStateAsync(currentAsset.Id.Value).ConfigureAwait(false);
            if (result.IsSuccess && result.Data != null)
            {
                // Active types come from joining allEventTypes to the asset's states on TypeId, so
                // a state whose type is unknown is dropped and two states sharing a type give two
                // options. Each label is the type name, plus "Due" and the short date when DueOn
                // is set. OtherEventTypes then holds every known type whose Id matches no active
                // option.
                this.Asset = result.Data;

                //current shown event types
                if (this.Asset.States == null || this.Asset.States.Count == 0)
                    this.AssetEventTypes = new ObservableCollection<SelectOption<Guid>>();
                else
                    this.AssetEventTypes = new ObservableCollection<SelectOption<Guid>>(
                        this.allEventTypes.Join(this.Asset.States, t => t.Id, s => s.TypeId, (t, s) => s)
                        .Select(x => new SelectOption<Guid>(x.TypeId ?? Guid.Empty, x.DueOn.HasValue ? $"{x.TypeName} Due {x.DueOn:d}" : $"{x.TypeName}"))
                        .ToList());

                //other event types
                this.OtherEventTypes =
                    this.allEventTypes
                    .Where(x => this.AssetEventTypes.All(a => a.Value != x.Id)) //not in current
                    .Select(x => new SelectOption<Guid>(x.Id ?? Guid.Empty, x.FullName)) //select option
                    .ToList();

                // Resetting the selection, status and draft means a fresh asset starts with
                // nothing chosen, and Validate then reports "Select event type".
                this.SelectedEventType = null;
                this.SelectedStatus = null;
                this.NewEvent = null;

                this.Validate();
            }
            else
            {
                this.Asset = null;
            }
        }

        /// <summary>
        /// Expression-bodied, so each read of the property creates a new Command; only the option's
        /// Value, the event type id, is used.
        /// </summary>
        public ICommand StopRegimeCommand => new Xamarin.Forms.Command<SelectOption<Guid>>(async eventType =>
        {
            await StopRegimeAsync(eventType.Value).ConfigureAwait(false);
        });

        public ICommand DetailsCommand => new Xamarin.Forms.Command(async () => { await OpenDetailsAsync().ConfigureAwait(false); });

        public ICommand SaveCommand => new Command(async () => { await SaveAsync().ConfigureAwait(false); });

        #region Binding props

        public AssetStateDto Asset
        {
            get => _asset;
            set => SetProperty(ref _asset, value);
        }

        public ObservableCollection<EventPeriodModel> EventPeriods
        {
            get => _eventPeriods;
            set => SetProperty(ref _eventPeriods, value);
        }

        public ObservableCollection<PickerSimpleModel> LocationsSample
        {
            get => _locationsSample;
            set => SetProperty(ref _locationsSample, value);
        }

        public EventResult EventStatus
        {
            get => _eventStatus;
            set => SetProperty(ref _eventStatus, value);
        }

        public bool IsEngineer
        {
            get => isEngineer;
            set => SetProperty(ref isEngineer, value);
        }

        public bool IsCurrentRegimeSelected
        {
            get => isCurrentRegimeSelected;
            set { SetProperty(ref isCurrentRegimeSelected, value); }
        }

        private EventStatusDto selectedStatus;

        public EventStatusDto SelectedStatus
        {
            get => selectedStatus;
            // A non-null status writes its Id and Result onto NewEvent, so a status must only be
            // chosen after an event type has produced a draft. Clearing the status just runs
            // validation again.
            set => SetProperty(ref selectedStatus, value, () =>
            {
                if (value != null)
                {
                    this.NewEvent.StatusId = this.SelectedStatus.Id;
                    this.NewEvent.Result = this.SelectedStatus.Result;
                }

                this.Validate();
            });
        }

        private string eventNotes;

        public string EventNotes
        {
            get => eventNotes;
            set => SetProperty(ref eventNotes, value);
        }

        private IEnumerable<EventStatusDto> eventStatuses;

        public IEnumerable<EventStatusDto> EventStatuses
        {
            get => eventStatuses;
            set => SetProperty(ref eventStatuses, value);
        }

        private ObservableCollection<SelectOption<Guid>> assetEventTypes;

        public ObservableCollection<SelectOption<Guid>> AssetEventTypes
        {
            get => assetEventTypes;
            set => SetProperty(ref assetEventTypes, value);
        }

        private IEnumerable<EventQuestionModel> _questions;

        public IEnumerable<EventQuestionModel> Questions
        {
            get => _questions;
            set => SetProperty(ref _questions, value);
        }

        private IEnumerable<EventHeaderQuestionModel> _headers;

        public IEnumerable<EventHeaderQuestionModel> Headers
        {
            get => _headers;
            set => SetProperty(ref _headers, value);
        }

        private IEnumerable<SelectOption<Guid>> otherEventTypes;

        public IEnumerable<SelectOption<Guid>> OtherEventTypes
        {
            get => otherEventTypes;
            set => SetProperty(ref otherEventTypes, value);
        }

        private SelectOption<Guid> selectedEventType;

        public SelectOption<Guid> SelectedEventType
        {
            get => selectedEventType;
            set => SetProperty(ref selectedEventType, value, nameof(SelectedEventType), async () => { await this.OnEventTypeChanged().ConfigureAwait(false); });
        }

        /// <summary>
        /// Runs whenever the selected type changes. It clears the previously loaded type, fetches
        /// the chosen type's definition for the asset's category, rebuilds Questions and Headers,
        /// and creates a new draft. Clearing the selection stops after resetting the busy and
        /// active-type flags.
        /// </summary>
        private async Task OnEventTypeChanged()
        {
            this.IsBusy = true;
            this.LoadedSelectedEventType = null;
            if (this.SelectedEventType == null)
            {
                this.IsBusy = false;
                this.IsCurrentRegimeSelected = false;
                return;
            }
            // True when the chosen option is one of the AssetEventTypes items, that is, a type
            // already active on this asset rather than one picked from OtherEventTypes.
            this.IsCurrentRegimeSelected = this.SelectedEventType != null && this.AssetEventTypes != null && this.AssetEventTypes.Any(t => t == this.SelectedEventType);

            //load type and fields
            var result = await this.apiEventTypeService.GetAsync(this.SelectedEventType.Value, this.Asset.CategoryId).ConfigureAwait(false);

            //null check
            if (!result.IsSuccess || result.Data == null)
            {
                // On a failed fetch the draft is removed, which makes validation fail. Questions
                // and Headers are not rebuilt and still hold the last loaded type's fields.
                this.NewEvent = null;
                this.IsBusy = false;
                return;
            }

            //fill questions
            this.FillQuestions(result.Data.Questions);

            //fill headers
            this.FillHeaders(result.Data.Headers);

            //save loaded
            this.LoadedSelectedEventType = result.Data;

            // DoneOn is the device's local time at the moment of selection, and any due date is
            // counted from it.
            var eventData = new EventDto
            {
                AssetId = this.Asset.Id,
                EventTypeId = this.LoadedSelectedEventType.Id,
                DoneOn = DateTime.Now
            };

            // A due date is set only for periodic types that have a Frequency. Interval is scaled
            // to the unit AddDays, AddMonths or AddYears takes: Week with Interval 2 adds 14 days,
            // Quarter with Interval 1 adds 3 months, Semester with Interval 2 adds 12 months. A
            // unit value not listed throws ArgumentOutOfRangeException.
            if (this.LoadedSelectedEventType.IsPeriodic && this.LoadedSelectedEventType.Frequency != null)
            {
                switch (this.LoadedSelectedEventType.Frequency.Value)
                {
                    case PeriodicityUnitType.Day:
                        eventData.DueOn = eventData.DoneOn.Value.AddDays(Convert.ToInt32(this.LoadedSelectedEventType.Interval));
                        break;
                    case PeriodicityUnitType.Hour:
                        eventData.DueOn = eventData.DoneOn.Value.AddHours(Convert.ToInt32(this.LoadedSelectedEventType.Interval));
                        break;
                    case PeriodicityUnitType.Week:
                        eventData.DueOn = eventData.DoneOn.Value.AddDays(Convert.ToInt32(7 * this.LoadedSelectedEventType.Interval));
                        break;
                    case PeriodicityUnitType.Month:
                        eventData.DueOn = eventData.DoneOn.Value.AddMonths(Convert.ToInt32(this.LoadedSelectedEventType.Interval));
                        break;
                    case PeriodicityUnitType.Quarter:
                        eventData.DueOn = eventData.DoneOn.Value.AddMonths(Convert.ToInt32(3 * this.LoadedSelectedEventType.Interval));
                        break;
                    case PeriodicityUnitType.Semester:
                        eventData.DueOn = eventData.DoneOn.Value.AddMonths(Convert.ToInt32(6 * this.LoadedSelectedEventType.Interval));
                        break;
                    case PeriodicityUnitType.Year:
                        eventData.DueOn = eventData.DoneOn.Value.AddYears(Convert.ToInt32(this.LoadedSelectedEventType.Interval));
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // The draft is published only after DueOn is set. Clearing the status afterwards runs
            // Validate against the new draft, which still has no StatusId.
            this.NewEvent = eventData;
            this.SelectedStatus = null;
            
            this.IsBusy = false;
        }

        private EventTypeDto loadedSelectedEventType;

        public EventTypeDto LoadedSelectedEventType
        {
            get => loadedSelectedEventType;
            set => SetProperty(ref loadedSelectedEventType, value);
        }

        private EventDto newEvent;

        public EventDto NewEvent
        {
            get => newEvent;
            set => SetProperty(ref newEvent, value);
        }

        /// <summary>
        /// Builds the flat question list in DisplayOrder. When a question has choices, each becomes
        /// an OptionModel, pre-selected only if its text equals DefaultValue exactly; without
        /// choices, ChoiceValuesModels stays null.
        /// </summary>
        private void FillQuestions(IEnumerable<EventTypeQuestionDto> questions)
        {
            var questionModels = new List<EventQuestionModel>();
            foreach (var question in questions.OrderBy(o => o.DisplayOrder))
            {
                var lineItem = new EventQuestionModel
                {
                    Id = question.Id,
                    Name = question.Name,
                    ChoiceValues = question.ChoiceValues,
                    ChoiceValuesModels = question.ChoiceValues?.Select(c => new OptionModel()
                    {
                        Text = c,
                        Selected = c == question.DefaultValue
                    }).ToList(),
                    DefaultValue = question.DefaultValue,
                    InputControl = question.InputControl,
                    DataType = question.DataType,
                    Text = question.Text,
                    IsRequired = question.IsRequired
                };
                // Called after the initializer, once every field of the model has been set.
                lineItem.FillDefaultValue();
                questionModels.Add(lineItem);
            }

            this.Questions = questionModels;
        }

        /// <summary>
        /// Builds header groups in DisplayOrder, each with its questions sorted the same way. A
        /// header whose Questions is null is left out altogether, while a header with an empty list
        /// is kept with no questions.
        /// </summary>
        private void FillHeaders(IEnumerable<EventTypeHeaderDto> headers)
        {
            var headerModels = new List<EventHeaderQuestionModel>();
            foreach (var header in headers.OrderBy(o => o.DisplayOrder))
            {
                var questionModels = new List<EventQuestionModel>();
                if (header.Questions != null)
                {
                    foreach (var question in header.Questions.OrderBy(o => o.DisplayOrder))
                    {
                        var lineItem = new EventQuestionModel
                        {
                            Id = question.Id,
                            Name = question.Name,
                            ChoiceValues = question.ChoiceValues,
                            ChoiceValuesModels = question.ChoiceValues?.Select(c => new OptionModel()
                            {
                                Text = c,
                                Selected = c == question.DefaultValue
                            }).ToList(),
                            DefaultValue = question.DefaultValue,
                            InputControl = question.InputControl,
                            DataType = question.DataType,
                            Text = question.Text,
                            IsRequired = question.IsRequired
                        };
                        lineItem.FillDefaultValue();
                        questionModels.Add(lineItem);
                    }

                    headerModels.Add(new EventHeaderQuestionModel
                    {
                        Id = header.Id,
                        Text = header.Text,
                        EventTypeId = header.EventTypeId,
                        DisplayOrder = header.DisplayOrder,
                        ShowOnReport = header.ShowOnReport,
                        Questions = questionModels
                    });
                }
            }

            this.Headers = headerModels;
        }

        /// <summary>
        /// Rebuilds Errors from scratch each call. The status check runs only when the first check
        /// passed, because it reads NewEvent.StatusId and would fail on a null draft.
        /// </summary>
        public override void Validate()
        {
            this.Errors.Clear();

            this.ValidateProperty(() => this.NewEvent == null, "Select event type");

            if (this.IsValid)
            {
                // Failing this adds "Status required." while a type is chosen but no status has
                // been picked yet.
                this.ValidateProperty(() => !this.NewEvent.StatusId.HasValue, "Status required.");
            }

            //var fields questions
            var questions = this.Headers?.Select(h => h.Questions).Prepend(this.Questions)
                .SelectMany(x => x)
                .ToList();
            
            // The question check covers the top-level Questions plus every header's questions. If
            // Headers is null the combined list is null and no question is checked at all.
            if (questions?.Any() == true)
            {
                this.ValidateProperty(() => questions.Any(q => !q.IsValid()),
                    "Please fill all required questions");
            }

            base.Validate();
        }

        private Task OpenDetailsAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Asks the server to stop the given event type's regime on the current asset, which must
        /// have an Id.
        /// </summary>
        private async Task StopRegimeAsync(Guid eventTypeId)
        {
            var result = await this.apiAssetService.StopRegimeAsync(this.Asset.Id.Value, eventTypeId);

            // On failure the server's message is shown when present, otherwise a generic one, and
            // the lists stay as they were.
            if (!result.IsSuccess)
            {
                this.IsBusy = false;
                await this.Dialog.AlertAsync(!string.IsNullOrEmpty(result.Error) ? result.Error : "Operation failed!!",
                    "Error", "OK").ConfigureAwait(false);
                return;
            }
            this.ShowSuccessToast("Regime successfully stopped.");
            // The entry removed is SelectedEventType, not one found by eventTypeId. The stopped
            // type is not added to OtherEventTypes, and clearing the selection resets the loaded
            // type.
            this.AssetEventTypes.Remove(this.SelectedEventType);
            this.SelectedEventType = null;
        }

        /// <summary>
        /// Records the current draft and moves on through the queue. Every exit, including the
        /// validation alert, an exception and an early return, goes through the finally block that
        /// clears IsBusy.
        /// </summary>
        private async Task SaveAsync()
        {
            try
            {
                this.Validate();

                if (!this.IsValid)
                {
                    // Error holds the messages that Validate collected; nothing is sent while any
                    // check fails.
                    await this.Dialog.AlertAsync(this.Error, "Validation", "OK");
                    return;
                }

                this.IsBusy = true;

                //build event from questions
                this.NewEvent.QuestionAnswers = this.Questions?.Where(q=>q.GetValue() != null).Select(x => x.GetAnswer()).OrderBy(o => o.DisplayOrder)
                .ToList();

                //build headers with questions
                this.NewEvent.Headers = this.Headers?.Select(h => new EventQuestionAnswerHeaderDto{
                    Text = h.Text,
                    Id = h.Id,
                    DisplayOrder = h.DisplayOrder,
                    EventTypeId = h.EventTypeId,
                    ShowOnReport = h.ShowOnReport,
                    QuestionAnswers = h.Questions.Where(q => q.GetValue() != null).Select(q => q.GetAnswer()).OrderBy(o => o.DisplayOrder).ToList()
                }).OrderBy(o => o.DisplayOrder).ToList();
                
                //save event
                var result = await this.apiEventService.RecordAsync(this.NewEvent);
                // A rejected record leaves the queue and draft untouched, so the user can change
                // the form and save again.
                if (!result.IsSuccess)
                {
                    this.IsBusy = false;
                    await this.Dialog.AlertAsync(!string.IsNullOrEmpty(result.Error) ? result.Error : "Operation failed!!",
                        "Error", "OK").ConfigureAwait(false);
                    return;
                }

                this.ShowSuccessToast("Event successfully saved.");
                // Drops the head of the local queue, the asset just recorded, so the next
                // LoadDataAsync shows the following asset.
                this.queue.RemoveAt(0);
                
                // Also removes the asset from the server-side queue; the result of this call is
                // not checked.
                await apiQueueService.RemoveAssetsAsync(new[] {this.Asset.Id.Value}).ConfigureAwait(false);

                // With assets left, the next one is loaded and the form resets; when the queue is
                // empty the page navigates back.
                if (this.queue.Count > 0)
                {
                    await this.LoadDataAsync().ConfigureAwait(false);
                    this.IsBusy = false;
                }
                else
                {
                    this.IsBusy = false;
                    await this.NavigationService.SafeNavigateBackAsync().ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                // Any exception during validation, answer building, saving or queue handling ends
                // in a generic error message instead of escaping the command.
                await this.ShowErrorMessageAsync().ConfigureAwait(false);
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        #endregion
    }
}
