/*
 * One question of an event type; unlike AttributeDto, its control and data types are not nullable,
 * so missing values read as the enums' zero value.
 */
using System;
using System.Collections.Generic;
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Dtos.Api
{
    public class EventTypeQuestionDto
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public InputControlType InputControl { get; set; }
        public DataType DataType { get; set; }
        public bool? IsRequired { get; set; }
        public string DefaultValue { get; set; }
        public ICollection<string> ChoiceValues { get; set; }
        public int? DisplayOrder { get; set; }
    }
}
