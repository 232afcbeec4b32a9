/*
 * A motion from one division and location to another; unset ids read as Guid.Empty.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class TransferAssetDto
    {
        public Guid FromDivisionId { get; set; }
        public Guid FromLocationId { get; set; }
        public Guid ToDivisionId { get; set; }
        public Guid ToLocationId { get; set; }
    }
}
