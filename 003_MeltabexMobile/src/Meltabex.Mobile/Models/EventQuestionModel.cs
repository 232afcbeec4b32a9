using System;
using Meltabex.Mobile.Dtos.Api;

namespace Meltabex.Mobile.Models
{
    /// <summary>
    /// An event question that can turn its current value into an answer DTO.
    /// </summary>
    public class EventQuestionModel : QuestionModel
    {
        public Guid? EventTypeId { get; set; }

        public EventQuestionAnswerDto GetAnswer()
        {
            var value = GetValue();
            // A null value means no answer DTO. Otherwise the DTO copies the question's name,
            // text, order, report flag and notes, and the answer is typed by DataType.
            if (value == null)
                return null;

            return new EventQuestionAnswerDto()
            {
                QuestionName = Name,
                QuestionText = Text,
                DisplayOrder = DisplayOrder,
                ShowOnReport = ShowOnReport,
                Answer = new InputValueDto()
                {
                    Type = DataType,
                    Value = value
                },
                Notes = Notes
            };
        }
    }
}
