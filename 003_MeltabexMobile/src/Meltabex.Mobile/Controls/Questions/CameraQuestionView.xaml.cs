using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath ("Controls\\Questions\\CameraQuestionView.xaml")]
    public partial class CameraQuestionView : Meltabex.Mobile.Controls.Questions.Base.BaseQuestionView
    {
        public CameraQuestionView()
        {
            InitializeComponent ();
        }
    }
}
