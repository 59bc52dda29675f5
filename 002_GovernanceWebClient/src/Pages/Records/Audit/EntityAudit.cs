/*
 * Renders six paged audit grids for one entity, on a page that needs an authorized user. When
 * parameters are set, one GET fetches the whole audit model. That model builds a column list per
 * grid, and each column's formatter picks the row value at that column's position and flags
 * modified values with a CSS class. Until the model arrives, only a loading message renders.
 * Afterwards each grid pages through its own callback, which posts that grid's options object to
 * its own endpoint and replaces only that grid's items before asking for a rerender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Fluxor;
using Governance.ViewModel;
using Governance.ViewModel.Audit.Entity;
using Governance.Web.Client.ViewModel.Grid;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Net.Http.Json;
using Governance.ViewModel.Audit;

namespace Governance.Web.Client.Pages.Records.Audit;

[Authorize]
[Route("/entity/{EntityId}/audit")]
public class EntityAudit : ComponentBase
{
    /// <summary>
    /// Each column list is built in InitializeGrid and is null until the first load finishes.
    /// BuildRenderTree reads them only once AuditModel is set, so the null period never reaches a
    /// grid.
    /// </summary>
    private List<GridColumnInfo> EntityColumns { get; set; }
    private List<GridColumnInfo> FieldColumns { get; set; }
    private List<GridColumnInfo> DropDownColumns { get; set; }    
    private List<GridColumnInfo> CheckboxListColumns { get; set; }
    private List<GridColumnInfo> RichTextColumns { get; set; }
    private List<GridColumnInfo> UniqueIdColumns { get; set; }

    /// <summary>
    /// Null until the first GET completes; BuildRenderTree treats null as "still loading" and
    /// renders nothing else.
    /// </summary>
    private EntityAuditViewModel AuditModel { get; set; }
    [Inject] private IDispatcher Dispatcher { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private HttpClient Http { get; set; }
    /// <summary>
    /// Each grid starts at page index 0 with 20 rows. The same instance is passed to its grid as
    /// GridOptions and posted as the body of that grid's reload, so paging state is kept here
    /// across renders.
    /// </summary>
    private GridOptionsViewModel EntityGridOptions { get; set; } = new GridOptionsViewModel() { PageIndex = 0, PageSize = 20 };
    private GridOptionsViewModel FieldGridOptions { get; set; } = new GridOptionsViewModel() { PageIndex = 0, PageSize = 20 };
    private GridOptionsViewModel DropDownGridOptions { get; set; } = new GridOptionsViewModel() { PageIndex = 0, PageSize = 20 };
    private GridOptionsViewModel CheckboxListGridOptions { get; set; } = new GridOptionsViewModel() { PageIndex = 0, PageSize = 20 };
    private GridOptionsViewModel RichTextGridOptions { get; set; } = new GridOptionsViewModel() { PageIndex = 0, PageSize = 20 };
    private GridOptionsViewModel UniqueIdGridOptions { get; set; } = new GridOptionsViewModel() { PageIndex = 0, PageSize = 20 };

    [Parameter]
    public string EntityId { get; set; }
    [Parameter]
    public string EntityType { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (AuditModel == null)
        {
            builder.AddMarkupContent(0, "<p>\r\n        <em>Loading...</em>\r\n    </p>\r\n");
            return;
        }

        // Grids use sequence bases 10 apart, and AddAuditGrid consumes base through base+6 (e.g.
        // Fields: 20..26), so the blocks never share a sequence number. A spacing below 7 would
        // make two grids' frames collide in Blazor's diff.
        AddAuditGrid(builder, 10, "Entity audit", EntityColumns, AuditModel.EntityAuditGridData.Items, EntityGridOptions, ReloadEntityData);
        AddAuditGrid(builder, 20, "Fields audit", FieldColumns, AuditModel.FieldAuditGridData.Items, FieldGridOptions, ReloadFieldData);
        AddAuditGrid(builder, 30, "Drop Down Values audit", DropDownColumns, AuditModel.DropDownAuditGridData.Items, DropDownGridOptions, ReloadDropDownData);
        AddAuditGrid(builder, 40, "Checkbox List Values audit", CheckboxListColumns, AuditModel.CheckboxListAuditGridData.Items, CheckboxListGridOptions, ReloadCheckboxListData);
        AddAuditGrid(builder, 50, "Rich Text Settings audit", RichTextColumns, AuditModel.RichTextAuditGridData.Items, RichTextGridOptions, ReloadRichTextData);
        AddAuditGrid(builder, 60, "Unique Id Settings audit", UniqueIdColumns, AuditModel.UniqueIdAuditGridData.Items, UniqueIdGridOptions, ReloadUniqueIdData);
    }

    /// <summary>
    /// Emits a heading, one Grid component bound to the given columns, current page, options and
    /// reload callback, then a newline. Callers must leave seven consecutive sequence numbers free
    /// from the base.
    /// </summary>
    private void AddAuditGrid(RenderTreeBuilder builder, int sequence, string title, List<GridColumnInfo> columns,
        PagedViewModel<AuditGridRowItemViewModel> items, GridOptionsViewModel options, Func<Task> reload)
    {
        builder.AddMarkupContent(sequence, $"<h4>{title}</h4>\r\n    ");
        builder.OpenComponent<Governance.Web.Components.Grid<AuditGridRowItemViewModel>>(sequence + 1);
        builder.AddAttribute(sequence + 2, "Columns", columns);
        builder.AddAttribute(sequence + 3, "GridData", items);
        builder.AddAttribute(sequence + 4, "GridOptions", options);
        // The callback is bound to this component, so after the reload task finishes Blazor also
        // schedules a render of this page.
        builder.AddAttribute(sequence + 5, "OnSourceUpdate", EventCallback.Factory.Create(this, reload));
        builder.CloseComponent();
        builder.AddMarkupContent(sequence + 6, "\r\n");
    }

    private async Task InitializeGrid()
    {

        // GetFromJsonAsync throws on a non-success status code, and the exception leaves
        // OnParametersSetAsync with AuditModel unchanged.
        var entityModel = await Http.GetFromJsonAsync<EntityAuditViewModel>($"/api/audit/entity/{EntityId}");
        AuditModel = entityModel;
        // The Select overload with an index captures each column's position. The formatter reads
        // Values[idx], so each row's Values must follow the same order as Columns. For example,
        // the third column (idx 2) shows Values[2] of every row. Id and ColumnName both take the
        // server's column name.
        EntityColumns = AuditModel.EntityAuditGridData.Columns.Select((x, idx) => new GridColumnInfo()
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {               
                // Item2 of the formatter argument is the row object and must be an
                // AuditGridRowItemViewModel, or the cast throws during rendering.
                var itemValue = ((AuditGridRowItemViewModel)ob.Item2).Values[idx];
                // render the cell
                return builder =>
                   {
                       builder.OpenElement(0, "div");
                       // A modified value gets the audit-modified class; an unmodified one gets an
                       // empty class attribute rather than none.
                       builder.AddAttribute(1, "class", itemValue.Modified ? "audit-modified" : "");
                       builder.AddContent(2, itemValue.Value);
                       builder.CloseElement();
                   };
            },
        }).ToList();
        // Same construction as the entity columns, applied to the field audit data; each of the
        // following lists differs only in its source grid.
        FieldColumns = AuditModel.FieldAuditGridData.Columns.Select((x, idx) => new GridColumnInfo()
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var itemValue = ((AuditGridRowItemViewModel)ob.Item2).Values[idx];
                // render the cell
                return builder =>
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", itemValue.Modified ? "audit-modified" : "");
                    builder.AddContent(2, itemValue.Value);
                    builder.CloseElement();
                };
            },
        }).ToList();
        DropDownColumns = AuditModel.DropDownAuditGridData.Columns.Select((x, idx) => new GridColumnInfo()
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var itemValue = ((AuditGridRowItemViewModel)ob.Item2).Values[idx];
                // render the cell
                return builder =>
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", itemValue.Modified ? "audit-modified" : "");
                    builder.AddContent(2, itemValue.Value);
                    builder.CloseElement();
                };
            },
        }).ToList();
        CheckboxListColumns = AuditModel.CheckboxListAuditGridData.Columns.Select((x, idx) => new GridColumnInfo()
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var itemValue = ((AuditGridRowItemViewModel)ob.Item2).Values[idx];
                // render the cell
                return builder =>
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", itemValue.Modified ? "audit-modified" : "");
                    builder.AddContent(2, itemValue.Value);
                    builder.CloseElement();
                };
            },
        }).ToList();
        RichTextColumns = AuditModel.RichTextAuditGridData.Columns.Select((x, idx) => new GridColumnInfo()
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var itemValue = ((AuditGridRowItemViewModel)ob.Item2).Values[idx];
                // render the cell
                return builder =>
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", itemValue.Modified ? "audit-modified" : "");
                    builder.AddContent(2, itemValue.Value);
                    builder.CloseElement();
                };
            },
        }).ToList();
        UniqueIdColumns = AuditModel.UniqueIdAuditGridData.Columns.Select((x, idx) => new GridColumnInfo()
        {
            Id = x.ColumnName,
            ColumnName = x.ColumnName,
            Formatter = ob =>
            {
                var itemValue = ((AuditGridRowItemViewModel)ob.Item2).Values[idx];
                // render the cell
                return builder =>
                {
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", itemValue.Modified ? "audit-modified" : "");
                    builder.AddContent(2, itemValue.Value);
                    builder.CloseElement();
                };
            },
        }).ToList();
    }

    /// <summary>
    /// Runs on first load and again whenever parameters are set, replacing the model and every
    /// column list. The grid options objects are not reset, so a page index from an earlier entity
    /// is kept.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await InitializeGrid();
    }

    /// <summary>
    /// Posts the entity grid's current options and swaps in the returned page. Columns stay as
    /// built in InitializeGrid, so the server must return rows shaped the same way. StateHasChanged
    /// asks for a render with the new items.
    /// </summary>
    private async Task ReloadEntityData()
    {
        var url = $"/api/audit/entity/{EntityId}/data";
        var resp = await Http.PostAsJsonAsync(url, EntityGridOptions);
        var items = await resp.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();
        AuditModel.EntityAuditGridData.Items = items;
        StateHasChanged();
    }

    /// <summary>
    /// Same request pattern as ReloadEntityData, against the field endpoint and FieldGridOptions.
    /// </summary>
    private async Task ReloadFieldData()
    {
        var url = $"/api/audit/entity/{EntityId}/field/data";
        var resp = await Http.PostAsJsonAsync(url, FieldGridOptions);
        var items = await resp.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();
        AuditModel.FieldAuditGridData.Items = items;
        StateHasChanged();
    }

    /// <summary>
    /// Same pattern for drop-down values, using DropDownGridOptions.
    /// </summary>
    private async Task ReloadDropDownData()
    {
        var url = $"/api/audit/entity/{EntityId}/dropdown/data";
        var resp = await Http.PostAsJsonAsync(url, DropDownGridOptions);
        var items = await resp.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();
        AuditModel.DropDownAuditGridData.Items = items;
        StateHasChanged();
    }
    /// <summary>
    /// Same pattern for checkbox list values, using CheckboxListGridOptions.
    /// </summary>
    private async Task ReloadCheckboxListData()
    {
        var url = $"/api/audit/entity/{EntityId}/checkboxlist/data";
        var resp = await Http.PostAsJsonAsync(url, CheckboxListGridOptions);
        var items = await resp.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();
        AuditModel.CheckboxListAuditGridData.Items = items;
        StateHasChanged();
    }
    /// <summary>
    /// Same pattern for rich text settings, using RichTextGridOptions.
    /// </summary>
    private async Task ReloadRichTextData()
    {
        var url = $"/api/audit/entity/{EntityId}/richtext/data";
        var resp = await Http.PostAsJsonAsync(url, RichTextGridOptions);
        var items = await resp.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();
        AuditModel.RichTextAuditGridData.Items = items;
        StateHasChanged();
    }
    /// <summary>
    /// Same pattern for unique id settings, using UniqueIdGridOptions.
    /// </summary>
    private async Task ReloadUniqueIdData()
    {
        var url = $"/api/audit/entity/{EntityId}/uniqueid/data";
        var resp = await Http.PostAsJsonAsync(url, UniqueIdGridOptions);
        var items = await resp.Content.ReadFromJsonAsync<PagedViewModel<AuditGridRowItemViewModel>>();
        AuditModel.UniqueIdAuditGridData.Items = items;
        StateHasChanged();
    }
    public void Close()
    {
        // A relative path, so NavigationManager resolves it against the app's base URI rather than
        // the current audit route.
        Navigation.NavigateTo("entities");
    }
}
