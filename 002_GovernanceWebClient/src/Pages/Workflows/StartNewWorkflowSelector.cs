/*
 * Lists workflow templates in a paged grid and sends the user to the start page of whichever
 * template row they select. The grid asks for each page through LoadGridData, which forwards the
 * grid's filter, sort and paging arguments to the workflow data service. The page-size dropdown
 * writes _pageSize, and the next render hands the new size to the grid as its PageSize. Selecting
 * a row navigates to the StartWorkflow route with that template's id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GA.Shared.UI.Blazor;
using Governance.Web.Client.Services;
using Governance.ViewModel.Workflows;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Workflows
{
    /// <summary>
    /// Access needs an authenticated user who also satisfies the "WorkflowsEnabled" policy.
    /// </summary>
    [Authorize]
    [Authorize(Policy = "WorkflowsEnabled")]
    [Route("/Workflows/StartNewWorkflow")]
    public class StartNewWorkflowSelector : ComponentBase
    {
        [Inject] private WorkflowDataService WorkflowDataService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// Set by the reference capture on the grid once it has rendered, so it stays null until
        /// the first render completes.
        /// </summary>
        private GaDataGrid<GridWorkflowTemplateViewModel> _gaGrid;

        /// <summary>
        /// The default of 10 matches the first option, so the dropdown and the grid agree before
        /// the user picks anything.
        /// </summary>
        private int _pageSize = 10;
        /// <summary>
        /// The grid owns the selection and hands back the new list through SelectedRowsChanged,
        /// which is stored here and passed back in on the next render.
        /// </summary>
        private IList<GridWorkflowTemplateViewModel> _selectedTemplates;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaPageLayout>(0);
            builder.AddAttribute(1, "PageTitle", "Select Workflow to begin");
            builder.AddAttribute(2, "MainPageArea", (RenderFragment)(main =>
            {
                main.OpenElement(4, "label");
                main.AddContent(5, "Show ");
                main.OpenElement(6, "select");
                // This attribute, the binder and SetUpdatesAttributeName together do what @bind
                // would do: the binder parses the chosen option's text back to an int, so picking
                // "25" sets _pageSize to 25 and triggers a re-render.
                main.AddAttribute(7, "value", BindConverter.FormatValue(_pageSize));
                main.AddAttribute(8, "onchange", EventCallback.Factory.CreateBinder(this, new Action<int>(value => _pageSize = value), _pageSize));
                main.SetUpdatesAttributeName("value");

                main.OpenElement(10, "option");
                main.AddAttribute(11, "value", "10");
                main.AddContent(12, "10");
                main.CloseElement();

                main.OpenElement(14, "option");
                main.AddAttribute(15, "value", "25");
                main.AddContent(16, "25");
                main.CloseElement();

                main.OpenElement(18, "option");
                main.AddAttribute(19, "value", "50");
                main.AddContent(20, "50");
                main.CloseElement();

                main.OpenElement(22, "option");
                main.AddAttribute(23, "value", "100");
                main.AddContent(24, "100");
                main.CloseElement();

                main.CloseElement();
                main.AddContent(26, " entries");
                main.CloseElement();

                main.OpenComponent<GaDataGrid<GridWorkflowTemplateViewModel>>(28);
                main.AddAttribute(29, "LoadData", new GaDataGrid<GridWorkflowTemplateViewModel>.GetData(LoadGridData));
                main.AddAttribute(30, "RowSelect", EventCallback.Factory.Create<GridWorkflowTemplateViewModel>(this, RowSelected));
                // Passed on every render, so a new dropdown choice reaches the grid without any
                // explicit reload call.
                main.AddAttribute(31, "PageSize", _pageSize);
                main.AddAttribute(32, "AllowFiltering", false);
                main.AddAttribute(33, "AllowFilterToggle", true);
                main.AddAttribute(34, "SelectedRows", _selectedTemplates);
                main.AddAttribute(35, "SelectedRowsChanged", EventCallback.Factory.Create<IList<GridWorkflowTemplateViewModel>>(this, value => _selectedTemplates = value));
                main.AddAttribute(36, "ChildContent", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GaDataGridColumn<GridWorkflowTemplateViewModel>>(38);
                    columns.AddAttribute(39, "Width", "30em");
                    columns.AddAttribute(40, "Property", "WorkflowTitle");
                    columns.AddAttribute(41, "Title", "Workflow Template Name");
                    // The grid opens sorted by template name, descending.
                    columns.AddAttribute(42, "SortOrder", "desc");
                    columns.CloseComponent();

                    columns.OpenComponent<GaDataGridColumn<GridWorkflowTemplateViewModel>>(44);
                    columns.AddAttribute(45, "Width", "5em");
                    columns.AddAttribute(46, "Property", "Version");
                    columns.AddAttribute(47, "Title", "Version");
                    columns.CloseComponent();
                }));
                // Stores the grid instance so RefreshPage can ask it to reload.
                main.AddComponentReferenceCapture(49, value => _gaGrid = (GaDataGrid<GridWorkflowTemplateViewModel>)value);
                main.CloseComponent();
            }));
            builder.CloseComponent();
        }
        
        private void RowSelected(GridWorkflowTemplateViewModel row)
        {
            // The template id becomes the route segment that StartWorkflow binds to its
            // WorkflowTemplateId parameter.
            NavigationManager.NavigateTo($"/Workflows/StartWorkflow/{row.WorkflowTemplateId}");
        }


        private async Task<GridViewModel<GridWorkflowTemplateViewModel>> LoadGridData(GaGridArgs args)
        {
            // The grid's Where, OrderBy, Skip and Take are passed on unchanged, so filtering,
            // sorting and paging are done by the service and not in the component.
            return await WorkflowDataService.GetWorkflowTemplatesGridViewModel(args.Where, args.OrderBy, args.Skip, args.Take, true);
        }

        private async Task RefreshPage()
        {
            // Before the first render there is no grid to reload, so this returns without doing
            // anything.
            if (_gaGrid != null)
            {
                await _gaGrid.Reload();
            }
        }
    }
}
