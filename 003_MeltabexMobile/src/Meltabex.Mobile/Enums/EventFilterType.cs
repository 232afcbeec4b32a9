/*
 * Event filter choices: all events, overdue ones, or the next 30 days.
 */
namespace Meltabex.Mobile.Enums
{
    public enum EventFilterType
    {
        All,
        Overdue,
        Next30Days,
    }
}
