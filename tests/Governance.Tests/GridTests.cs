/*
 * Tests how the generic Grid reports a failure of its host's reload callback. Both tests render
 * the same one-column grid with a search box, whose OnSourceUpdate always throws. They differ in
 * where the failure surfaces: a header sort throws back through the dispatcher call, while typing
 * in the search box reaches the renderer's unhandled-exception task.
 */
using Bunit;
using Governance.ViewModel;
using Governance.ViewModel.Grid;
using Governance.Web.Client.ViewModel.Grid;
using Governance.Web.Components;
using Microsoft.AspNetCore.Components;

namespace Governance.Tests;

public class GridTests : ClientContext
{
    /// <summary>
    /// A grid of one sortable column with the search box, whose host's reload fails.
    /// </summary>
    private IRenderedComponent<Grid<GridRowItemViewModel>> FailingGrid() =>
        Render<Grid<GridRowItemViewModel>>(p => p
            .Add(x => x.Columns, new List<GridColumnInfo> { new() { Id = "Id", PropertyName = "Id", ColumnName = "Id", Sortable = true } })
            .Add(x => x.GridData, new PagedViewModel<GridRowItemViewModel> { Items = new List<GridRowItemViewModel>(), TotalCount = 0 })
            .Add(x => x.GridOptions, new GridOptionsViewModel { PageSize = 10, ShowSearch = true })
            .Add(x => x.OnSourceUpdate, EventCallback.Factory.Create(this, () => throw new InvalidOperationException("reload failed"))));

    [Fact]
    public void AFailedReloadAfterASortIsReported()
    {
        var grid = FailingGrid();
        // The click runs on the renderer's dispatcher; GetAwaiter().GetResult() rethrows the
        // callback's exception as it is, not wrapped in an AggregateException, so Assert.Throws
        // can match its type.
        var error = Assert.Throws<InvalidOperationException>(() => grid.InvokeAsync(() => grid.Find("th span.oi").Click()).GetAwaiter().GetResult());
        Assert.Equal("reload failed", error.Message);
    }

    [Fact]
    public void AFailedReloadAfterTheSearchTypingIsReported()
    {
        var grid = FailingGrid();
        // Act does not throw here, unlike the sort.
        Act(grid, () => grid.Find(".grid-search input").Input("minutes"));
        // The reload's failure is waited for on the renderer's UnhandledException task, up to
        // DefaultWaitTimeout.
        Assert.True(Renderer.UnhandledException.Wait(DefaultWaitTimeout));
        Assert.Equal("reload failed", Renderer.UnhandledException.Result.Message);
    }
}
