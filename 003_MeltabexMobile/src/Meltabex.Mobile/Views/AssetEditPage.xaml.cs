/*
 * Builds the asset edit page. It exposes a tag-validation function to XAML and rebuilds the
 * details table section from the attribute list bound to that section. When the section's binding
 * context changes, each attribute becomes one row. The row holds a label bound to the attribute's
 * Text and an input view chosen by its input control type, and the existing description cell is
 * added back after those rows.
 */
using System;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Models;
using Meltabex.Mobile.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssetEditPage : ContentPage
    {
        public AssetEditPage()
        {
            // Resources are set before InitializeComponent so that XAML loading can find
            // TagValidatorFactory. The delegate reads BindingContext when it is called, so it
            // yields null if the context is not an AssetEditViewModel at that moment.
            Resources = new ResourceDictionary
            {
                { "TagValidatorFactory", new Func<string, object>(arg => (BindingContext as AssetEditViewModel)?.ValidateTagAndReturn(arg)) }
            };

            InitializeComponent();
        }

        /// <summary>
        /// Each binding-context change triggers a full rebuild of the section's rows from the new
        /// list.
        /// </summary>
        private void OnDetailsSectionBindingContextChanged(object sender, EventArgs e)
        {
            LayoutAttributes();
        }

        private void LayoutAttributes()
        {
            // This is a direct cast, so a non-null context of any other type throws
            // InvalidCastException instead of being skipped.
            var attributes = (System.Collections.Generic.IEnumerable<AttributeModel>)DetailsSection.BindingContext;

            // A null list leaves the current cells as they are.
            if (attributes == null) return;

            // Clearing first keeps repeated context changes from duplicating rows, and it is why
            // DescriptionCell is re-added at the end.
            DetailsSection.Clear();

            var viewCells = new System.Collections.Generic.List<ViewCell>();
            foreach (var i in attributes)
            {
                var grid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition()
                        {
                            // The auto-width column sizes to the label text, and the star column
                            // gives the input all remaining width.
                            Width = new GridLength(1, GridUnitType.Auto)
                        },
                        new ColumnDefinition()
                        {
                            Width = new GridLength(1, GridUnitType.Star)
                        },
                    },
                    RowDefinitions =
                    {
                        new RowDefinition()
                        {
                            Height = GridLength.Auto
                        }
                    },
                    BindingContext = i
                };

                var attributeLabel = new Label();
                attributeLabel.SetBinding(Label.TextProperty, "Text");
                attributeLabel.BindingContext = i;

                Grid.SetRow(attributeLabel, 0);
                Grid.SetColumn(attributeLabel, 0);
                grid.Children.Add(attributeLabel);

                var inputControl = ResolveControl(i.InputControl);

                Grid.SetRow(inputControl, 0);
                Grid.SetColumn(inputControl, 1);
                grid.Children.Add(inputControl);

                viewCells.Add(new ViewCell
                {
                    View = grid
                });
            }

            DetailsSection.Add(viewCells);
            DetailsSection.Add(DescriptionCell);
        }

        /// <summary>
        /// Every listed type currently maps to the same AttributeInputValueView. An unlisted value
        /// throws, and that exception leaves the binding-context-changed handler.
        /// </summary>
        private ContentView ResolveControl(InputControlType type)
        {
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
                    return new Controls.Questions.AttributeInputValueView();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
