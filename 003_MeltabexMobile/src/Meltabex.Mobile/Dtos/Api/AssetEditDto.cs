/*
 * Carries the editable fields of an asset, as produced by AssetDetailsDto.ToAssetEditDto. Every
 * member is nullable or a reference, so unset fields can stay empty.
 */
using System;
using System.Collections.Generic;

namespace Meltabex.Mobile.Dtos.Api
{
    public class AssetEditDto
    {
        public Guid? Id { get; set; }
        public string SerialNumber { get; set; }
        public string TagNumber { get; set; }
        public string RfidNumber { get; set; }
        public string Description { get; set; }
        public string Notes { get; set; }
        public bool? FixedCostCentre { get; set; }
        public Guid? CostCentreId { get; set; }
        public Guid? AssigneeId { get; set; }
        public Guid? CategoryId { get; set; }
        public ICollection<string> Tags { get; set; }
        public Guid? ParentId { get; set; }
        /// <summary>
        /// Starts empty so code building the object by hand can add entries without a null check;
        /// the object initializer in ToAssetEditDto replaces it.
        /// </summary>
        public IDictionary<string, InputValueDto> AttributeValues { get; set; } = new Dictionary<string, InputValueDto>();

        /// <summary>
        /// Interpolation prints a null Guid? or bool? as empty text, and AttributeValues shows as
        /// its type name rather than its entries when it is a Dictionary.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(Id)}: {Id}, {nameof(SerialNumber)}: {SerialNumber}, {nameof(TagNumber)}: {TagNumber}," +
                   $" {nameof(Description)}: {Description}, {nameof(Notes)}: {Notes}, {nameof(Tags)}: {Tags}," +
                   $" {nameof(RfidNumber)}: {RfidNumber}, {nameof(CostCentreId)}: {CostCentreId}," +
                   $" {nameof(FixedCostCentre)}: {FixedCostCentre}, {nameof(AttributeValues)}: {AttributeValues}," +
                   $" {nameof(ParentId)}: {ParentId}, {nameof(AssigneeId)}: {AssigneeId}, {nameof(CategoryId)}: {CategoryId}";
        }
    }
}
