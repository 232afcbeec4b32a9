/*
 * Wraps an input value that starts as a new, empty InputValueDto rather than null.
 */
namespace Meltabex.Mobile.Dtos.Api
{
    public class InputValueDetailDto
    {
        public InputValueDto Value { get; set; } = new InputValueDto();
    }
}
