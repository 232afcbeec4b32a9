/*
 * Question view that adds nothing here beyond loading its paired XAML layout on construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    public partial class PassCautionFailQuestionView
        : Base.BaseQuestionView
    {
        public PassCautionFailQuestionView()
        {
            InitializeComponent();
        }
    }
}
