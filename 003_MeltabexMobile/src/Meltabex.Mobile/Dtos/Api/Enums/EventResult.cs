/*
 * Three event outcomes, Pass, Caution and Fail, numbered 0 to 2.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum EventResult
    {
        Pass, Caution, Fail
    }
}
