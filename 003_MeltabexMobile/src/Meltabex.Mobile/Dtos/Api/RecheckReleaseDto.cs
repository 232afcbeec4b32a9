/*
 * Pairs a sequence of locations with a list of events.
 */
using System.Collections.Generic;

namespace Meltabex.Mobile.Dtos.Api
{
    public class RecheckReleaseDto
    {
        public IEnumerable<LocationDto> Locations { get; set; }
        public List<EventDto> Events { get; set; }
    }
}
