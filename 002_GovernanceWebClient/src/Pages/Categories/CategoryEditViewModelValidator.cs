/*
 * Validates the category edit view model with FluentValidation: the category name must not be
 * empty and may be at most 255 characters long, so a name of 256 characters fails.
 */
using FluentValidation;
using Governance.ViewModel.Categories;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Fluxor;
using Governance.ViewModel.Entities;
using Governance.Web.Components.Components;
using Governance.Web.Services;
using Governance.Utilities;
using Governance.Web.Client.Utils;

namespace Governance.Web.Client.Pages.Categories
{
    public class CategoryEditViewModelValidator : AbstractValidator<CategoryEditViewModel>
    {
        public CategoryEditViewModelValidator()
        {
            RuleFor(field => field.CategoryName).NotEmpty().MaximumLength(255);
        }
    }
}
