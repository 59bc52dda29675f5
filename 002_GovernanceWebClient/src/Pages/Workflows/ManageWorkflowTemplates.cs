/*
 * Renders the workflow template management page. It is a page layout whose main area holds a
 * page-size selector above a data grid, and whose action area holds a link to the creation page.
 * The grid fetches its rows through LoadGridData, which forwards the grid's filter, sort and
 * paging arguments to the workflow data service. Picking a size stores it in _pageSize, and the
 * next render hands it to the grid. Selecting a row navigates to that template's edit page by its
 * id.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using GA.Shared.UI.Blazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Workflows
{

    /// <summary>
    /// Both Authorize attributes apply together, so the route needs an authenticated user who also
    /// satisfies the WorkflowsEnabled policy.
    /// </summary>
    [Microsoft.AspNetCore.Components.RouteAttribute("/Workflows/ManageTemplates")]
    [Authorize]
    [Authorize(Policy = "WorkflowsEnabled")]
	public class ManageWorkflowTemplates : ComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; }

        [Inject] private WorkflowDataService WorkflowDataService { get; set; }
        /// <summary>
        /// Holds the grid instance captured during rendering; it stays null until the first render
        /// has run, which is why RefreshPage checks it before reloading.
        /// </summary>
        private GaDataGrid<Governance.ViewModel.Workflows.GridWorkflowTemplateViewModel> _gaGrid;
        /// <summary>
        /// Bound both ways to the size selector; its starting value of 10 matches the first option,
        /// so the select shows a listed entry on first render.
        /// </summary>
        private int _pageSize = 10;

        /// <summary>
        /// Starts null, is replaced by whatever list the grid reports through SelectedRowsChanged,
        /// and is passed back as SelectedRows on the next render.
        /// </summary>
        private IList<Governance.ViewModel.Workflows.GridWorkflowTemplateViewModel>
            _selectedTemplates;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaPageLayout>(0);
            builder.AddAttribute(1, "PageTitle", "Manage Workflow Templates");
            // The layout receives these builder methods as fragments and decides where the main
            // area and the actions appear.
            builder.AddAttribute(2, "MainPageArea", (RenderFragment)BuildMainPageArea);
            builder.AddAttribute(3, "Actions", (RenderFragment)BuildActions);
            builder.CloseComponent();
        }

        private void BuildMainPageArea(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row justify-content-between");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col");
            builder.OpenElement(4, "label");
            builder.AddMarkupContent(5, "\r\n                    Show\r\n                    ");
            builder.OpenElement(6, "select");
            // The int is formatted for the DOM here and parsed back by the binder below, so
            // choosing "25" in the browser stores the int 25.
            builder.AddAttribute(7, "value", BindConverter.FormatValue(_pageSize));
            // The binder is created with this component as receiver, so after storing the value
            // the component re-renders and the new page size reaches the grid.
            builder.AddAttribute(8, "onchange",
                EventCallback.Factory.CreateBinder(this, new Action<int>(value => _pageSize = value), _pageSize));
            // Marks value as the attribute that onchange updates, so diffing keeps the browser's
            // current selection in step with _pageSize.
            builder.SetUpdatesAttributeName("value");
            // Every option reuses sequence numbers 9 to 11, as loop-generated content does in
            // Blazor, since each pass comes from the same source position.
            foreach (var size in new[] { "10", "25", "50", "100" })
            {
                builder.OpenElement(9, "option");
                builder.AddAttribute(10, "value", size);
                builder.AddContent(11, size);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(12, "\r\n                    entries\r\n                ");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<GaDataGrid<GridWorkflowTemplateViewModel>>(13);
            builder.AddAttribute(14, "LoadData", new GaDataGrid<GridWorkflowTemplateViewModel>.GetData(LoadGridData));
            builder.AddAttribute(15, "RowSelect", EventCallback.Factory.Create<GridWorkflowTemplateViewModel>(this, RowSelected));
            // Sent again on every render, which is how a size picked in the selector takes effect
            // without any extra reload call.
            builder.AddAttribute(16, "PageSize", _pageSize);
            builder.AddAttribute(17, "AllowFiltering", true);
            builder.AddAttribute(18, "AllowFilterToggle", true);
            builder.AddAttribute(19, "SelectedRows", _selectedTemplates);
            builder.AddAttribute(20, "SelectedRowsChanged",
                EventCallback.Factory.Create<IList<GridWorkflowTemplateViewModel>>(this,
                    new Action<IList<GridWorkflowTemplateViewModel>>(rows => _selectedTemplates = rows)));
            builder.AddAttribute(21, "ChildContent", (RenderFragment)BuildGridColumns);
            // Runs after the grid is rendered and stores the instance that RefreshPage later
            // reloads.
            builder.AddComponentReferenceCapture(22, value => _gaGrid = (GaDataGrid<GridWorkflowTemplateViewModel>)value);
            builder.CloseComponent();
        }

        private void BuildGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaDataGridColumn<GridWorkflowTemplateViewModel>>(0);
            builder.AddAttribute(1, "Width", "5em");
            builder.AddAttribute(2, "Property", "WorkflowCode");
            builder.AddAttribute(3, "Title", "Code");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<GridWorkflowTemplateViewModel>>(4);
            builder.AddAttribute(5, "Width", "15em");
            builder.AddAttribute(6, "Property", "WorkflowTitle");
            builder.AddAttribute(7, "Title", "Workflow Template Name");
            // Only this column is given a sort order, descending on the template title.
            builder.AddAttribute(8, "SortOrder", "desc");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<GridWorkflowTemplateViewModel>>(9);
            builder.AddAttribute(10, "Width", "15em");
            builder.AddAttribute(11, "Property", "EntityTypeForTemplate");
            builder.AddAttribute(12, "Title", "Start workflow when record created");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<GridWorkflowTemplateViewModel>>(13);
            builder.AddAttribute(14, "Width", "5em");
            builder.AddAttribute(15, "Property", "Version");
            builder.AddAttribute(16, "Title", "Version");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<GridWorkflowTemplateViewModel>>(17);
            builder.AddAttribute(18, "Width", "5em");
            builder.AddAttribute(19, "Property", "ActiveVersion");
            builder.AddAttribute(20, "Title", "Active");
            // Shows the boolean as the text Active or Inactive instead of a checkbox.
            builder.AddAttribute(21, "BooleanDisplayAsCheckbox", false);
            builder.AddAttribute(22, "BooleanTrueDisplay", "Active");
            builder.AddAttribute(23, "BooleanFalseDisplay", "Inactive");
            builder.CloseComponent();
        }

        private void BuildActions(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaActionLink>(0);
            builder.AddAttribute(1, "ActionCallBack", EventCallback.Factory.Create(this, AddNewWorkflowTemplate));
            builder.AddAttribute(2, "ChildContent",
                (RenderFragment)(content => content.AddContent(3, "Add New Workflow Template")));
            builder.CloseComponent();
        }

        private void RowSelected(Governance.ViewModel.Workflows.GridWorkflowTemplateViewModel gridWorkflowTemplateViewModel)
        {
            // Uses the row's template id as the route segment of the edit page.
            NavigationManager.NavigateTo($"/EditWorkflowTemplate/{gridWorkflowTemplateViewModel.WorkflowTemplateId}");
        }


		private async Task<GridViewModel<Governance.ViewModel.Workflows.GridWorkflowTemplateViewModel>> LoadGridData(GaGridArgs args)
		{
            // The grid's where clause, ordering, skip and take are forwarded unchanged, together
            // with a fixed false, and the returned grid model is handed straight back to the grid.
            return await WorkflowDataService.GetWorkflowTemplatesGridViewModel(args.Where,  args.OrderBy, args.Skip, args.Take, false);
		}
        private async Task RefreshPage()
        {
            if (_gaGrid != null)
            {
                await _gaGrid.Reload();
            }
        }
        /// <summary>
        /// Only navigates to the creation page; nothing in the body is awaited.
        /// </summary>
        private async Task AddNewWorkflowTemplate()
		{
			NavigationManager.NavigateTo($"/Workflows/CreateNewWorkflowTemplate");
		}

	}

}
