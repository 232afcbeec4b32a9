/*
 * Code-behind whose constructor only loads the XAML-defined layout, on top of the shared question
 * view base.
 */
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    public partial class NotesQuestionView : Meltabex.Mobile.Controls.Questions.Base.BaseQuestionView
    {
        public NotesQuestionView()
        {
            InitializeComponent ();
        }
    }
}
