namespace Meltabex.Mobile.Models
{
    /// <summary>
    /// Three-way choice of Pass, Caution or Fail, numbered 0 to 2.
    /// </summary>
    public enum PassCautionFailType
    {
        Pass,
        Caution,
        Fail
    }
}
