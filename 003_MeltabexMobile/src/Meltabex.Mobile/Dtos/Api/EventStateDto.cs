/*
 * Pairs an event type id and name with an optional due time.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class EventStateDto
    {
        public Guid? TypeId { get; set; }
        public string TypeName { get; set; }
        public DateTime? DueOn { get; set; }
    }
}
