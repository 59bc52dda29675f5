/*
 * Shows the history of one workflow instance, picked by the GUID in the route: its status, any
 * termination reason, the forms its tasks use and a grid of its tasks. OnParametersSetAsync loads
 * the instance through WorkflowDataService and then looks up display names for the distinct form
 * ids through EntityRecordDataService. The render methods read those fields and show a spinner
 * until the instance arrives. Two modals, captured by reference during rendering, handle task
 * completion and termination. Each of their callbacks re-fetches the instance and reloads the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Governance.Utilities.Enums;
using Governance.ViewModel.Workflows;
using GA.Shared.UI.Blazor;
using Governance.Web.Client.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Governance.Web.Client.Pages.Workflows;

namespace Governance.Web.Client.Pages.Workflows
{
    [Authorize]
    [Route("/workflow-instance-history/{WorkflowInstanceId:guid}")]
    public class WorkflowInstanceHistory : ComponentBase
    {
        [Inject]
        private EntityRecordDataService EntityRecordDataService { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }
        [Parameter]
        public Guid WorkflowInstanceId { get; set; }
        [Inject]
        private WorkflowDataService WorkflowDataService { get; set; }

        /// <summary>
        /// Set by reference capture when BuildDetails renders the grid, so it stays null while the
        /// instance is loading.
        /// </summary>
        private GaDataGrid<WorkflowTaskViewModel> _gaGrid;
        private WorkflowViewModel? _workflowInstance;
        /// <summary>
        /// Both modal references are captured in BuildRenderTree and are null before the first
        /// render, which is why callers null-check them.
        /// </summary>
        private CompleteWorkflowTaskModal? _completeWorkflowTaskModal;
        private TerminateWorkflowModal? _terminateWorkflowModal;
        /// <summary>
        /// Distinct form ids taken from the instance's tasks; rebuilt only in OnParametersSetAsync.
        /// </summary>
        private IEnumerable<Guid> _formsForWorkflow;
        /// <summary>
        /// Maps form ids to display names; an id missing here is shown with the fallback text
        /// "Form".
        /// </summary>
        private Dictionary<Guid, string?> _recordNames { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per code position, as Blazor's diffing expects, and each
            // render fragment method starts its own numbering at 0.
            builder.OpenComponent<GaPageLayout>(0);
            builder.AddAttribute(1, "PageTitle", "Workflow History");
            builder.AddAttribute(2, "MainPageArea", (RenderFragment)BuildMainPageArea);
            builder.AddAttribute(3, "Actions", (RenderFragment)BuildActions);
            builder.CloseComponent();

            builder.OpenComponent<CompleteWorkflowTaskModal>(4);
            // This OnDataChange callback is what re-fetches the instance after a task is
            // completed.
            builder.AddAttribute(5, "OnDataChange", EventCallback.Factory.Create(this, OnTaskCompleteClosed));
            builder.AddComponentReferenceCapture(6, value => _completeWorkflowTaskModal = (CompleteWorkflowTaskModal)value);
            builder.CloseComponent();

            builder.OpenComponent<TerminateWorkflowModal>(7);
            builder.AddComponentReferenceCapture(8, value => _terminateWorkflowModal = (TerminateWorkflowModal)value);
            builder.CloseComponent();
        }

        private void BuildMainPageArea(RenderTreeBuilder builder)
        {
            // BuildDetails and its null-forgiving accesses depend on this guard, which keeps them
            // from running before the instance has loaded.
            if (_workflowInstance == null)
            {
                builder.AddMarkupContent(0, "<div class=\"component-spinner\"></div>");
                return;
            }

            builder.OpenComponent<GaEntityDetails>(1);
            builder.AddAttribute(2, "Heading", _workflowInstance.Title);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildDetails);
            builder.CloseComponent();
        }

        private void BuildDetails(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaTextInput>(0);
            builder.AddAttribute(1, "Label", "Status");
            builder.AddAttribute(2, "Disabled", true);
            builder.AddAttribute(3, "Field", ((WorkflowStatus)_workflowInstance!.Status).ToString());
            builder.CloseComponent();

            // With no termination reason, an empty col-4 div takes the text area's place.
            if (!string.IsNullOrWhiteSpace(_workflowInstance.TerminationReason))
            {
                builder.OpenComponent<GaTextArea>(4);
                builder.AddAttribute(5, "Label", "Termination Reason");
                builder.AddAttribute(6, "Disabled", true);
                builder.AddAttribute(7, "Field", _workflowInstance.TerminationReason);
                builder.CloseComponent();
            }
            else
            {
                builder.AddMarkupContent(8, "<div class=\"col-4\"></div>");
            }

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "col-4");
            builder.AddMarkupContent(11, "<h4>Forms on Workflow</h4>");
            builder.OpenElement(12, "ul");
            // The loop reuses sequence numbers 13 to 16 on every pass, which is allowed because
            // they identify the code position rather than the item.
            foreach (var formId in _formsForWorkflow)
            {
                builder.OpenElement(13, "li");
                builder.OpenElement(14, "a");
                builder.AddAttribute(15, "href", "/record/" + formId);
                builder.AddContent(16, _recordNames.TryGetValue(formId, out var recordName) ? recordName : "Form");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "col-12");
            builder.AddMarkupContent(19, "<h4>Workflow Steps</h4>");
            builder.OpenComponent<GaDataGrid<WorkflowTaskViewModel>>(20);
            // The grid pulls its rows through LoadGridData, not from a bound collection, so
            // changes to _workflowInstance appear only after _gaGrid.Reload().
            builder.AddAttribute(21, "LoadData", new GaDataGrid<WorkflowTaskViewModel>.GetData(LoadGridData));
            builder.AddAttribute(22, "RowSelect", EventCallback.Factory.Create<WorkflowTaskViewModel>(this, RowSelected));
            builder.AddAttribute(23, "AllowFiltering", false);
            builder.AddAttribute(24, "AllowSorting", false);
            builder.AddAttribute(25, "ChildContent", (RenderFragment)BuildGridColumns);
            builder.AddComponentReferenceCapture(26, value => _gaGrid = (GaDataGrid<WorkflowTaskViewModel>)value);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private void BuildGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaDataGridColumn<WorkflowTaskViewModel>>(0);
            builder.AddAttribute(1, "Width", "30em");
            builder.AddAttribute(2, "Property", "Title");
            builder.AddAttribute(3, "Title", "Step Name");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<WorkflowTaskViewModel>>(4);
            builder.AddAttribute(5, "Width", "20em");
            builder.AddAttribute(6, "Property", "DateAssignedToUser");
            builder.AddAttribute(7, "Title", "Date Assigned");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<WorkflowTaskViewModel>>(8);
            builder.AddAttribute(9, "Width", "15em");
            builder.AddAttribute(10, "Property", "AssignedToUserName");
            builder.AddAttribute(11, "Title", "User/Queue");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<WorkflowTaskViewModel>>(12);
            builder.AddAttribute(13, "Width", "15em");
            builder.AddAttribute(14, "Property", "WorkflowTitle");
            builder.AddAttribute(15, "Title", "Date Completed");
            builder.AddAttribute(16, "StaticTemplate", (RenderFragment<WorkflowTaskViewModel>)(workflowTask => taskBuilder =>
            {
                // A task with Status 1 shows "Terminated - " followed by its TaskComplete value.
                // Otherwise the cell shows TaskComplete, or "In Progress" when it is null.
                if (workflowTask.Status == 1)
                {
                    taskBuilder.OpenElement(0, "div");
                    taskBuilder.AddContent(1, "Terminated - ");
                    taskBuilder.AddContent(2, workflowTask.TaskComplete);
                    taskBuilder.CloseElement();
                }
                else
                {
                    taskBuilder.AddContent(3, workflowTask.TaskComplete?.ToString() ?? "In Progress");
                }
            }));
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<WorkflowTaskViewModel>>(17);
            builder.AddAttribute(18, "Width", "15em");
            builder.AddAttribute(19, "Property", "WorkflowFormId");
            builder.AddAttribute(20, "Title", "Form for Step");
            builder.AddAttribute(21, "StaticTemplate", (RenderFragment<WorkflowTaskViewModel>)(colData => formBuilder =>
            {
                // Tasks without a form id leave this cell empty. Tasks with one get a link to
                // /record/{id}, labelled from _recordNames.
                if (colData.WorkflowFormId.HasValue)
                {
                    formBuilder.OpenElement(0, "a");
                    formBuilder.AddAttribute(1, "href", "/record/" + colData.WorkflowFormId.Value);
                    formBuilder.AddContent(2, _recordNames.TryGetValue(colData.WorkflowFormId.Value, out var recordName) ? recordName : "Form");
                    formBuilder.CloseElement();
                }
            }));
            builder.CloseComponent();
        }

        private void BuildActions(RenderTreeBuilder builder)
        {
            // The pattern fails on a null instance, so the Terminate link appears only once the
            // instance has loaded with status 0 or 1. The back link is always added.
            if (_workflowInstance?.Status is 0 or 1)
            {
                builder.OpenComponent<GaActionLink>(0);
                builder.AddAttribute(1, "ActionCallBack", EventCallback.Factory.Create(this, TerminateWorkflow));
                builder.AddAttribute(2, "ChildContent", (RenderFragment)(content => content.AddContent(3, "Terminate Workflow")));
                builder.CloseComponent();
            }

            builder.OpenComponent<GaActionLink>(4);
            builder.AddAttribute(5, "ActionCallBack", EventCallback.Factory.Create(this, GoBack));
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(content => content.AddContent(7, "GoBack")));
            builder.CloseComponent();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Runs each time parameters are set, so navigating to another instance id reloads
            // everything.
            await RetrieveWorkflowInstanceHistory();
            // For example, tasks with form ids A, none, A, B give the list [A, B]. A null instance
            // gives an empty list, and the name lookup still runs with it.
            _formsForWorkflow = _workflowInstance?.Tasks
                .Where(t => t.WorkflowFormId.HasValue)
                .Select(t => t.WorkflowFormId!.Value)
                .Distinct()
                .ToList() ?? new List<Guid>();

            _recordNames = await EntityRecordDataService.GetRecordNamesForRecords(_formsForWorkflow);
        }

        /// <summary>
        /// The args are not read, so every task comes back in one result, newest TaskCreated first.
        /// The total count equals the number of tasks.
        /// </summary>
        private async Task<GridViewModel<WorkflowTaskViewModel>> LoadGridData(GaGridArgs args)
        {
            return (_workflowInstance == null)
                ? new GridViewModel<WorkflowTaskViewModel>(0, new List<WorkflowTaskViewModel>())
                : new GridViewModel<WorkflowTaskViewModel>(_workflowInstance.Tasks.Count(), _workflowInstance.Tasks
                    .OrderByDescending(t => t.TaskCreated).ToList());
        }

        private async Task RowSelected(WorkflowTaskViewModel selectedTask)
        {
            // The callback passed here has an empty body, so refreshing after completion depends
            // on the OnDataChange callback wired in BuildRenderTree.
            _completeWorkflowTaskModal?.Open(EventCallback.Factory.Create<WorkflowTaskCompletionViewModel>(this, task => { }), selectedTask);
        }

        private async Task TerminateWorkflow()
        {
            // Before the first render there is no modal yet, so a click does nothing.
            if (_terminateWorkflowModal is null)
                return;

            // Once the modal reports back, the instance is fetched again so the status and the
            // Terminate link reflect the termination.
            _terminateWorkflowModal.Open(WorkflowInstanceId, EventCallback.Factory.Create(this, async () =>
            {
                await RetrieveWorkflowInstanceHistory();
            }));
        }

        private async Task GoBack()
        {
            NavigationManager.NavigateTo("/workflows/manage");
        }

        private async Task RetrieveWorkflowInstanceHistory()
        {
            // Only the instance and the grid are refreshed here. _formsForWorkflow and
            // _recordNames keep the values from the last parameter set.
            _workflowInstance = await WorkflowDataService.GetWorkflowInstance(WorkflowInstanceId);
            // The null check covers calls made before the grid exists, since the grid renders only
            // after the instance is loaded.
            _gaGrid?.Reload();
        }

        private async Task OnTaskCompleteClosed()
        {
            await RetrieveWorkflowInstanceHistory();
        }
    }
}
