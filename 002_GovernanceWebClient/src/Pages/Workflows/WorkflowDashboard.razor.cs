using Governance.ViewModel.Records;
using Governance.Web.Client.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Radzen;

namespace Governance.Web.Client.Pages.Workflows;

public partial class WorkflowDashboard : ComponentBase
{
    [Inject]
    WorkflowDataService WorkflowDataService { get; set; }

    [Inject]
    NavigationManager NavigationManager { get; set; }

    private IEnumerable<GraphData> WorkflowGraphsToDisplay { get; set; }

    /// <summary>
    /// Reloads the graphs whenever parameters are set; until the first result arrives the razor
    /// renders nothing.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        WorkflowGraphsToDisplay = await WorkflowDataService.GetWorkflowDashboardGraphs();
    }

    /// <summary>
    /// Each graph counts the open tasks of one workflow template by step; a slice opens that
    /// template.
    /// </summary>
    private void OnPieSeriesClicked(SeriesClickEventArgs series, Guid graphDataTargetId)
    {
        NavigationManager.NavigateTo($"/EditWorkflowTemplate/{graphDataTargetId}");
    }
}
