/*
 * Periodicity time units, from Hour to Year, in ascending length.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum PeriodicityUnitType
    {
        Hour,
        Day,
        Week,
        Month,
        Quarter,
        Semester,
        Year
    }
}
