/*
 * Tells in-house operators from third-party ones, numbered 0 and 1.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum OperatorType
    {
        InHouse,
        ThirdParty
    }
}
