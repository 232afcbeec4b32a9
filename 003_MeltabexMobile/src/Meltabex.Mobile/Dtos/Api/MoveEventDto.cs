/*
 * Bundles asset ids, motion pairs and recheck ids; lists that are never set stay null.
 */
using System;
using System.Collections.Generic;

namespace Meltabex.Mobile.Dtos.Api
{
    public class MoveEventDto
    {
        public ICollection<Guid> AssetIds { get; set; }
        public ICollection<MoveAssetDto> Motions { get; set; }
        public ICollection<Guid> Rechecks { get; set; }
    }
}
