/*
 * Extends the shared question model with the attribute-specific behaviour: copying a stored Value
 * into the selection that a choice control binds to, and wrapping the current value as an answer
 * DTO. Both FillDefaultValue and SelectStoredValue return the same instance, so they can be
 * chained.
 */
using System;
using System.Linq;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Models
{
    public class AttributeModel : QuestionModel
    {
        /// <summary>
        /// Hides the base method and casts its result, so a chain such as
        /// FillDefaultValue().SelectStoredValue() keeps the AttributeModel type.
        /// </summary>
        public new AttributeModel FillDefaultValue() => (AttributeModel)base.FillDefaultValue();

        /// <summary>
        /// A stored Value is shown and kept as the selection of a choice control.
        /// </summary>
        public AttributeModel SelectStoredValue()
        {
            switch (InputControl)
            {
                case InputControlType.DropDownSelect:
                case InputControlType.SelectBox:
                case InputControlType.OptionBox:
                    // Matches on the option text against the string form of Value; if nothing
                    // matches, SelectedOption becomes null.
                    SelectedOption = ChoiceValuesModels?.FirstOrDefault(o => o.Text == Convert.ToString(Value));
                    break;

                case InputControlType.YesNo:
                    // Only a boxed boolean true selects Yes. Null, false or the string "true" all
                    // select No.
                    SelectedYesNoOption = new RadioButtonOptionModel<YesNoType> { Type = Equals(Value, true) ? YesNoType.Yes : YesNoType.No };
                    break;

                case InputControlType.PassFail:
                    SelectedPassFailOption = new RadioButtonOptionModel<PassFailType> { Type = Equals(Value, true) ? PassFailType.Pass : PassFailType.Fail };
                    break;

                case InputControlType.PassCautionFail:
                    // Accepts an enum member name or a numeric string. If parsing fails, the
                    // previous selection is left unchanged.
                    if (Enum.TryParse(Convert.ToString(Value), out PassCautionFailType type))
                    {
                        SelectedPassCautionFailOption = new RadioButtonOptionModel<PassCautionFailType> { Type = type };
                    }

                    break;
            }

            return this;
        }

        public InputValueDto GetAnswer()
        {
            var value = GetValue();
            // Gives null for an unanswered attribute, so no DTO is produced for it.
            if (value == null)
                return null;

            return new InputValueDto()
            {
                Type = DataType,
                Value = value
            };
        }
    }
}
