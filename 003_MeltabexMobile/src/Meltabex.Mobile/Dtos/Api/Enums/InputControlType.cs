/*
 * Input control kinds, from text boxes and pickers to scans, signatures and grouped choices.
 * Members take the default values 0 to 18.
 */
namespace Meltabex.Mobile.Dtos.Api.Enums
{
    public enum InputControlType
    {
        TextBox,
        CheckBox,
        NotesBox,
        DatePicker,
        FileUpload,
        Slider,
        Signature,
        RfidScan,
        CameraCapture,
        DropDownSelect,
        SelectBox,
        OptionBox,
        PassFail,
        YesNo,
        PassCautionFail,
        MultiSelectBox,
        MultiCheckBox,
        NumericBox,
        TagBox
    }
}
