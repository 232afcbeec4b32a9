/*
 * Picks the visual template for a question's input field from that question's input control type.
 * Whenever the binding context changes, the handler casts it to QuestionModel and passes its
 * InputControl to ResolveTemplate. ResolveTemplate looks up the matching ControlTemplate in the
 * view's resources, and the handler assigns it to the sender.
 */
using System;
using Meltabex.Mobile.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttributeInputValueView : ContentView {
        public AttributeInputValueView() {
            InitializeComponent();
        }

        /// <summary>
        /// The template is set on the sender, not on this view. A sender that is not a ContentView
        /// throws InvalidCastException.
        /// </summary>
        private void OnContentViewBindingContextChanged(object sender, EventArgs e) {
            // A null context leaves whatever template was assigned before in place.
            if (BindingContext == null)
                return;

            // This is a direct cast, so any non-null context that is not a QuestionModel throws
            // InvalidCastException.
            var bindingContext = (QuestionModel) BindingContext;
            ((ContentView)sender).ControlTemplate = ResolveTemplate(bindingContext.InputControl);
        }

        /// <summary>
        /// Each lookup indexes the view's ResourceDictionary by key, and a key missing from the
        /// XAML resources throws KeyNotFoundException.
        /// </summary>
        private ControlTemplate ResolveTemplate(Dtos.Api.Enums.InputControlType type) {
            switch (type) {
                case Dtos.Api.Enums.InputControlType.TextBox:
                    return (ControlTemplate) Resources["TextInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.NumericBox:
                    return (ControlTemplate) Resources["NumericInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.NotesBox:
                    return (ControlTemplate) Resources["NotesInputValueTemplate"];
                // All four selection types share the single picker template.
                case Dtos.Api.Enums.InputControlType.DropDownSelect:
                case Dtos.Api.Enums.InputControlType.SelectBox:
                case Dtos.Api.Enums.InputControlType.OptionBox:
                case Dtos.Api.Enums.InputControlType.MultiSelectBox:
                    return (ControlTemplate) Resources["PickerInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.CheckBox:
                    return (ControlTemplate) Resources["CheckInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.YesNo:
                    return (ControlTemplate) Resources["YesNoInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.PassFail:
                    return (ControlTemplate) Resources["PassFailInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.PassCautionFail:
                    return (ControlTemplate) Resources["PassCautionFailInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.DatePicker:
                    return (ControlTemplate) Resources["DateInputValueTemplate"];
                // FileUpload and CameraCapture reuse the plain text template.
                case Dtos.Api.Enums.InputControlType.FileUpload:
                    return (ControlTemplate) Resources["TextInputValueTemplate"];
                case Dtos.Api.Enums.InputControlType.CameraCapture:
                    return (ControlTemplate) Resources["TextInputValueTemplate"];
                // Any value not listed, including an undefined integer cast to the enum, throws
                // instead of keeping the current template.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
