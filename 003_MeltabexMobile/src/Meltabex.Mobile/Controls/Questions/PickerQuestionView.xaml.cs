/*
 * Question view that only loads its paired XAML layout in its constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    public partial class PickerQuestionView
        : Base.BaseQuestionView
    {
        public PickerQuestionView()
        {
            InitializeComponent();
        }
    }
}
