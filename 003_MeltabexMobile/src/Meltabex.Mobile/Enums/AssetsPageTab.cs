/*
 * The assets page's two tabs, Search (0) and Lookup (1).
 */
namespace Meltabex.Mobile.Enums
{
    public enum AssetsPageTab
    {
        Search,
        Lookup,
    }
}
