using Meltabex.Mobile.Dtos.Api;

namespace Meltabex.Mobile.Models
{
    public class AttributeModel : QuestionModel
    {
        public new AttributeModel FillDefaultValue() => (AttributeModel)base.FillDefaultValue();

        public InputValueDto GetAnswer()
        {
            var value = GetValue();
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
