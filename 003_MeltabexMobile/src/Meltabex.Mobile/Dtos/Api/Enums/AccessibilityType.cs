/*
 * Two accessibility levels, Protected and Public, numbered 0 and 1.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum AccessibilityType
    {
        Protected,
        Public
    }
}
