/*
 * Shows one page of grid rows and asks the parent for fresh data through OnSourceUpdate whenever
 * paging, page size, filters or search change. Search updates can be debounced by a one-shot
 * one-second timer that restarts on each call. When the timer fires, the reload is sent back to
 * the component's dispatcher, and any failure is reported to the renderer. On first render, the
 * first configured search option is applied through the header. The timer is created at
 * initialization and is stopped and disposed with the component.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using Governance.Web.Client.ViewModel.Grid;
using System.Threading.Tasks;
using System.Linq;
using Governance.Utilities;
using Governance.ViewModel.Grid;
using Governance.Web.Client.Services;
using System.Timers;
using Governance.ViewModel;

namespace Governance.Web.Components
{
    public partial class Grid<TRowItem> : IDisposable where TRowItem : GridRowItemViewModel
    {
        [Parameter]
        public List<GridColumnInfo> Columns { get; set; }

        [Parameter]
        public PagedViewModel<TRowItem> GridData { get; set; }

        [Parameter]
        public GridOptionsViewModel GridOptions { get; set; }

        [Parameter]
        public EventCallback OnSourceUpdate { get; set; }

        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public bool Filters { get; set; }

        [Parameter]
        public RenderFragment AdditionalButtonArea { get; set; }

        [Inject]
        private LocalizationService Localization { get; set; }

        private Header header { get; set; }
        private string _id;
        [Parameter]
        public string Id { get { return _id == null ? "Grid_" + uid : _id; } set { _id = value; } }
        readonly string uid = Guid.NewGuid().ToString().ToLower().Replace("-", "");

        /// <summary>
        /// The "All" entry uses int.MaxValue as the page size, so a single page holds every row.
        /// </summary>
        readonly (int Value, string Name)[] PageSizes = new (int, string)[]
        {
            (10, "10"),
            (20, "20"),
            (50, "50"),
            (100, "100"),
            (int.MaxValue, "All")
        };
        private bool _loading = false;
        private Timer updateTimer;

        /// <summary>
        /// _loading is true only while the parent's callback runs. Filters is then set from the
        /// argument, and a render is requested so the new state shows.
        /// </summary>
        async Task ReloadData(bool filters)
        {
            _loading = true;
            await OnSourceUpdate.InvokeAsync(null);
            _loading = false;
            Filters = filters;
            StateHasChanged();
        }

        protected override async Task OnInitializedAsync()
        {
            updateTimer = new Timer(1000);

            // Elapsed runs off the render thread, so the reload is routed through InvokeAsync onto
            // the component's context.
            updateTimer.Elapsed += (s, e) =>
            {
                Console.WriteLine("Timer");
                InvokeAsync(ReloadDataReportingFailure);
            };

            // With AutoReset off, each Start produces at most one Elapsed.
            updateTimer.AutoReset = false;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // The header reference is captured during rendering, so it can only be used after
                // the first render.
                if(GridOptions.SearchOptions.Count > 0)
                {
                    var defaultColumn = new GridColumnInfo
                    {
                        Id = GridOptions.SearchOptions.FirstOrDefault().ColumnId,
                        SearchInfo = new TextColumnSearchInfo()
                    };

                    header.Search(defaultColumn, GridOptions.SearchOptions.FirstOrDefault().SearchValue, true);
                }
            }
        }

        public async void OnUpdate(bool debounce)
        {
            if (debounce)
            {
                // Stopping and restarting resets the countdown. Three calls 300 ms apart give one
                // reload, one second after the last call.
                updateTimer.Stop();
                updateTimer.Start();
            }
            else
            {
                await ReloadDataReportingFailure();
            }
        }

        /// <summary>
        /// A failed reload is handed to the renderer, as one from an event handler is.
        /// </summary>
        private async Task ReloadDataReportingFailure()
        {
            try
            {
                await ReloadData(Filters);
            }
            catch (Exception ex)
            {
                await DispatchExceptionAsync(ex);
            }
        }

        public async void OnPageIndexChange(int pageIndex)
        {
            // The index is stored before reloading so the parent's callback reads the new page.
            GridOptions.PageIndex = pageIndex;
            await ReloadData(Filters);
        }

        public async void OnPageSizeChange(ChangeEventArgs args)
        {
            // A value that fails to parse leaves result at zero, which is then stored as the page
            // size. The grid goes back to the first page, which every page size has.
            int.TryParse(args.Value.ToString(), out int result);
            GridOptions.PageSize = result;
            GridOptions.PageIndex = 0;
            await ReloadData(Filters);
        }

        private async Task ToggleFilters()
        {
            Filters = !Filters;
            // Turning filters off clears the search values and reloads. Turning them on only
            // re-renders.
            if (!Filters)
            {
                Utils.GridHelper.ResetSearch(Columns, GridOptions);
                await ReloadData(Filters);
            }
            StateHasChanged();
        }

        public void Dispose()
        {
            // Null-conditional calls allow disposal even if the timer was never created.
            updateTimer?.Stop();
            updateTimer?.Dispose();
        }
    }
}
