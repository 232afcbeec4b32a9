/*
 * Groups mutable per-session values: a Jwt string and the current account, division, location and
 * sub-location; nothing here validates or links them.
 */
using Meltabex.Mobile.Dtos.Api;

namespace Meltabex.Mobile.Common
{
    public class Session
    {
        public string Jwt { get; set; }
        public AccountInfo CurrentAccount { get; set; }
        public DivisionDto CurrentDivision { get; set; }
        public LocationDto CurrentLocation { get; set; }
        public LocationDto CurrentSubLocation { get; set; }
    }
}
