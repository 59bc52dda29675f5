/*
 * Shows two independently paged audit grids for one record: one for the record itself and one for
 * its field values, plus a sticky header for the second grid. Each parameter set resets both grids
 * to page zero and fetches one combined model with columns and an initial page of rows for both
 * grids, then builds a column list for each. After that each grid reloads on its own. ReloadData
 * posts RecordGridOptions and ReloadValuesData posts ValuesGridOptions, each to a separate data
 * endpoint, and each replaces only its own grid's Items. RecordId is part of every request path,
 * so all requests follow the current route value.
 */
using System.Net.Http.Json;
using Fluxor;
using Governance.ViewModel;
using Governance.ViewModel.Audit;
using Governance.ViewModel.Audit.LinkedEntities;
using Governance.ViewModel.Grid;
using Governance.Web.Components;
using Governance.Web.Client.Shared;
using Governance.Web.Client.ViewModel.Grid;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Records.Audit;

[Authorize]
[Route("/record/{RecordId}/audit")]
public class EntityRecordAudit : ComponentBase
{
    [Inject] private IDispatcher Dispatcher { get; set; } = null!;
    [Inject] private NavigationManager Navigation { get; set; } = null!;
    [Inject] private HttpClient Http { get; set; } = null!;

    /// <summary>
    /// Each grid owns its own options object, so paging one grid leaves the other grid's page index
    /// unchanged.
    /// </summary>
    private GridOptionsViewModel RecordGridOptions { get; set; } = new()
    {
        PageIndex = 0,
        PageSize = 20
    };

    private GridOptionsViewModel ValuesGridOptions { get; set; } = new()
    {
        PageIndex = 0,
        PageSize = 20
    };

    private List<GridColumnInfo>? RecordColumns { get; set; }
    private List<GridColumnInfo>? FieldsValuesColumns { get; set; }
    private EntityRecordAuditViewModel? AuditModel { get; set; }

    [Parameter]
    public string? RecordId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Neither grid renders until the combined model has loaded.
        if (AuditModel == null)
        {
            builder.AddContent(0, "    ");
            builder.AddMarkupContent(1, "<p>\r\n        <em>Loading...</em>\r\n    </p>\r\n");
            return;
        }

        builder.AddContent(2, "    ");
        builder.AddMarkupContent(3, "<h4>Record audit</h4>\r\n    ");
        builder.OpenComponent<Grid<AuditGridRowItemViewModel>>(4);
        builder.AddAttribute(5, "Columns", RecordColumns);
        builder.AddAttribute(6, "GridData", AuditModel.RecordAuditGridData.Items);
        builder.AddAttribute(7, "GridOptions", RecordGridOptions);
        builder.AddAttribute(8, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadData));
        builder.CloseComponent();
        builder.AddMarkupContent(9, "\r\n");

        builder.AddContent(10, "    ");
        builder.AddMarkupContent(11, "<h4>Fields values audit</h4>\r\n    ");
        builder.OpenComponent<Grid<AuditGridRowItemViewModel>>(12);
        // The Sticky target below is this Id with "_Header" appended, written out as a separate
        // string.
        builder.AddAttribute(13, "Id", "RecordValuesAuditGrid");
        builder.AddAttribute(14, "CssClass", "audit-grid");
        builder.AddAttribute(15, "Columns", FieldsValuesColumns);
        builder.AddAttribute(16, "GridData", AuditModel.FieldsValuesAuditGridData.Items);
        builder.AddAttribute(17, "GridOptions", ValuesGridOptions);
        builder.AddAttribute(18, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadValuesData));
        builder.CloseComponent();
        builder.AddMarkupContent(19, "\r\n    ");
        builder.OpenComponent<Sticky>(20);
        builder.AddAttribute(21, "For", "RecordValuesAuditGrid_Header");
        builder.CloseComponent();
        builder.AddMarkupContent(22, "\r\n");
    }

    private async Task InitializeGrid()
    {
        AuditModel = await Http.GetFromJsonAsync<EntityRecordAuditViewModel>($"/api/audit/record/{RecordId}");

        // idx starts again at zero for each column list, so each formatter indexes the Values of
        // rows from its own grid; for example, the column at position 1 shows row.Values[1].
        RecordColumns = AuditModel!.RecordAuditGridData.Columns.Select((x, idx) => new GridColumnInfo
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

        // Built the same way from the field-values grid's own column list.
        FieldsValuesColumns = AuditModel.FieldsValuesAuditGridData.Columns.Select((x, idx) => new GridColumnInfo
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var row = (AuditGridRowItemViewModel)ob.Item2;
                var itemValue = row.Values[idx];

                return cellBuilder =>
                {
                    cellBuilder.OpenElement(28, "div");
                    cellBuilder.AddAttribute(29, "class", itemValue.Modified ? "audit-modified" : "");
                    cellBuilder.AddMarkupContent(30, "\r\n                           ");
                    cellBuilder.AddContent(31, itemValue.Value);
                    cellBuilder.AddMarkupContent(32, "\r\n                       ");
                    cellBuilder.CloseElement();
                };
            }
        }).ToList();
    }

    /// <summary>
    /// Blazor reuses this instance when navigating between records on the same route, so both grids
    /// are rebuilt here for the new RecordId, each back on its first page.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        // The GET below takes no grid options, so this reset keeps later reloads in step with the
        // first page that the GET returns.
        RecordGridOptions.PageIndex = ValuesGridOptions.PageIndex = 0;
        await InitializeGrid();
    }

    private async Task ReloadData()
    {
        var url = $"/api/audit/record/{RecordId}/data";

        // The response body is read as a page of rows and replaces only the record grid's Items.
        var responseMessage = await Http.PostAsJsonAsync(url, RecordGridOptions);
        var gridData = await responseMessage.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();

        AuditModel!.RecordAuditGridData.Items = gridData;

        StateHasChanged();
    }

    private async Task ReloadValuesData()
    {
        var url = $"/api/audit/record/{RecordId}/values/data";

        // Same flow for the values grid, using ValuesGridOptions and the values data endpoint.
        var responseMessage = await Http.PostAsJsonAsync(url, ValuesGridOptions);
        var gridData = await responseMessage.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();

        AuditModel!.FieldsValuesAuditGridData.Items = gridData;

        StateHasChanged();
    }

    public void Close()
    {
        // A relative path, which NavigationManager resolves against the app's base URI.
        Navigation.NavigateTo("entities");
    }
}
