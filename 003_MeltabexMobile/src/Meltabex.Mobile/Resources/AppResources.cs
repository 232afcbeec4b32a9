/*
 * Static class AppResources, which has no members.
 */
namespace Meltabex.Mobile.Resources
{
    public static class AppResources
    {
    }
}
