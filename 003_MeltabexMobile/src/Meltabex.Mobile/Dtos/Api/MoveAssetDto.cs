/*
 * One from-to location pair within a division; unset ids read as Guid.Empty.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class MoveAssetDto
    {
        public Guid DivisionId { get; set; }
        public Guid FromLocationId { get; set; }
        public Guid ToLocationId { get; set; }
    }
}
