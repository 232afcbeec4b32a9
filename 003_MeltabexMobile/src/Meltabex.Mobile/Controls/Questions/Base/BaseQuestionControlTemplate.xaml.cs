/*
 * Shows a question's title: assigning the bindable Question property, in code or by binding,
 * triggers OnQuestionChanged, which casts the sender back to this control and writes the
 * question's text into the questionTitle element declared in XAML.
 */
using Meltabex.Mobile.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions.Base
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseQuestionControlTemplate : ContentView
    {
        public static BindableProperty QuestionProperty = BindableProperty.Create(nameof(Question), typeof(EventQuestionModel), typeof(BaseQuestionControlTemplate), null, BindingMode.OneWay, null, OnQuestionChanged);

        public BaseQuestionControlTemplate()
        {
            InitializeComponent();
        }

        public EventQuestionModel Question
        {
            get => (EventQuestionModel)GetValue(QuestionProperty);
            set => SetValue(QuestionProperty, value);
        }

        private static void OnQuestionChanged(BindableObject bindable, object oldValue, object newValue)
        {
            BaseQuestionControlTemplate control = (BaseQuestionControlTemplate) bindable;
            control.FillControl((EventQuestionModel) newValue);
        }

        private void FillControl(EventQuestionModel question)
        {
            // The null-conditional read clears the title instead of throwing when Question is
            // reset to null.
            questionTitle.Text = question?.Text;
        }
    }
}
