/*
 * Shared text for a generic error message and its title.
 */
namespace Meltabex.Mobile.Utilities
{
    public static class Constants
    {
        public const string ErrorMsg = "Sorry something has gone wrong!";
        public const string ErrorTitle = "Error";
    }
}
