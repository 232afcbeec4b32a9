/*
 * Declares a model type with no members, so its instances carry no data.
 */
namespace Meltabex.Mobile.BindModels
{
    public class PickerSimpleModel
    {
    }
}
