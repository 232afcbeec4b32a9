/*
 * Holds an optional id and a name for an assignee.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AssigneeDto
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
    }
}
