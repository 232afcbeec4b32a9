/*
 * Builds the asset-add page's detail rows from the attribute models bound to DetailsSection, and
 * exposes the view model's tag check as a page resource. Whenever DetailsSection gets a new
 * binding context, its contents are cleared and rebuilt. Each row is a two-column grid holding a
 * label bound to the attribute's Text and an input view chosen by the attribute's InputControl.
 * DescriptionCell is then appended after the attribute rows.
 */
using System;
using System.Collections.Generic;
using Prism.Behaviors;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Models;
using Xamarin.Forms;
using Frame = Xamarin.Forms.Frame;
using View = Xamarin.Forms.View;

namespace Meltabex.Mobile.Views
{
    public partial class AssetAddPage
    {
        public AssetAddPage()
        {
            // Set before InitializeComponent so the XAML can find the key while it loads; the
            // delegate yields null while the binding context is not an AssetAddViewModel.
            Resources = new ResourceDictionary
            {
                {"TagValidatorFactory", (Func<string, object>) (arg => (BindingContext as Meltabex.Mobile.ViewModels.AssetAddViewModel)?.ValidateTagAndReturn(arg))}
            };
            InitializeComponent();
        }

        private void OnDetailsSectionBindingContextChanged(object sender, EventArgs e)
        {
            LayoutAttributes();
        }

        private void LayoutAttributes()
        {
            // The binding context must be null or an IEnumerable<AttributeModel>, or this cast
            // throws.
            var attributeModels = (IEnumerable<AttributeModel>) DetailsSection.BindingContext;

            if (attributeModels == null)
            {
                return;
            }

            // Clearing also drops DescriptionCell, which is why it is re-added after the attribute
            // cells.
            DetailsSection.Clear();
            var cells = new List<ViewCell>();

            foreach (var attr in attributeModels)
            {
                var grid = new Grid();
                // The label column sizes to its text and the input column takes the remaining
                // width.
                grid.ColumnDefinitions.Add(new ColumnDefinition {Width = new GridLength(1.0, GridUnitType.Auto)});
                grid.ColumnDefinitions.Add(new ColumnDefinition {Width = new GridLength(1.0, GridUnitType.Star)});
                grid.RowDefinitions.Add(new RowDefinition {Height = GridLength.Auto});

                // The input view gets no context of its own, so it inherits this attribute from
                // the grid.
                grid.BindingContext = attr;

                var label = new Label();
                label.SetBinding(Label.TextProperty, "Text");
                label.BindingContext = attr;
                
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, 0);
                grid.Children.Add(label);

                var input = ResolveControl(attr.InputControl);
                Grid.SetRow(input, 0);
                Grid.SetColumn(input,1);
                grid.Children.Add(input);

                cells.Add(new ViewCell { View = grid });
            }

            DetailsSection.Add(cells);
            DetailsSection.Add(DescriptionCell);
        }

        private ContentView ResolveControl(InputControlType type)
        {
            // Every listed control type currently gets the same input view.
            switch (type)
            {
                case InputControlType.TextBox:
                case InputControlType.CheckBox:
                case InputControlType.NotesBox:
                case InputControlType.DatePicker:
                case InputControlType.FileUpload:
                case InputControlType.CameraCapture:
                case InputControlType.DropDownSelect:
                case InputControlType.SelectBox:
                case InputControlType.OptionBox:
                case InputControlType.PassFail:
                case InputControlType.YesNo:
                case InputControlType.PassCautionFail:
                case InputControlType.MultiSelectBox:
                case InputControlType.NumericBox:
                    return new Meltabex.Mobile.Controls.Questions.AttributeInputValueView();
            }

            // An InputControl value not listed above aborts the whole layout.
            throw new ArgumentOutOfRangeException();
        }
    }
}
