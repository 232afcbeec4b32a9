/*
 * Declares a model type that holds no data and defines no behaviour.
 */
namespace Meltabex.Mobile.BindModels
{
    public class EventPeriodModel
    {
    }
}
