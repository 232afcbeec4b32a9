using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath( "Controls\\Questions\\NumericQuestionView.xaml" )]
    public partial class NumericQuestionView
        : Base.BaseQuestionView
    {
        public NumericQuestionView()
        {
            InitializeComponent();
        }
    }
}
