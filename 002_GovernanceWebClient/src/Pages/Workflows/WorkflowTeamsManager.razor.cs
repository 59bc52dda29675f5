/*
 * Lists workflow queues, shown as teams, in a paged grid and uses one modal both for a new queue
 * and for a selected one. Grid loads pass the grid's filter, sort and paging straight to
 * WorkflowDataService. Each modal opening supplies a callback that reloads the grid.
 */
using GA.Shared.UI.Blazor;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
[Authorize(Policy = "WorkflowsEnabled")]
[Route("/Workflows/Teams")]
public partial class WorkflowTeamsManager
{
    [Inject]
    WorkflowDataService WorkflowDataService { get; set; } = null!;

    private int _pageSize = 10;
    private GaDataGrid<WorkflowQueueViewModel> _gaGrid = null!;

    private CreateNewWorkflowTeamModal _createNewTeamModal = null!;

    private async Task<GridViewModel<WorkflowQueueViewModel>> LoadGridData(GaGridArgs args)
    {
        return await WorkflowDataService.GetWorkflowQueuesGridViewModel(args.Where, args.OrderBy, args.Skip, args.Take);
    }

    private async Task RowSelected(WorkflowQueueViewModel selectedQueue)
    {
        // Passes the clicked queue, whereas CreateNewQueue passes null. The callback reloads the
        // grid so the modal's changes show up.
        await _createNewTeamModal
            ?.Open(EventCallback.Factory.Create<WorkflowQueueViewModel?>(this, async () => { await _gaGrid?.Reload(); }),
                selectedQueue);
    }

    private async Task CreateNewQueue()
    {
        await _createNewTeamModal
            ?.Open(EventCallback.Factory.Create<WorkflowQueueViewModel?>(this, async () => { await _gaGrid?.Reload(); }),
                null);
    }
}
