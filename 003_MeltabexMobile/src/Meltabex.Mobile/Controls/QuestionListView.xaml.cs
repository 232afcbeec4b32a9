/*
 * Builds one question editor per EventQuestionModel, choosing the view class from the question's
 * InputControl value and stacking the results in the questionList layout. The list is rebuilt from
 * scratch each time QuestionsList is assigned. Each created view receives its question as
 * BindingContext, so its answer controls bind straight to the model.
 */
using Meltabex.Mobile.Controls.Questions;
using Meltabex.Mobile.Controls.Questions.Base;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class QuestionListView : ContentView
	{
		public static readonly BindableProperty QuestionsListProperty =
			BindableProperty.Create(nameof(QuestionsList), typeof(IEnumerable<EventQuestionModel>), typeof(QuestionListView), new ObservableCollection<EventQuestionModel>(),
				BindingMode.TwoWay, null, OnQuestionListPropertyChanged);

		public IEnumerable<EventQuestionModel> QuestionsList
		{
			get { return (IEnumerable<EventQuestionModel>)GetValue(QuestionsListProperty); }
			set { SetValue(QuestionsListProperty, value); }
		}

		public QuestionListView ()
		{
			InitializeComponent ();
		}

		private static void OnQuestionListPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var control = (QuestionListView)bindable;
			control.FillControl();
		}

		private void FillControl()
		{
			// Clearing first makes each assignment a full replace, and a null list just leaves the
			// layout empty.
			questionList.Children.Clear();
			if (QuestionsList == null) return;

			foreach (var question in QuestionsList)
			{
				BaseQuestionView newQuestionView = new BaseQuestionView();
				switch (question.InputControl)
				{
					case InputControlType.DatePicker:
						newQuestionView = new DateQuestionView();
						break;
					case InputControlType.TextBox:
						newQuestionView = new TextQuestionView();
						break;
					case InputControlType.NumericBox:
						newQuestionView = new NumericQuestionView();
						break;
					case InputControlType.NotesBox:
						newQuestionView = new NotesQuestionView();
						break;
					case InputControlType.CheckBox:
						newQuestionView = new CheckBoxQuestionView();
						break;
					// The four selection-style types all share one picker-based view.
					case InputControlType.DropDownSelect:
					case InputControlType.SelectBox:
					case InputControlType.OptionBox:
					case InputControlType.MultiSelectBox:
						newQuestionView = new PickerQuestionView();
						break;
					case InputControlType.YesNo:
						newQuestionView = new YesNoQuestionView();
						break;
					case InputControlType.PassFail:
						newQuestionView = new PassFailQuestionView();
						break;
					case InputControlType.PassCautionFail:
						newQuestionView = new PassCautionFailQuestionView();
						break;
					case InputControlType.FileUpload:
						newQuestionView = new FileUploadQuestionView();
						break;
					case InputControlType.CameraCapture:
						newQuestionView = new CameraQuestionView();
						break;
					default:
						// An unmapped control type aborts the loop, and views already added for
						// earlier questions stay in the layout.
						throw new ArgumentOutOfRangeException();
				}
				// The context is set before adding so the view's bindings resolve against this
				// question. The padding gives 8 units of horizontal inset on each side and none
				// vertically.
				newQuestionView.BindingContext = question;
				newQuestionView.Padding = new Thickness(8, 0, 8, 0);
				questionList.Children.Add(newQuestionView);
			}
		}
	}
}
