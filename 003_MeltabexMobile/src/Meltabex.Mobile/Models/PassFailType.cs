namespace Meltabex.Mobile.Models
{
    /// <summary>
    /// Two-way choice of Pass or Fail, with Pass as the default 0.
    /// </summary>
    public enum PassFailType
    {
        Pass,
        Fail
    }
}
