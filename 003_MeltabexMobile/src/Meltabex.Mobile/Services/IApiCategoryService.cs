using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Meltabex.Mobile.Dtos.Api;
using Meltabex.Mobile.Services.Base;

namespace Meltabex.Mobile.Services
{
    /// <summary>
    /// Contract for getting a category by id, or listing categories, optionally under a given
    /// parent id.
    /// </summary>
    public interface IApiCategoryService
    {
        Task<ServiceResult<CategoryDto>> GetAsync(Guid id);

        Task<ServiceResult<IEnumerable<CategoryDto>>> SearchCategoryAsync(Guid? parentId = null);
    }
}
