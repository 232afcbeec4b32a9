/*
 * Models one question of a form along with the answer being entered for it. InputControl decides
 * which field holds the answer: Value, Date, SelectedOption, one of the three radio selections, or
 * the Base64 file or photo. FillDefaultValue copies DefaultValue into the field for that control.
 * IsValid then checks that field when the question is required, and GetValue reads it back in the
 * shape sent onward. The media commands fill Base64File and Base64Photo from the device picker or
 * camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Prism.Mvvm;
using Meltabex.Mobile.Dtos.Api.Enums;
using Meltabex.Mobile.Extensions;
using Xamarin.Forms;

namespace Meltabex.Mobile.Models
{
    /// <summary>
    /// Wraps one enum choice for radio-style lists; its display text is the enum name.
    /// </summary>
    public class RadioButtonOptionModel<T>
    {
        public T Type { get; set; }

        public override string ToString()
        {
            return Type.ToString();
        }

        /// <summary>
        /// Equality compares only Type. The new instances created in FillDefaultValue therefore
        /// equal the matching entries of YesNoList and the other lists, even though they are
        /// different objects.
        /// </summary>
        public override bool Equals(object obj) => obj is RadioButtonOptionModel<T> other && Equals(Type, other.Type);

        public override int GetHashCode() => Type.GetHashCode();
    }

    /// <summary>
    /// Derives from BindableBase, but only Value and Photo raise change notifications; every other
    /// property is a plain auto-property.
    /// </summary>
    public abstract class QuestionModel : BindableBase
    {
        /// <summary>
        /// Backing field of Value. Writing it directly skips the change notification that the Value
        /// setter raises.
        /// </summary>
        public object inputValue;
        public Guid? Id { get; set; }

        public string Name { get; set; }

        public ICollection<string> ChoiceValues { get; set; }

        public string DefaultValue { get; set; }

        public int? DisplayOrder { get; set; }

        public bool? ShowOnReport { get; set; }

        public InputControlType InputControl { get; set; }

        public DataType DataType { get; set; }

        public bool? IsRequired { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Builds a new array with new entries on every read. Matching against it has to rely on
        /// the Type-based Equals, not on object identity.
        /// </summary>
        public RadioButtonOptionModel<YesNoType>[] YesNoList => new[]
        {
            new RadioButtonOptionModel<YesNoType> { Type = YesNoType.Yes },
            new RadioButtonOptionModel<YesNoType> { Type = YesNoType.No }
        };

        public RadioButtonOptionModel<PassFailType>[] PassFailList => new[]
        {
            new RadioButtonOptionModel<PassFailType> { Type = PassFailType.Pass },
            new RadioButtonOptionModel<PassFailType> { Type = PassFailType.Fail }
        };

        public RadioButtonOptionModel<PassCautionFailType>[] PassCautionFailList => new[]
        {
            new RadioButtonOptionModel<PassCautionFailType> { Type = PassCautionFailType.Pass },
            new RadioButtonOptionModel<PassCautionFailType> { Type = PassCautionFailType.Caution },
            new RadioButtonOptionModel<PassCautionFailType> { Type = PassCautionFailType.Fail }
        };

        public object Value
        {
            get => inputValue;
            // SetProperty stores the value and raises PropertyChanged only when it differs from
            // the current one.
            set => SetProperty(ref inputValue, value);
        }

        /// <summary>
        /// Set from a parsed default in FillDefaultValue, and the field IsValid checks for required
        /// DatePicker questions.
        /// </summary>
        public DateTime? Date { get; set; }

        // Checbox Field
        public List<string> SelectedValues { get; set; }

        /// <summary>
        /// Must be non-null before FillDefaultValue runs for the choice controls, and before
        /// IsValid runs for MultiSelectBox, because both enumerate it.
        /// </summary>
        public List<OptionModel> ChoiceValuesModels { get; set; }

        /// <summary>
        /// FillDefaultValue's loop does not stop at the first match, so with duplicate texts the
        /// last matching option is kept.
        /// </summary>
        public OptionModel SelectedOption { get; set; }

        public string Notes { get; set; }

        public RadioButtonOptionModel<YesNoType> SelectedYesNoOption { get; set; }

        public RadioButtonOptionModel<PassFailType> SelectedPassFailOption { get; set; }

        public RadioButtonOptionModel<PassCautionFailType> SelectedPassCautionFailOption { get; set; }

        // FileUpload
        public string Base64File { get; set; }
        /// <summary>
        /// Creates a new Command on each read, and its action runs SelectFile.
        /// </summary>
        public ICommand UploadFileCommand => new Command(async () => await SelectFile().ConfigureAwait(false));

        /// <summary>
        /// Picks an existing photo and stores its rotation-corrected bytes as Base64. If the picker
        /// returns null, for example when cancelled, Base64File keeps its earlier value.
        /// </summary>
        public async Task SelectFile()
        {
            var file = await CrossMedia.Current.PickPhotoAsync().ConfigureAwait(false);

            if (file == null)
            {
                return;
            }

            // Base64File is a plain property, so no change notification is raised when it is set
            // here.
            Base64File = file.GetStreamWithImageRotatedForExternalStorage().ConvertToBase64String();
        }

        // CameraCapture
        public string Base64Photo { get; set; }
        private ImageSource photo;
        public ImageSource Photo
        {
            get => photo;
            set => SetProperty(ref photo, value);
        }
        public ICommand TakePhotoCommand => new Command(async () => await TakePhoto().ConfigureAwait(false));

        /// <summary>
        /// Captures a photo with default options and fills both the Base64 text and the displayable
        /// image. A null result leaves both unchanged.
        /// </summary>
        public async Task TakePhoto()
        {
            var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions());

            if (file == null)
            {
                return;
            }

            // ConvertToBase64String reads this stream to its end, so the stream is not reused for
            // the image below.
            var photoStream = file.GetStream();

            Base64Photo = photoStream.ConvertToBase64String();
            // The factory calls GetStream again each time the image is loaded, instead of reusing
            // the stream already consumed for Base64.
            Photo = ImageSource.FromStream(() => file.GetStream());
        }

        /// <summary>
        /// Default value can be whatever from API. Fill Value field
        ///that is displayed on fronend.
        /// </summary>
        public QuestionModel FillDefaultValue()
        {
            // A null DefaultValue leaves every answer field untouched. The method returns this in
            // every case, so calls can be chained.
            if (DefaultValue == null)
            {
                return this;
            }

            switch (InputControl)
            {
                case InputControlType.DatePicker:
                    // The parse follows the current culture. Text that fails to parse leaves Date
                    // null.
                    if (DateTime.TryParse(DefaultValue, out DateTime dateValue))
                    {
                        Date = dateValue;
                    }

                    break;

                // NumericBox tries int, then long, then double, and keeps the first that parses.
                // "42" gives int 42, "3000000000" exceeds int.MaxValue and gives a long, "2.5"
                // gives double 2.5, and "abc" leaves Value unchanged.
                case InputControlType.NumericBox:
                    // try parse Int32
                    if (int.TryParse(DefaultValue, out int intValue))
                    {
                        Value = intValue;
                        break;
                    }

                    // try parse Int64
                    if (long.TryParse(DefaultValue, out long longValue))
                    {
                        Value = longValue;
                        break;
                    }

                    // default using Double
                    if (double.TryParse(DefaultValue, out double doubleValue))
                    {
                        Value = doubleValue;
                    }

                    break;

                case InputControlType.TextBox:
                case InputControlType.NotesBox:
                    // Text controls take the default as is, with no parsing.
                    Value = DefaultValue;
                    break;

                case InputControlType.DropDownSelect:
                case InputControlType.SelectBox:
                case InputControlType.OptionBox:
                case InputControlType.MultiSelectBox:
                    // Matches option Text by exact, case-sensitive comparison. For MultiSelectBox
                    // this sets only SelectedOption, not any option's Selected flag.
                    foreach (var option in ChoiceValuesModels)
                    {
                        if (option.Text == DefaultValue)
                        {
                            SelectedOption = option;
                        }
                    }

                    break;

                case InputControlType.YesNo:
                    // Only "Yes"/"yes" and "No"/"no" are recognised. Any other spelling, such as
                    // "YES", leaves the selection null.
                    if (DefaultValue == "Yes" || DefaultValue == "yes")
                    {
                        SelectedYesNoOption = new RadioButtonOptionModel<YesNoType> { Type = YesNoType.Yes };
                    }

                    if (DefaultValue == "No" || DefaultValue == "no")
                    {
                        SelectedYesNoOption = new RadioButtonOptionModel<YesNoType> { Type = YesNoType.No };
                    }

                    break;

                case InputControlType.PassFail:

                    // Accepts only "Pass"/"pass" and "Fail"/"fail", and leaves the selection null
                    // for anything else.
                    if (DefaultValue == "Pass" || DefaultValue == "pass")
                    {
                        SelectedPassFailOption = new RadioButtonOptionModel<PassFailType> { Type = PassFailType.Pass };
                    }

                    if (DefaultValue == "Fail" || DefaultValue == "fail")
                    {
                        SelectedPassFailOption = new RadioButtonOptionModel<PassFailType> { Type = PassFailType.Fail };
                    }

                    break;

                case InputControlType.PassCautionFail:
                    // Same pattern with three choices. The checks are independent ifs, but at most
                    // one can match a given string.
                    if (DefaultValue == "Pass" || DefaultValue == "pass")
                    {
                        SelectedPassCautionFailOption = new RadioButtonOptionModel<PassCautionFailType> { Type = PassCautionFailType.Pass };
                    }

                    if (DefaultValue == "Caution" || DefaultValue == "caution")
                    {
                        SelectedPassCautionFailOption = new RadioButtonOptionModel<PassCautionFailType> { Type = PassCautionFailType.Caution };
                    }

                    if (DefaultValue == "Fail" || DefaultValue == "fail")
                    {
                        SelectedPassCautionFailOption = new RadioButtonOptionModel<PassCautionFailType> { Type = PassCautionFailType.Fail };
                    }

                    break;
            }

            // Controls with no case above, such as CheckBox, Slider or Signature, ignore
            // DefaultValue.
            return this;
        }

        public bool IsValid()
        {
            // A question that is not required, or has IsRequired null, is valid whatever its
            // input.
            if (!IsRequired.HasValue || IsRequired.Value == false)
            {
                return true;
            }

            switch (InputControl)
            {
                case InputControlType.DatePicker:
                    // Checks Date, not Value, for DatePicker.
                    return Date != null;

                case InputControlType.TextBox:
                case InputControlType.CheckBox:
                case InputControlType.NotesBox:
                case InputControlType.NumericBox:
                    // Convert.ToString turns a null Value into an empty string, so null fails. A
                    // numeric 0 becomes "0" and passes.
                    return !string.IsNullOrEmpty(Convert.ToString(Value));

                case InputControlType.MultiSelectBox:
                    // MultiSelectBox is judged by the options' Selected flags, not by
                    // SelectedOption.
                    return ChoiceValuesModels.Any(o => o.Selected);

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
                    return !string.IsNullOrEmpty(Base64File);

                case InputControlType.CameraCapture:
                    return !string.IsNullOrEmpty(Base64Photo);

                // Remaining controls, such as Slider, Signature and RfidScan, are always valid
                // here.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Returns the answer in the form expected for each control: raw Value, Base64 text, option
        /// text, a bool, or an enum name.
        /// </summary>
        public object GetValue()
        {
            switch (InputControl)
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
                    // The chosen option's Text, or null when nothing is selected.
                    return SelectedOption?.Text;

                case InputControlType.PassFail:
                    // Yields true only for Pass. A null selection compares as false, so an
                    // unanswered question returns the same value as Fail.
                    return SelectedPassFailOption?.Type == PassFailType.Pass;

                case InputControlType.YesNo:
                    // Yields true only for Yes. No selection returns false, the same as No.
                    return SelectedYesNoOption?.Type == YesNoType.Yes;

                case InputControlType.PassCautionFail:
                    // Returns the enum name, for example "Caution", or null when nothing is
                    // selected.
                    return SelectedPassCautionFailOption?.Type.ToString();

                default:
                    // MultiSelectBox and any other control not listed return the raw Value.
                    return Value;
            }
        }
    }
}
