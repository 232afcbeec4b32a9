/*
 * Asset edit payload extended with an optional location id and division id.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AssetAddDto : AssetEditDto
    {
        public Guid? LocationId { get; set; }
        public Guid? DivisionId { get; set; }
    }
}
