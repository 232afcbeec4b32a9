/*
 * Holds the answer to one question inside a ContentView: InputControl picks which of several
 * answer fields counts, and IsValid and GetValue both switch on it to check and read that field.
 * InputControl, DataType and Value are bindable, while the other answer fields are plain
 * properties with no change notification. SelectFile and TakePhoto, run through their commands,
 * fetch an image with the Media plugin and store it Base64-encoded for FileUpload and
 * CameraCapture answers.
 */
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Extensions;
using Meltabex.Mobile.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Meltabex.Mobile.Controls.Questions
{
	// ReSharper disable once RedundantExtendsListEntry
    public class QuestionInputValueView
        : ContentView
    {
        #region Bindable Properties
        /// <summary>
        /// Defaults are TextBox and Text, so an unbound view validates and reads Value as a text
        /// answer.
        /// </summary>
        public static readonly BindableProperty InputControlProperty = BindableProperty.Create( nameof( InputControl ), typeof( InputControlType ), typeof( QuestionInputValueView ), InputControlType.TextBox, BindingMode.OneWay );
        public static readonly BindableProperty DataTypeProperty = BindableProperty.Create( nameof( DataType ), typeof( DataType ), typeof( QuestionInputValueView ), DataType.Text, BindingMode.OneWay );
        public static readonly BindableProperty ValueProperty = BindableProperty.Create( nameof( Value ), typeof( object ), typeof( QuestionInputValueView ), null, BindingMode.OneWay );
        #endregion

        #region Properties
        public InputControlType InputControl
            { get { return (InputControlType)GetValue( InputControlProperty ); } set { SetValue( InputControlProperty, value ); } }
        public DataType DataType
            { get { return (DataType)GetValue( DataTypeProperty ); } set { SetValue( DataTypeProperty, value ); } }
        public object Value
            { get { return GetValue( ValueProperty ); } set { SetValue( ValueProperty, value ); } }
        /// <summary>
        /// IsValid checks this for DatePicker, while GetValue still returns Value for that control.
        /// </summary>
        public DateTime? Date { get; set; }
        public List<string> SelectedValues { get; set; }
        /// <summary>
        /// For MultiSelectBox, IsValid looks here for any item with Selected set, so this must be
        /// assigned before validating that control.
        /// </summary>
        public List<OptionModel> ChoiceValuesModels { get; set; }

        /// <summary>
        /// Shared answer for DropDownSelect, SelectBox and OptionBox, whose Text GetValue returns.
        /// </summary>
        public OptionModel SelectedOption { get; set; }

        #region Yes No
        public RadioButtonOptionModel<YesNoType> SelectedYesNoOption { get; set; }
        #endregion

        #region File Upload
        public string Base64File { get; set; }
        /// <summary>
        /// Each read builds a new Command that runs SelectFile.
        /// </summary>
        public ICommand UploadFileCommand
        {
            get
            {
                return new Command( async () => await SelectFile().ConfigureAwait( false ) );
            }
        }
        #endregion

        #region Pass Fail
        public RadioButtonOptionModel<PassFailType> SelectedPassFailOption { get; set; }
        #endregion

        #region Pass Caution Fail
        public RadioButtonOptionModel<PassCautionFailType> SelectedPassCautionFailOption { get; set; }
        #endregion

        #region Camera Capture
        public string Base64Photo { get; set; }

        public ImageSource Photo { get; set; }
        /// <summary>
        /// Each read builds a new Command wrapping TakePhoto.
        /// </summary>
        public ICommand TakePhotoCommand
        {
            get
            {
                return new Command( async () => await TakePhoto().ConfigureAwait( false ) );
            }
        }
        #endregion

        #endregion

        #region Controls
        // ReSharper disable once RedundantExtendsListEntry RedundantExplicitArrayCreation 
        public RadioButtonOptionModel<YesNoType>[] YesNoList => new RadioButtonOptionModel<YesNoType>[] { new RadioButtonOptionModel<YesNoType>() { Type = YesNoType.Yes }, new RadioButtonOptionModel<YesNoType>() { Type = YesNoType.No } };
        // ReSharper disable once RedundantExtendsListEntry RedundantExplicitArrayCreation 
        public RadioButtonOptionModel<PassFailType>[] PassFailList => new RadioButtonOptionModel<PassFailType>[] { new RadioButtonOptionModel<PassFailType>() { Type = PassFailType.Pass }, new RadioButtonOptionModel<PassFailType>() { Type = PassFailType.Fail } };
        // ReSharper disable once RedundantExtendsListEntry RedundantExplicitArrayCreation 
        public RadioButtonOptionModel<PassCautionFailType>[] PassCautionFailList => new RadioButtonOptionModel<PassCautionFailType>[] { new RadioButtonOptionModel<PassCautionFailType>() { Type = PassCautionFailType.Pass }, new RadioButtonOptionModel<PassCautionFailType>() { Type = PassCautionFailType.Caution }, new RadioButtonOptionModel<PassCautionFailType>() { Type = PassCautionFailType.Fail } };
        #endregion
        public async Task SelectFile()
        {
            // A null result leaves Base64File as it was; after ConfigureAwait(false) the
            // assignment below may run off the UI thread.
            Plugin.Media.Abstractions.MediaFile file = await Plugin.Media.CrossMedia.Current.PickPhotoAsync().ConfigureAwait( false );
            if( file == null )
                return;
            Base64File = file.GetStreamWithImageRotatedForExternalStorage().ConvertToBase64String();
        }

        public async Task TakePhoto()
        {
            // Uses default camera options; a null file leaves Base64Photo and Photo unchanged.
            Plugin.Media.Abstractions.MediaFile file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync( new Plugin.Media.Abstractions.StoreCameraMediaOptions() ).ConfigureAwait( false );
            if( file == null )
                return;

            // The same stream is read for the Base64 string and then handed, through the factory
            // lambda, to the ImageSource.
            System.IO.Stream photoStream = file.GetStream();
            Base64Photo = photoStream.ConvertToBase64String();
            Photo = ImageSource.FromStream( () => { return photoStream; } );
        }

        /// <summary>
        /// Reports whether the field that InputControl names holds an answer; for example, a
        /// CheckBox whose Value is false gives "False" and passes, while a null Value gives an
        /// empty string and fails.
        /// </summary>
        public bool IsValid()
        {
            switch( InputControl )
            {
                case InputControlType.DatePicker:
                    // Only Date is tested here, not Value.
                    return Date != null;
                case InputControlType.TextBox:
                case InputControlType.CheckBox:
                case InputControlType.NotesBox:
                case InputControlType.NumericBox:
                    // Convert.ToString turns null into an empty string, so only an unset or empty
                    // Value fails; a NumericBox holding 0 reads "0" and passes.
                    return !string.IsNullOrEmpty( Convert.ToString( Value ) );
                case InputControlType.MultiSelectBox:
                    return ChoiceValuesModels.Any( o => o.Selected );
                case InputControlType.DropDownSelect:
                case InputControlType.SelectBox:
                case InputControlType.OptionBox:
                    return SelectedOption != null;
                case InputControlType.YesNo:
                    return SelectedYesNoOption != null;
                case InputControlType.PassFail:
                    return SelectedPassFailOption != null;
                case InputControlType.PassCautionFail:
                    return SelectedPassCautionFailOption != null;
                case InputControlType.FileUpload:
                    return !string.IsNullOrEmpty( Base64File );
                case InputControlType.CameraCapture:
                    return !string.IsNullOrEmpty( Base64Photo );
                // Slider, Signature, RfidScan and any other unlisted control always pass.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns the answer in a type that depends on InputControl: raw Value, a Base64 string,
        /// option text, a bool or an enum name. It overloads
        /// BindableObject.GetValue(BindableProperty), which the property getters above call.
        /// </summary>
        public object GetValue()
        {
            switch( InputControl )
            {
                case InputControlType.TextBox:
                case InputControlType.CheckBox:
                case InputControlType.NotesBox:
                case InputControlType.DatePicker:
                case InputControlType.Slider:
                case InputControlType.Signature:
                case InputControlType.RfidScan:
                    return Value;
                case InputControlType.FileUpload:
                    // Falls back to Value when no file has been picked.
                    return Base64File ?? Value;
                case InputControlType.CameraCapture:
                    return Base64Photo ?? Value;
                case InputControlType.DropDownSelect:
                case InputControlType.SelectBox:
                case InputControlType.OptionBox:
                    return SelectedOption?.Text;
                case InputControlType.PassFail:
                    // With nothing selected the comparison is null against Pass, so an unanswered
                    // question yields false, the same as Fail.
                    return SelectedPassFailOption?.Type == PassFailType.Pass;
                case InputControlType.YesNo:
                    return SelectedYesNoOption?.Type == YesNoType.Yes;
                case InputControlType.PassCautionFail:
                    // Gives the enum name, such as "Caution", or null when nothing is selected.
                    return SelectedPassCautionFailOption?.Type.ToString();
                default:
                    // NumericBox and MultiSelectBox land here, so a multi-select answer is read
                    // from Value rather than from ChoiceValuesModels.
                    return Value;
            }
        }
    }
}
