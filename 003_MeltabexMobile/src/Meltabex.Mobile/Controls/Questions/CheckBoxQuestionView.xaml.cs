using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath ("Controls\\Questions\\CheckBoxQuestionView.xaml")]
    public partial class CheckBoxQuestionView : Meltabex.Mobile.Controls.Questions.Base.BaseQuestionView
    {
        public CheckBoxQuestionView()
        {
            InitializeComponent ();
        }
    }
}
