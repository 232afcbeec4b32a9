/*
 * A bindable option with a text and a selected flag; ToString returns Text, so pickers display the
 * text.
 */
using Prism.Mvvm;

namespace Meltabex.Mobile.Models
{
    public class OptionModel : BindableBase
    {
        private string _text;
        private bool _selected;

        public string Text
        {
            get => _text;
            set => SetProperty(ref _text, value);
        }

        public bool Selected
        {
            get => _selected;
            set => SetProperty(ref _selected, value);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
