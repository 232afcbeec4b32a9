using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath( "Controls\\Questions\\PassFailQuestionView.xaml" )]
    public partial class PassFailQuestionView
        : Base.BaseQuestionView
    {
        public PassFailQuestionView()
        {
            InitializeComponent();
        }
    }
}
