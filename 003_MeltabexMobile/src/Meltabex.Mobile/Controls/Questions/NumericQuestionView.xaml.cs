/*
 * Question view whose only code here loads its paired XAML layout during construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    public partial class NumericQuestionView
        : Base.BaseQuestionView
    {
        public NumericQuestionView()
        {
            InitializeComponent();
        }
    }
}
