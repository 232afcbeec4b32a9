/*
 * Shows one checkbox per option in a bound option list and keeps each checkbox two-way bound to
 * its option's Selected flag. Assigning CheckBoxList, whether by binding or directly, runs
 * OnCheckBoxListPropertyChanged, which calls FillControl to rebuild the Wrapper container's
 * children from scratch. Adding or removing items in the current collection rebuilds nothing; only
 * assigning a new value does.
 */
using Meltabex.Mobile.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CheckBox = Plugin.InputKit.Shared.Controls.CheckBox;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
    public partial class MultiCheckBoxQuestionView : Meltabex.Mobile.Controls.Questions.Base.BaseQuestionView
    {
        public static readonly BindableProperty CheckBoxListProperty =
            BindableProperty.Create(
                propertyName: nameof(CheckBoxList),
                returnType: typeof(IEnumerable<OptionModel>),
                declaringType: typeof(MultiCheckBoxQuestionView),
                defaultValue: new ObservableCollection<OptionModel>(),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnCheckBoxListPropertyChanged);


        public IEnumerable<OptionModel> CheckBoxList
        {
            get => (IEnumerable<OptionModel>) GetValue(CheckBoxListProperty);
            set => SetValue(CheckBoxListProperty, value);
        }

        public MultiCheckBoxQuestionView()
        {
            InitializeComponent();
        }

        private static void OnCheckBoxListPropertyChanged(
            BindableObject bindable, object oldValue, object newValue)
        {
            var control = (MultiCheckBoxQuestionView) bindable;
            control.FillControl();
        }

        private void FillControl()
        {
            // Clearing first means that reassigning the list replaces the old checkboxes instead
            // of adding to them.
            Wrapper.Children.Clear();

            foreach (var model in CheckBoxList)
            {
                var checkBox = new CheckBox
                {
                    Text = model.Text,
                    IsChecked = model.Selected
                };
                // The TwoWay binding writes each user toggle back to model.Selected, so reading
                // the options later shows which boxes are checked.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(OptionModel.Selected), BindingMode.TwoWay, source: model));

                Wrapper.Children.Add(checkBox);
            }
        }
    }
}
