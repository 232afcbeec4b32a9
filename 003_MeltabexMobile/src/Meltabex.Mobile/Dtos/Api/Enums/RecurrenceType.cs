/*
 * Marks something as periodic or ad hoc, numbered 0 and 1.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum RecurrenceType
    {
        Periodic,
        Adhoc
    }
}
