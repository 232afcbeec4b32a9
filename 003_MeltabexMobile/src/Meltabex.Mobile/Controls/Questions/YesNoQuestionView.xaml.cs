/*
 * Yes/no question view derived from BaseQuestionView; its constructor only loads the layout
 * compiled from its XAML.
 */
using Meltabex.Mobile.Controls.Questions.Base;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class YesNoQuestionView : BaseQuestionView
    {
        public YesNoQuestionView()
        {
            InitializeComponent();
        }
    }
}
