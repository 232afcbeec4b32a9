/*
 * Holds an optional id and a name for a cost centre.
 */
using System;

namespace Meltabex.Mobile.Dtos.Api
{
    public class CostCentreDto
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
    }
}
