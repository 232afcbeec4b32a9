/*
 * Describes an event type: whether it is periodic, its optional frequency unit and interval, and
 * its questions, either loose or grouped under headers.
 */
using System;
using System.Collections.Generic;
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Dtos.Api
{
    public class EventTypeDto
    {
        public Guid? Id { get; set; }
        public string FullName { get; set; }
        public bool IsPeriodic { get; set; }
        public PeriodicityUnitType? Frequency { get; set; }
        public int? Interval { get; set; }
        public IEnumerable<EventTypeQuestionDto> Questions { get; set; }
        public IEnumerable<EventTypeHeaderDto> Headers { get; set; }
    }
}
