namespace Meltabex.Mobile.Models
{
    /// <summary>
    /// Two-way answer of Yes or No; default(YesNoType) is Yes, since Yes is 0.
    /// </summary>
    public enum YesNoType
    {
        Yes,
        No
    }
}
