/*
 * Pairs a value of any type with its display text. The parameterless constructor chains to the
 * other one with default(TValue) and null text.
 */
namespace Meltabex.Mobile
{
    public class SelectOption<TValue>
    {
        public SelectOption()
            : this(default(TValue), null)
        {
        }

        public SelectOption(TValue value, string name)
        {
            Value = value;
            Text = name;
        }

        public TValue Value { get; set; }

        public string Text { get; set; }
    }
}
