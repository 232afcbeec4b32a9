/*
 * Bundles asset ids, cross-division motions and recheck ids; as in the move request, lists that
 * are never set stay null.
 */
using System;
using System.Collections.Generic;

namespace Meltabex.Mobile.Dtos.Api
{
    public class TransferEventDto
    {
        public ICollection<Guid> AssetIds { get; set; }
        public ICollection<TransferAssetDto> Motions { get; set; }
        public ICollection<Guid> Rechecks { get; set; }
    }
}
