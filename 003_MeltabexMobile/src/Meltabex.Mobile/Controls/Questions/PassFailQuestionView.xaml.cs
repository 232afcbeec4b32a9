/*
 * Question view whose code here only loads its paired XAML layout when constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    public partial class PassFailQuestionView
        : Base.BaseQuestionView
    {
        public PassFailQuestionView()
        {
            InitializeComponent();
        }
    }
}
