/*
 * Optional event search criteria by asset, division, location, category, overdue flag, a due
 * window and recurrence type; every member is nullable, so any of them can stay unset.
 */
using System;
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Dtos.Api.RequestsFilters
{
    public class EventFilters
    {
        public Guid? AssetId { get; set; }
        public Guid? AssetDivisionId { get; set; }
        public Guid? AssetLocationId { get; set; }
        public Guid? DivisionId { get; set; }
        public Guid? LocationId { get; set; }
        public Guid? CategoryId { get; set; }
        public bool? IsOverdue { get; set; }
        public DateTime? DueOn { get; set; }
        public DateTime? DueTo { get; set; }
        public RecurrenceType? Recurrence { get; set; }
    }
}
