/*
 * Tells a location from a sub-location, numbered 0 and 1.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum LocationType
    {
        Location,
        SubLocation
    }
}
