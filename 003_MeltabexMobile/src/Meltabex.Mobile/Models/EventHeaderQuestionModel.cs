/*
 * Holds a header that groups event questions, with its text, order, report flag and event type.
 */
using System;
using System.Collections.Generic;

namespace Meltabex.Mobile.Models
{
    public class EventHeaderQuestionModel
    {
        public Guid? Id { get; set; }
        public string Text { get; set; }
        public int? DisplayOrder { get; set; }
        public bool? ShowOnReport { get; set; }
        public Guid? EventTypeId { get; set; }
        public IEnumerable<EventQuestionModel> Questions { get; set; }
    }
}
