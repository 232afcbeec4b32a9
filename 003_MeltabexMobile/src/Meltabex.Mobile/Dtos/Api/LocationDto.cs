/*
 * A location with an optional parent location id and an optional division id.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class LocationDto
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public Guid? ParentId { get; set; }
        public Guid? DivisionId { get; set; }
    }
}
