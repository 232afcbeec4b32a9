using Meltabex.Mobile.Dtos.Api;

namespace Meltabex.Mobile.Models
{
    public class AttributeModel : QuestionModel
    {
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
