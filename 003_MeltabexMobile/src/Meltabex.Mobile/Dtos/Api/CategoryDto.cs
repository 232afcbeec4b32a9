/*
 * Category data with an optional parent id; Type is not nullable, so an absent value reads as the
 * enum's zero value.
 */
using System;
using Meltabex.Mobile.Dtos.Api.Enums;

namespace Meltabex.Mobile.Dtos.Api
{
    public class CategoryDto
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public Guid? ParentId { get; set; }
        public CategoryType Type { get; set; }
    }
}
