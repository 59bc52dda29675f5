/*
 * Shows audit grids for the external and internal links of one record, and each grid pages
 * independently. Every parameter set fetches one combined model with columns and an initial page
 * of rows for both kinds of link. It then builds a column list per grid and shows a loading
 * message until the model arrives. Each grid's OnSourceUpdate points to its own reload method.
 * That method posts the grid's options object to the external or internal data endpoint under the
 * current RecordId. It replaces only that grid's Items and leaves the columns from the initial
 * load unchanged.
 */
using System.Net.Http.Json;
using Fluxor;
using Governance.ViewModel;
using Governance.ViewModel.Audit;
using Governance.ViewModel.Audit.LinkedEntities;
using Governance.ViewModel.Grid;
using Governance.Web.Components;
using Governance.Web.Client.ViewModel.Grid;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Records.Audit;

[Authorize]
[Route("/linked-entities/{RecordId}/audit")]
public class LinkedEntitiesAudit : ComponentBase
{
    [Inject] private IDispatcher Dispatcher { get; set; } = null!;
    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private HttpClient Http { get; set; } = null!;

    /// <summary>
    /// Separate options per grid keep external and internal paging apart; both start at page zero
    /// with twenty rows.
    /// </summary>
    private GridOptionsViewModel ExternalGridOptions { get; set; } = new()
    {
        PageIndex = 0,
        PageSize = 20
    };

    private GridOptionsViewModel InternalGridOptions { get; set; } = new()
    {
        PageIndex = 0,
        PageSize = 20
    };

    private List<GridColumnInfo>? ExternalLinksColumns { get; set; }
    private List<GridColumnInfo>? InternalLinksColumns { get; set; }
    private LinkedEntitiesAuditViewModel? AuditModel { get; set; }

    [Parameter]
    public string? RecordId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The page shows the loading message until InitializeGrid has assigned AuditModel.
        if (AuditModel == null)
        {
            builder.AddContent(0, "    ");
            builder.AddMarkupContent(1, "<p>\r\n        <em>Loading...</em>\r\n    </p>\r\n");
            return;
        }

        builder.AddContent(2, "    ");
        builder.AddMarkupContent(3, "<h4>External Links audit</h4>\r\n    ");
        builder.OpenComponent<Grid<AuditGridRowItemViewModel>>(4);
        builder.AddAttribute(5, "Columns", ExternalLinksColumns);
        builder.AddAttribute(6, "GridData", AuditModel.ExternalLinksAuditGridData.Items);
        builder.AddAttribute(7, "GridOptions", ExternalGridOptions);
        // A source update from this grid reloads only the external links data.
        builder.AddAttribute(8, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadExternalLinksData));
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n");

        builder.AddContent(10, "    ");
        builder.AddMarkupContent(11, "<h4>Internal Links audit</h4>\r\n    ");
        builder.OpenComponent<Grid<AuditGridRowItemViewModel>>(12);
        builder.AddAttribute(13, "Columns", InternalLinksColumns);
        builder.AddAttribute(14, "GridData", AuditModel.InternalLinksAuditGridData.Items);
        builder.AddAttribute(15, "GridOptions", InternalGridOptions);
        builder.AddAttribute(16, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadInternalLinksData));
        builder.CloseComponent();
        builder.AddMarkupContent(17, "\r\n");
    }

    private async Task InitializeGrid()
    {
        // Fetched with RecordId in the path; the column headers and initial rows of both grids
        // come from this one response.
        AuditModel = await Http.GetFromJsonAsync<LinkedEntitiesAuditViewModel>($"/api/audit/linked-entities/{RecordId}");

        // Column idx reads row.Values[idx], so the server's value order must match the column
        // order: the first column (idx 0) shows Values[0], and it gets the audit-modified class
        // only when that value is flagged Modified.
        ExternalLinksColumns = AuditModel!.ExternalLinksAuditGridData.Columns.Select((x, idx) => new GridColumnInfo
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var row = (AuditGridRowItemViewModel)ob.Item2;
                var itemValue = row.Values[idx];

                return cellBuilder =>
                {
                    cellBuilder.OpenElement(18, "div");
                    cellBuilder.AddAttribute(19, "class", itemValue.Modified ? "audit-modified" : "");
                    cellBuilder.AddMarkupContent(20, "\r\n                          ");
                    cellBuilder.AddContent(21, itemValue.Value);
                    cellBuilder.AddMarkupContent(22, "\r\n                      ");
                    cellBuilder.CloseElement();
                };
            }
        }).ToList();
        // Same construction for the internal grid, with its own column list and idx counting from
        // zero again.
        InternalLinksColumns = AuditModel.InternalLinksAuditGridData.Columns.Select((x, idx) => new GridColumnInfo
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var row = (AuditGridRowItemViewModel)ob.Item2;
                var itemValue = row.Values[idx];

                return cellBuilder =>
                {
                    cellBuilder.OpenElement(23, "div");
                    cellBuilder.AddAttribute(24, "class", itemValue.Modified ? "audit-modified" : "");
                    cellBuilder.AddMarkupContent(25, "\r\n                           ");
                    cellBuilder.AddContent(26, itemValue.Value);
                    cellBuilder.AddMarkupContent(27, "\r\n                       ");
                    cellBuilder.CloseElement();
                };
            }
        }).ToList();
    }

    /// <summary>
    /// Called after every parameter change, including a new RecordId on the reused instance, so
    /// both grids are fetched and rebuilt each time, each back on its first page.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        // Only PageIndex is reset here. The options objects themselves are kept across records, so
        // PageSize carries over.
        ExternalGridOptions.PageIndex = InternalGridOptions.PageIndex = 0;
        await InitializeGrid();
    }

    private async Task ReloadExternalLinksData()
    {
        var url = $"/api/audit/linked-entities/{RecordId}/external/data";

        // Posts the external grid's options; the returned page replaces only the external Items,
        // and the re-render passes it to that grid.
        var responseMessage = await Http.PostAsJsonAsync(url, ExternalGridOptions);
        var gridData = await responseMessage.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();

        AuditModel!.ExternalLinksAuditGridData.Items = gridData;

        StateHasChanged();
    }

    private async Task ReloadInternalLinksData()
    {
        var url = $"/api/audit/linked-entities/{RecordId}/internal/data";

        // Same for the internal grid, using InternalGridOptions and its own endpoint.
        var responseMessage = await Http.PostAsJsonAsync(url, InternalGridOptions);
        var gridData = await responseMessage.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();

        AuditModel!.InternalLinksAuditGridData.Items = gridData;

        StateHasChanged();
    }

    public void Close()
    {
        // A relative path, resolved against the app's base URI.
        Navigation.NavigateTo("entities");
    }
}
