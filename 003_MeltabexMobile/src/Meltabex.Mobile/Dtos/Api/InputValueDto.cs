/*
 * An untyped value tagged with its DataType.
 */
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Dtos.Api
{
    public class InputValueDto
    {
        public DataType Type { get; set; }
        public object Value { get; set; }
    }
}
