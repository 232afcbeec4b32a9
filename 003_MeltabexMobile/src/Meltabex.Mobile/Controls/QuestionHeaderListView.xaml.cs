/*
 * Renders a list of question headers as a vertical run of bold titles, each followed by a
 * QuestionListView holding that header's questions. Assigning HeaderList, in code or through a
 * binding, triggers a complete rebuild of the headerList layout declared in the XAML.
 */
using Meltabex.Mobile.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuestionHeaderListView : ContentView
    {
        /// <summary>
        /// The default value is an empty collection. The change callback rebuilds the children
        /// whenever a different collection is assigned, but items added to the same collection are
        /// not observed here.
        /// </summary>
        public static readonly BindableProperty HeaderListProperty =
            BindableProperty.Create(nameof(HeaderList), typeof(IEnumerable<EventHeaderQuestionModel>), typeof(QuestionHeaderListView), new ObservableCollection<EventHeaderQuestionModel>(), BindingMode.TwoWay, null, OnHeaderListPropertyChanged);

        public QuestionHeaderListView()
        {
            InitializeComponent();
        }

        public IEnumerable<EventHeaderQuestionModel> HeaderList
        {
            get { return (IEnumerable<EventHeaderQuestionModel>)GetValue(HeaderListProperty); }
            set { SetValue(HeaderListProperty, value); }
        }

        private static void OnHeaderListPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (QuestionHeaderListView)bindable;
            control.FillControl();
        }

        private void FillControl()
        {
            headerList.Children.Clear();
            if (HeaderList == null) return;

            foreach (var header in HeaderList)
            {
                // Headers with no questions are skipped entirely, so no empty title is shown.
                if (header.Questions.Any())
                {
                    var headerLabel = new Label
                    {
                        FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
                        FontAttributes = FontAttributes.Bold,
                        Text = header.Text
                    };

                    var questionListView = new QuestionListView { QuestionsList = header.Questions };

                    headerList.Children.Add(headerLabel);
                    headerList.Children.Add(questionListView);
                }
            }
        }
    }
}
