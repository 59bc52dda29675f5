/*
 * Renders a collapsible panel of pie charts that summarise one entity's records, loaded from the
 * records dashboard endpoint. Each time parameters are set, Reload fetches the dashboard, gathers
 * the five fixed summaries plus any dropdown summaries into DashboardItems, drops nulls, sorts
 * them by Order and asks for a render. BuildRenderTree turns each item into chart points with
 * fixed labels, colours and filter values, and AddPieChart wraps each list in a GaPieChart.
 * Clicking a slice sends the parent, through AfterPieSelection, one search option made of the
 * chart's field id and that slice's filter value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Fluxor;
using Governance.ViewModel.Charts;
using Governance.ViewModel.Records;
using Governance.ViewModel.Constants;
using Governance.Utilities.SmartEnums;
using Governance.ViewModel.Grid;
using Governance.Web.Client.Services;
using Governance.Web.Client.Utils;
using Governance.Web.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;

namespace Governance.Web.Client.Pages.Records;
[Authorize]
public class Dashboard : ComponentBase
{
    [Parameter] public string EntityId { get; set; }

    [Parameter] public string EntityName { get; set; }

    [Parameter] public EventCallback<List<SearchOptionViewModel>> AfterPieSelection { get; set; }

    /// <summary>
    /// Stays null until the first successful Reload, and BuildRenderTree renders nothing while it
    /// is null.
    /// </summary>
    public DashboardViewModel Model { get; set; }

    /// <summary>
    /// Assigned only by Reload, right after Model, and replaced as a whole each time; holds only
    /// non-null items in ascending Order.
    /// </summary>
    public List<DashboardItemViewModel> DashboardItems { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }

    [Inject] private HttpClient Http { get; set; }

    [Inject] private LocalizationService Localization { get; set; }

    [Inject] private IDispatcher Dispatcher { get; set; }

    /// <summary>
    /// Starts true; Toggle flips it. When false the panel body only gets the d-none class, so the
    /// charts stay in the render tree rather than being removed.
    /// </summary>
    public bool Expanded { get; set; } = true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The null check on Model must come first: DashboardItems is null until Reload assigns
        // both, so calling Any() first would throw on the initial render. An empty item list also
        // renders nothing, not even the heading.
        if (Model == null || !DashboardItems.Any())
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "dash");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "panel panel-default ga-overview-panel mb-2");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "panel-heading");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "d-flex justify-content-between");
        builder.OpenElement(8, "span");
        builder.AddContent(9, EntityName);
        builder.CloseElement();
        // Always true at this point, because the early return already handled an empty list.
        if (DashboardItems.Any())
        {
            builder.OpenElement(10, "a");
            builder.AddAttribute(11, "class", "expand-link");
            builder.AddAttribute(12, "href", "#");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
            // Stops the browser following the "#" link, so a click only runs Toggle.
            builder.AddEventPreventDefaultAttribute(14, "onclick", true);
            builder.AddContent(15, Expanded ? "Collapse" : "Expand");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(16, "div");
        // With Expanded false the class is "panel-body d-none"; with true it is "panel-body " with
        // a trailing space.
        builder.AddAttribute(17, "class", "panel-body " + (!Expanded ? "d-none" : ""));
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "row m-0");
        foreach (var item in DashboardItems)
        {
            // Each known summary type maps to a fixed set of labels, colours and filter values.
            // Every chart type gets its own outer sequence number from 20 to 25, so all dropdown
            // charts share 25 and are told apart only by their position in the loop.
            if (item is ComplianceStatusDashboardViewModel compliance)
            {
                var points = new List<ChartDataPointViewModel>
                {
                    new ChartDataPointViewModel { PointName = "Compliant", PointValue = compliance.NumFullyCompliantRecords, ColorHex = UiColor.Green, FilterValue = ComplianceStatuses.FullyCompliant.ToString() },
                    new ChartDataPointViewModel { PointName = "Partially Compliant", PointValue = compliance.NumPartlyCompliantRecords, ColorHex = UiColor.Orange, FilterValue = ComplianceStatuses.PartCompliant.ToString() },
                    new ChartDataPointViewModel { PointName = "Non Compliant", PointValue = compliance.NumNotCompliantRecords, ColorHex = UiColor.Red, FilterValue = ComplianceStatuses.NotCompliant.ToString() }
                };
                // The field id is passed as a lambda over Model, so it is read when a slice is
                // clicked, not when the chart is drawn.
                AddPieChart(builder, 20, Model.ComplianceStatusFieldName, points, () => Model.ComplianceStatusFieldId);
            }

            if (item is RiskRatingDashboardViewModel riskRating)
            {
                var points = new List<ChartDataPointViewModel>
                {
                    new ChartDataPointViewModel { PointName = "Green", PointValue = riskRating.NumGreenRecords, ColorHex = UiColor.Green, FilterValue = RiskRatings.Green.ToString() },
                    new ChartDataPointViewModel { PointName = "Amber", PointValue = riskRating.NumAmberRecords, ColorHex = UiColor.Orange, FilterValue = RiskRatings.Amber.ToString() },
                    new ChartDataPointViewModel { PointName = "Amber/Red", PointValue = riskRating.NumAmberRedRecords, ColorHex = UiColor.AmberRed, FilterValue = RiskRatings.AmberRed.ToString() },
                    new ChartDataPointViewModel { PointName = "Red", PointValue = riskRating.NumRedRecords, ColorHex = UiColor.Red, FilterValue = RiskRatings.Red.ToString() }
                };
                AddPieChart(builder, 21, Model.RiskRatingFieldName, points, () => Model.RiskRatingFieldId);
            }

            if (item is ImpactDashboardViewModel impact)
            {
                var points = new List<ChartDataPointViewModel>
                {
                    new ChartDataPointViewModel { PointName = "Minor", PointValue = impact.NumMinorRecords, ColorHex = UiColor.Green, FilterValue = ImpactStatuses.Minor.ToString() },
                    new ChartDataPointViewModel { PointName = "Moderate", PointValue = impact.NumModerateRecords, ColorHex = UiColor.Orange, FilterValue = ImpactStatuses.Moderate.ToString() },
                    new ChartDataPointViewModel { PointName = "Significant", PointValue = impact.NumSignificantRecords, ColorHex = UiColor.AmberRed, FilterValue = ImpactStatuses.Significant.ToString() },
                    new ChartDataPointViewModel { PointName = "Severe", PointValue = impact.NumSevereRecords, ColorHex = UiColor.Red, FilterValue = ImpactStatuses.Severe.ToString() }
                };
                AddPieChart(builder, 22, Model.ImpactFieldName, points, () => Model.ImpactFieldId);
            }

            if (item is LikelihoodDashboardViewModel likelihood)
            {
                var points = new List<ChartDataPointViewModel>
                {
                    new ChartDataPointViewModel { PointName = "Remote", PointValue = likelihood.NumRemoteRecords, ColorHex = UiColor.Green, FilterValue = LikelihoodStatuses.Remote.ToString() },
                    new ChartDataPointViewModel { PointName = "Possible", PointValue = likelihood.NumPossibleRecords, ColorHex = UiColor.Orange, FilterValue = LikelihoodStatuses.Possible.ToString() },
                    new ChartDataPointViewModel { PointName = "Likely", PointValue = likelihood.NumLikelyRecords, ColorHex = UiColor.AmberRed, FilterValue = LikelihoodStatuses.Likely.ToString() },
                    new ChartDataPointViewModel { PointName = "Certain", PointValue = likelihood.NumCertainRecords, ColorHex = UiColor.Red, FilterValue = LikelihoodStatuses.Certain.ToString() }
                };
                AddPieChart(builder, 23, Model.LikelihoodFieldName, points, () => Model.LikelihoodFieldId);
            }

            if (item is ProcessingStatusDashboardViewModel processing)
            {
                var points = new List<ChartDataPointViewModel>
                {
                    new ChartDataPointViewModel { PointName = "Open", PointValue = processing.NumOpenRecords, ColorHex = UiColor.Green, FilterValue = ProcessingStatuses.Open.ToString() },
                    new ChartDataPointViewModel { PointName = "Closed", PointValue = processing.NumClosedRecords, ColorHex = UiColor.Red, FilterValue = ProcessingStatuses.Closed.ToString() }
                };
                AddPieChart(builder, 24, Model.ProcessingStatusFieldName, points, () => Model.ProcessingStatusFieldId);
            }

            if (item is DropdownDashboardViewModel dropdown)
            {
                // Dropdown charts use the server's points, title and FieldId as they are. The
                // lambda captures this iteration's item, so each chart reports its own field.
                AddPieChart(builder, 25, dropdown.DashboardTitle, dropdown.DataPoints, () => dropdown.FieldId);
            }
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    private void AddPieChart(RenderTreeBuilder builder, int sequence, string title, List<ChartDataPointViewModel> dataPoints, Func<Guid> fieldId)
    {
        // The region gives the chart's inner sequence numbers 0 to 5 their own scope, so they do
        // not clash with the numbers used in BuildRenderTree.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-md-4");
        builder.OpenComponent<GaPieChart>(2);
        builder.AddAttribute(3, "ChartTitle", title);
        builder.AddAttribute(4, "DataPoints", dataPoints);
        // The cast picks the Task-returning overload of EventCallback.Factory.Create. The fieldId
        // delegate is invoked only when a slice is clicked.
        builder.AddAttribute(5, "OnSeriesClick", EventCallback.Factory.Create<SeriesClickEventArgs>(this, (Func<SeriesClickEventArgs, Task>)(series => OnPieSeriesClicked(series, fieldId()))));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Does nothing. Loading happens in OnParametersSetAsync, which runs after this on the first
    /// render and again whenever the parent supplies parameters.
    /// </summary>
    protected override async Task OnInitializedAsync()
    { }

    protected override async Task OnParametersSetAsync()
    {
        // Reload is async void and is not awaited, so this method completes at once and the data
        // shows up later through Reload's own StateHasChanged.
        Reload();
    }

    public async void Reload()
    {
        // Fired without await from OnParametersSetAsync, so this method finishes after the
        // parameters-set phase and has to call StateHasChanged itself. A failed request shows an
        // error, as no caller can catch it, and a reply for an entity no longer shown is dropped.
        var entityId = EntityId;
        DashboardViewModel model;
        try
        {
            model = await Http.GetFromJsonAsync<DashboardViewModel>("/api/records/dash?entityId=" + entityId);
        }
        catch (Exception)
        {
            Dispatcher.ErrorMessage("Error occurred during this operation");
            return;
        }
        if (entityId != EntityId)
        {
            return;
        }
        Model = model;
        // Any of the five fixed summaries may be null in the reply; they are listed in this order
        // only as a starting point, since the Order sort below decides what is shown.
        DashboardItems = new List<DashboardItemViewModel>
                             {
                                 Model.ComplianceStatusRecords,
                                 Model.ImpactRecords,
                                 Model.LikelihoodRecords,
                                 Model.ProcessingStatusRecords,
                                 Model.RiskRatingRecords
                             };
        DashboardItems.AddRange(Model.DropdownRecords);
        // Nulls are removed before sorting. For example, if compliance has Order 2, a dropdown has
        // Order 1 and impact has Order 2, the result is the dropdown, then compliance, then
        // impact, because OrderBy keeps the list order of ties.
        DashboardItems = DashboardItems.Where(di => di != null).OrderBy(di => di.Order).ToList();
        StateHasChanged();
    }

    private void Toggle()
    {
        // Only the CSS class changes on the next render; no data is fetched again.
        Expanded = !Expanded;
        StateHasChanged();
    }

    private async Task OnPieSeriesClicked(SeriesClickEventArgs seriesData, System.Guid fieldId)
    {
        // The parent gets a one-element list. ColumnId is the field id as lower-case text, and
        // SearchValue is the filter value of the clicked slice. The cast relies on every chart
        // being given ChartDataPointViewModel points, which each AddPieChart call here does.
        await AfterPieSelection.InvokeAsync(new List<SearchOptionViewModel>
        {
            new SearchOptionViewModel { ColumnId = fieldId.ToString().ToLower(), SearchValue = ((ChartDataPointViewModel)seriesData.Data).FilterValue }
        });
    }
}
