using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath( "Controls\\Questions\\PassCautionFailQuestionView.xaml" )]
    public partial class PassCautionFailQuestionView
        : Base.BaseQuestionView
    {
        public PassCautionFailQuestionView()
        {
            InitializeComponent();
        }
    }
}
