/*
 * Four category tiers, from Tier0 through Tier3, in order.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum CategoryType
    {
        Tier0,
        Tier1,
        Tier2,
        Tier3,
    }
}
