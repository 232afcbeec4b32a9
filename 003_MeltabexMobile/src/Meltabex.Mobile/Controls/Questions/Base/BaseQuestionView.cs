/*
 * A content view that sets a control template built from BaseQuestionControlTemplate in its
 * constructor.
 */
using Xamarin.Forms;

namespace Meltabex.Mobile.Controls.Questions.Base
{
    public class BaseQuestionView : ContentView
    {
        public BaseQuestionView()
        {
            ControlTemplate = new ControlTemplate(typeof(BaseQuestionControlTemplate));
        }
    }
}
