/*
 * Lists workflow instances in a paged, filterable GaDataGrid, with a page-size select above it.
 * Selecting a row navigates to that instance's history. The grid pulls each page through the
 * LoadGridData delegate, which forwards its filter, sort and paging arguments unchanged to
 * WorkflowDataService. The select writes into _pageSize, and the next render passes that value to
 * the grid's PageSize parameter. Both Authorize attributes apply, so the page needs an
 * authenticated user who also meets the WorkflowsEnabled policy.
 */
using GA.Shared.UI.Blazor;
using GA.Shared.UI.Blazor.Services;
using Governance.ViewModel;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Components.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Workflows
{
    [Authorize]
    [Authorize(Policy = "WorkflowsEnabled")]
    [Route("/workflows/manage")]
    public class ManageWorkflows : ComponentBase
    {
        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private WorkflowDataService WorkflowDataService { get; set; }

        /// <summary>
        /// Starts at 10, which matches the first option; the select's binder can change it to 25,
        /// 50 or 100.
        /// </summary>
        private int _pageSize = 10;

        private GaDataGrid<GridWorkflowInstanceViewModel> _gaGrid;

        /// <summary>
        /// These fixed strings are the filter choices offered by the Status column, which is bound
        /// to WorkflowStatusString.
        /// </summary>
        private readonly List<string> _workflowStatusFilterDropdowns = new()
        {
            "Active",
            "Complete",
            "Terminated"
        };

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaPageLayout>(0);
            builder.AddAttribute(1, "PageTitle", "Workflows");
            builder.AddAttribute(2, "MainPageArea", (RenderFragment)(mainArea =>
            {
                mainArea.OpenElement(3, "label");
                mainArea.AddMarkupContent(4, "Show ");
                mainArea.OpenElement(5, "select");
                // The int is formatted as a string for the DOM, and CreateBinder parses the chosen
                // option back into an int. For example, picking "25" sets _pageSize to 25. Because
                // the callback targets this component, the page re-renders and passes 25 to the
                // grid.
                mainArea.AddAttribute(6, "value", BindConverter.FormatValue(_pageSize));
                mainArea.AddAttribute(7, "onchange",
                    EventCallback.Factory.CreateBinder(this, value => _pageSize = value, _pageSize));
                // Tells the renderer that the onchange event updates the value attribute, so the
                // rendered value stays in step with what the browser already shows.
                mainArea.SetUpdatesAttributeName("value");
                // The first argument is a sequence base, not a page size. Each option uses base to
                // base+2, and the bases 10 to 40 sit between sequence 7 and the 50 used after the
                // select.
                AddPageSizeOption(mainArea, 10, "10");
                AddPageSizeOption(mainArea, 20, "25");
                AddPageSizeOption(mainArea, 30, "50");
                AddPageSizeOption(mainArea, 40, "100");
                mainArea.CloseElement();
                mainArea.AddMarkupContent(50, " entries");
                mainArea.CloseElement();

                mainArea.OpenComponent<GaDataGrid<GridWorkflowInstanceViewModel>>(51);
                // The grid asks LoadGridData for each page it needs instead of being given a full
                // list.
                mainArea.AddAttribute(52, "LoadData",
                    new GaDataGrid<GridWorkflowInstanceViewModel>.GetData(LoadGridData));
                mainArea.AddAttribute(53, "RowSelect",
                    EventCallback.Factory.Create<GridWorkflowInstanceViewModel>(this, RowSelected));
                mainArea.AddAttribute(54, "PageSize", _pageSize);
                mainArea.AddAttribute(55, "AllowFiltering", true);
                mainArea.AddAttribute(56, "AllowFilterToggle", true);
                mainArea.AddAttribute(57, "ChildContent", (RenderFragment)(columns =>
                {
                    AddColumn(columns, 60, "30em", "WorkflowTitle", "Workflow Title");

                    // Status is written inline because it needs FilterDropdownValues, which
                    // AddColumn does not set.
                    columns.OpenComponent<GaDataGridColumn<GridWorkflowInstanceViewModel>>(70);
                    columns.AddAttribute(71, "Width", "20em");
                    columns.AddAttribute(72, "Property", "WorkflowStatusString");
                    columns.AddAttribute(73, "Title", "Status");
                    columns.AddAttribute(74, "FilterDropdownValues", _workflowStatusFilterDropdowns);
                    columns.CloseComponent();

                    AddColumn(columns, 80, "30em", "CurrentTaskTitle", "Current Task");
                    AddColumn(columns, 90, "10em", "CurrentTaskStarted", "Task Started");
                    AddColumn(columns, 100, "10em", "CurrentTaskDueDate", "Task Due");
                    AddColumn(columns, 110, "15em", "CurrentlyAssignedTo", "Assigned To");

                    columns.OpenComponent<GaDataGridColumn<GridWorkflowInstanceViewModel>>(120);
                    columns.AddAttribute(121, "Width", "10em");
                    columns.AddAttribute(122, "Property", "WorkflowStarted");
                    columns.AddAttribute(123, "Title", "Workflow Started");
                    // Workflow Started is the only column given a SortOrder here, set to
                    // descending, which is why it is also written inline instead of through
                    // AddColumn.
                    columns.AddAttribute(124, "SortOrder", "desc");
                    columns.CloseComponent();
                }));
                mainArea.AddComponentReferenceCapture(130,
                    grid => _gaGrid = (GaDataGrid<GridWorkflowInstanceViewModel>)grid);
                mainArea.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private static void AddPageSizeOption(RenderTreeBuilder builder, int sequence, string value)
        {
            builder.OpenElement(sequence, "option");
            builder.AddAttribute(sequence + 1, "value", value);
            builder.AddContent(sequence + 2, value);
            builder.CloseElement();
        }

        /// <summary>
        /// Adds a column with a width, a bound property name and a title. It uses sequence through
        /// sequence+3, which is why the call bases are spaced 10 apart.
        /// </summary>
        private static void AddColumn(RenderTreeBuilder builder, int sequence, string width, string property, string title)
        {
            builder.OpenComponent<GaDataGridColumn<GridWorkflowInstanceViewModel>>(sequence);
            builder.AddAttribute(sequence + 1, "Width", width);
            builder.AddAttribute(sequence + 2, "Property", property);
            builder.AddAttribute(sequence + 3, "Title", title);
            builder.CloseComponent();
        }

        private async Task<GridViewModel<GridWorkflowInstanceViewModel>> LoadGridData(GaGridArgs args)
        {
            // Where, OrderBy, Skip and Take pass straight through, so filtering, sorting and
            // paging are all resolved by the service call.
            return await WorkflowDataService.GetWorkflowInstances(args.Where, args.OrderBy, args.Skip, args.Take);
        }

        private async Task RowSelected(GridWorkflowInstanceViewModel selectedInstance)
        {
            // Builds the history route from the row's WorkflowId rather than from its position in
            // the grid.
            NavigationManager.NavigateTo($"/workflow-instance-history/{selectedInstance.WorkflowId}");
        }
    }
}
