/*
 * Lists active workflow tasks in a paged grid and lets the user complete one. Each grid load
 * fetches a page of active tasks, then looks up record names for those tasks' form ids. Clicking a
 * row opens the completion modal with Refresh as its callback, which reloads the grid.
 */
using GA.Shared.UI.Blazor;
using Governance.ViewModel.Workflows;
using Governance.Utilities.Enums;
using Governance.Web.Client.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
[Authorize(Policy = "WorkflowsEnabled")]
[Route("/Workflows/Tasks")]
public partial class WorkflowTasks
{
    [Inject]
    WorkflowDataService WorkflowDataService { get; set; } = null!;

    [Inject]
    EntityRecordDataService EntityRecordDataService { get; set; } = null!;

    [Inject]
    NavigationManager NavigationManager { get; set; } = null!;

    private int _pageSize = 10;
    private GaDataGrid<WorkflowTaskViewModel> _gaGrid = null!;
    private IList<WorkflowTaskViewModel>? _selectedTasks;
    private CompleteWorkflowTaskModal _completeWorkflowTaskModal = null!;

    private Dictionary<Guid, string> _recordNameDictionary = new();

    protected override async Task OnParametersSetAsync() { }

    private async Task<GridViewModel<WorkflowTaskViewModel>> LoadGridData(GaGridArgs args)
    {
        // Status is fixed to Active, and filter, sort and paging come straight from the grid's
        // arguments; for example, Skip 20 with Take 10 requests the third page of ten.
        GridViewModel<WorkflowTaskViewModel> retrievedTasks =
            await WorkflowDataService.GetWorkflowTasksGrid(
                WorkflowTaskStatus.Active,
                args.Where, args.OrderBy,
                args.Skip,
                args.Take);

        // The dictionary is replaced on every load rather than merged, so it holds names only for
        // the current page. Tasks without a WorkflowFormId are skipped instead of being passed as
        // nulls.
        _recordNameDictionary = await EntityRecordDataService.GetRecordNamesForRecords(
            retrievedTasks.Items.Where(t => t.WorkflowFormId is not null)
                .Select(t => t.WorkflowFormId!.Value)
        );

        return retrievedTasks;
    }

    private async Task RowSelected(WorkflowTaskViewModel selectedTask)
    {
        // The null-conditional call does nothing if the modal reference has not been bound yet.
        _completeWorkflowTaskModal
            ?.Open(EventCallback.Factory.Create<WorkflowTaskCompletionViewModel>(this, Refresh),
                selectedTask);
    }

    private async Task StartNewWorkflowButton()
    {
        NavigationManager.NavigateTo("Workflows/StartNewWorkflow");
    }

    private async Task Refresh()
    {
        await _gaGrid?.Reload();
    }
}
