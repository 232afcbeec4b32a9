/*
 * One answered question: its name and text, display order, report flag, typed answer value and
 * notes.
 */
namespace Meltabex.Mobile.Dtos.Api
{
    public class EventQuestionAnswerDto
    {
        public string QuestionName { get; set; }
        public string QuestionText { get; set; }
        public int? DisplayOrder { get; set; }
        public bool? ShowOnReport { get; set; }
        public InputValueDto Answer { get; set; }
        public string Notes { get; set; }
    }
}
