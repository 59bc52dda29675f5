/*
 * Shows one paged audit grid. Each parameter set fetches a grid model holding columns and an
 * initial page of rows, builds column definitions from it, and shows a loading message until that
 * model arrives. When the grid reports a source update, ReloadData posts GridOptions to the data
 * endpoint and swaps in the returned page. The column definitions from the initial load stay in
 * place. The GridOptions instance handed to the grid is the same object that is posted, so the
 * server receives whatever paging state it holds at that moment.
 */
using System.Net.Http.Json;
using Fluxor;
using Governance.ViewModel.Audit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Governance.Web.Client.ViewModel.Grid;
using Governance.ViewModel;
using Governance.ViewModel.Grid;
using Governance.Web.Components;

namespace Governance.Web.Client.Pages.Records.Audit;

[Authorize]
[Route("/entity-permissions/audit")]
public class EntityPermissionsAudit : ComponentBase
{
    [Inject] private IDispatcher Dispatcher { get; set; } = null!;
    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private HttpClient Http { get; set; } = null!;

    /// <summary>
    /// Starts on page zero with twenty rows. This object is shared with the grid and is the request
    /// body for every reload.
    /// </summary>
    private GridOptionsViewModel GridOptions { get; set; } = new()
    {
        PageIndex = 0,
        PageSize = 20
    };

    private List<GridColumnInfo>? Columns { get; set; }
    private AuditGridViewModel? AuditGridData { get; set; }

    [Parameter]
    public string? EntityId { get; set; }

    [Parameter]
    public string? EntityType { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Null until the GET in InitializeGrid completes, so until then only the loading markup
        // renders.
        if (AuditGridData == null)
        {
            builder.AddContent(0, "    ");
            builder.AddMarkupContent(1, "<p><em>Loading...</em></p>\r\n");
            return;
        }

        builder.AddContent(2, "    ");
        builder.OpenComponent<Grid<AuditGridRowItemViewModel>>(3);
        builder.AddAttribute(4, "Columns", Columns);
        builder.AddAttribute(5, "GridData", AuditGridData.Items);
        builder.AddAttribute(6, "GridOptions", GridOptions);
        builder.AddAttribute(7, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadData));
        builder.CloseComponent();
        builder.AddMarkupContent(8, "\r\n");
    }

    private async Task InitializeGrid()
    {
        AuditGridData = await Http.GetFromJsonAsync<AuditGridViewModel>("/api/audit/entity-permissions");

        // Each column's formatter captures its position idx and reads row.Values[idx], so the
        // server must send row values in column order: the third column (idx 2) shows
        // row.Values[2].
        Columns = AuditGridData!.Columns.Select((x, idx) => new GridColumnInfo()
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var row = (AuditGridRowItemViewModel)ob.Item2;
                var itemValue = row.Values[idx];

                return cellBuilder =>
                {
                    cellBuilder.OpenElement(9, "div");
                    // Cells whose value is flagged Modified get the audit-modified class; all
                    // others get an empty class attribute.
                    cellBuilder.AddAttribute(10, "class", itemValue.Modified ? "audit-modified" : "");
                    cellBuilder.AddMarkupContent(11, "\r\n                               ");
                    cellBuilder.AddContent(12, itemValue.Value);
                    cellBuilder.AddMarkupContent(13, "\r\n                           ");
                    cellBuilder.CloseElement();
                };
            }
        }).ToList();
    }

    protected override async Task OnParametersSetAsync()
    {
        await InitializeGrid();
    }

    private async Task ReloadData()
    {
        var url = $"/api/audit/entity-permissions/data";

        var responseMessage = await Http.PostAsJsonAsync(url, GridOptions);
        // An error status is not grid data; the rows shown stay as they are.
        if (!responseMessage.IsSuccessStatusCode)
        {
            return;
        }

        var gridData = await responseMessage.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();

        // Only Items is replaced; the columns stay as they were built at load time.
        AuditGridData!.Items = gridData;

        StateHasChanged();
    }

    public void Close()
    {
        Navigation.NavigateTo("entities");
    }
}
