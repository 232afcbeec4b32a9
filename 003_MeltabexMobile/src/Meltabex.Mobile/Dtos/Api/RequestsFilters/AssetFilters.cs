/*
 * Optional asset search criteria; each member is nullable, so any criterion can stay unset.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api.RequestsFilters
{
    public class AssetFilters
    {
        public Guid? DivisionId { get; set; }
        public Guid? LocationId { get; set; }
        public string SerialNumber { get; set; }
        public string TagNumber { get; set; }
        public string LegacyId { get; set; }
        public string RfidNumber { get; set; }
        public bool? IncludeInactive { get; set; }
    }
}
