using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath ("Controls\\Questions\\FileUploadQuestionView.xaml")]
    public partial class FileUploadQuestionView : Meltabex.Mobile.Controls.Questions.Base.BaseQuestionView
    {
        public FileUploadQuestionView()
        {
            InitializeComponent ();
        }
    }
}
