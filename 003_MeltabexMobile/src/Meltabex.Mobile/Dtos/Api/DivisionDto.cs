/*
 * Holds an optional id and a name for a division.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class DivisionDto
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
    }
}
