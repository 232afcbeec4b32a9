using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath ("Controls\\Questions\\NotesQuestionView.xaml")]
    public partial class NotesQuestionView : Meltabex.Mobile.Controls.Questions.Base.BaseQuestionView
    {
        public NotesQuestionView()
        {
            InitializeComponent ();
        }
    }
}
