using System.CodeDom.Compiler;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    [XamlFilePath( "Controls\\Questions\\PickerQuestionView.xaml" )]
    public partial class PickerQuestionView
        : Base.BaseQuestionView
    {
        public PickerQuestionView()
        {
            InitializeComponent();
        }
    }
}
