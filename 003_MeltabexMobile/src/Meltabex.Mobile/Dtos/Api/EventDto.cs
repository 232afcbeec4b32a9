/*
 * Flat data for one event on an asset: ids with their display names, due and done times, status
 * and result, notes, and answers that are either loose or grouped under headers. Every value
 * member is nullable, so absent values stay null rather than taking defaults.
 */
using System;
using System.Collections.Generic;
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Dtos.Api
{
    public class EventDto
    {
        public Guid? Id { get; set; }
        public Guid? AssetId { get; set; }
        public string AssetSerialNumber { get; set; }
        public Guid? EventTypeId { get; set; }
        public string EventTypeName { get; set; }
        public string LocationName { get; set; }
        public DateTime? DoneOn { get; set; }
        public DateTime? DueOn { get; set; }
        public Guid? StatusId { get; set; }
        public string StatusName { get; set; }
        public EventResult? Result { get; set; }
        public string Notes { get; set; }
        public string ToLocationName { get; set; }
        public ICollection<EventQuestionAnswerDto> QuestionAnswers { get; set; }
        public ICollection<EventQuestionAnswerHeaderDto> Headers { get; set; }
    }
}
