/*
 * A status with an optional id, a name and an optional event result.
 */
using System;
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Dtos.Api
{
    public class EventStatusDto
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public EventResult? Result { get; set; }
    }
}
