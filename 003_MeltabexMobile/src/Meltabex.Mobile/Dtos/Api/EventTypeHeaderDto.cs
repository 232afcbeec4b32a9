/*
 * A header of an event type that groups its questions, with text, owning type id, display order
 * and report flag.
 */
using System;
using System.Collections.Generic;

namespace Meltabex.Mobile.Dtos.Api
{
    public class EventTypeHeaderDto
    {
        public Guid? Id { get; set; }
        public string Text { get; set; }
        public Guid? EventTypeId { get; set; }
        public int? DisplayOrder { get; set; }
        public bool? ShowOnReport { get; set; }
        public IEnumerable<EventTypeQuestionDto> Questions { get; set; }
    }
}
