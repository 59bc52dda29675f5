/*
 * Shows and edits the links between one record and other entities, with the markup built by hand
 * in BuildRenderTree. OnInitializedAsync builds the linked-entity grid columns and then loads
 * Model for the route's RecordId; everything that depends on Model is skipped while it is still
 * null. A search runs through Search, which validates the form and calls ReloadSearchResultsData.
 * Each search result has an "Add link" action that posts to the add endpoint, and each linked row
 * has a "Delete" action that goes through ConfirmModal. Both actions then reload the linked grids
 * through ReloadLinkedEntitiesGridData. The grid options, columns and data are kept as properties
 * and shared across renders and requests.
 */
#nullable disable
using Fluxor;
using Fluxor.Blazor.Web.Components;
using Governance.ViewModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Radzen;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Governance.Utilities;
using Governance.ViewModel.Constants;
using Governance.ViewModel.LinkedEntities;
using Governance.ViewModel.Records;
using Governance.Web.Client.Services;
using Governance.Web.Client.Shared;
using Governance.Web.Client.Utils;
using Governance.Web.Client.ViewModel.Grid;
using Governance.Web.Components;
using Governance.Web.Components.Components;
using Governance.Web.Components.Utils;
using Radzen.Blazor;

namespace Governance.Web.Client.Pages.LinkedEntities
{
    /// <summary>
    /// The page requires an authorized user and gets the record whose links it shows from the route
    /// segment.
    /// </summary>
    [Authorize()]
    [Route("/linked-entities/{RecordId}")]
    public class LinkedEntities : FluxorComponent
    {
        /// <summary>
        /// Read from the "EntityIdFilter" query string and null when absent. It is sent as
        /// entityIdToFilter to both endpoints that load linked entities, and it becomes an empty
        /// value in the URL when null.
        /// </summary>
        [Parameter]
        [SupplyParameterFromQuery(Name = "EntityIdFilter")]

        public Guid? EntityIdFilter { get; set; }

        /// <summary>
        /// Route value used in every API call on this page and in the audit link; the audit link is
        /// not rendered while it is null.
        /// </summary>
        [Parameter]
        public string RecordId { get; set; }


        [Inject] LocalizationService Localization { get; set; }

        [Inject] NavigationManager Navigation { get; set; }

        [Inject] IDispatcher Dispatcher { get; set; }

        /// <summary>
        /// All API calls use relative URIs, so they resolve against this client's base address.
        /// </summary>
        [Inject] HttpClient Http { get; set; }

        /// <summary>
        /// Assigned by the component reference capture during rendering, so it is null until the
        /// first render has completed.
        /// </summary>
        ConfirmModal ConfirmModal { get; set; }

        /// <summary>
        /// Captured only when the search form is rendered, that is when Model is loaded and not
        /// read-only. Search is reachable only under that same condition.
        /// </summary>
        LinkedEntitiesSearchForm Form { get; set; }

        /// <summary>
        /// Null until OnInitializedAsync has loaded it. Rendering and Cancel check for null, while
        /// the column formatters rely on it being set by the time rows exist.
        /// </summary>
        public LinkedEntitiesEditViewModel Model { get; set; }

        /// <summary>
        /// Shared by both linked grids. With a PageSize of int.MaxValue and the pager hidden, every
        /// linked row shows on one page.
        /// </summary>
        GridOptionsViewModel LinkedEntitiesGridOptions { get; set; } = new()
        {
            PageIndex = 0,
            PageSize = int.MaxValue,
            SortingField = string.Empty,
            ShowPager = false
        };

        List<GridColumnInfo> LinkedEntitiesColumns { get; set; }

        /// <summary>
        /// Posted as the request body on each search. Search sets its text and page, and a full
        /// search replaces it with the options the server returns.
        /// </summary>
        GridOptionsViewModel SearchResultsGridOptions { get; set; } = new()
        {
            PageIndex = 0,
            PageSize = 20,
            SortingField = string.Empty
        };

        /// <summary>
        /// Rebuilt on every full search from the columns the server returns, followed by one action
        /// column.
        /// </summary>
        List<GridColumnInfo> SearchResultsColumns { get; set; }

        /// <summary>
        /// Null until the first search succeeds, and the search results section is not rendered
        /// while it is null.
        /// </summary>
        PagedViewModel<RecordGridRowItemViewModel> SearchResultsGridData { get; set; }

        /// <summary>
        /// Sequence numbers are fixed per source position so the renderer can diff frames across
        /// renders. The left column holds the panel, grids and modal, and the right column holds
        /// the Actions list.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md-9 col-sm-9");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "panel panel-default ga-overview-panel mb-2");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "panel-heading");
            builder.AddContent(8, Localization.GetString(LocalizeKeys.LinkedEntitiesTitle));
            builder.AddContent(9, " - ");
            // Model?.RecordName leaves the heading text after the dash empty while the model is
            // loading.
            builder.AddContent(10, Model?.RecordName);
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "panel-body");

            if (Model != null)
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "row");
                builder.AddMarkupContent(15, "<div class=\"col-md-11\"></div>");
                builder.OpenElement(16, "div");
                builder.AddAttribute(17, "class", "col-md-1 d-flex justify-content-end");
                // The audit page opens in a new tab at /linked-entities/{RecordId}/audit.
                if (RecordId != null)
                {
                    builder.OpenElement(18, "a");
                    builder.AddAttribute(19, "class", "audit-link");
                    builder.AddAttribute(20, "href", "/linked-entities/" + RecordId + "/audit");
                    builder.AddAttribute(21, "target", "_blank");
                    builder.AddMarkupContent(22,
                        "<img src=\"data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7\" title=\"Audit link\">");
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", "row");
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "col-md-6");
                // In read-only mode the form is not rendered, so Form is never assigned.
                if (!Model.ReadOnly)
                {
                    builder.OpenComponent<LinkedEntitiesSearchForm>(27);
                    builder.AddAttribute(28, "Model", Model);
                    builder.AddComponentReferenceCapture(29, component => Form = (LinkedEntitiesSearchForm)component);
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.AddMarkupContent(30,
                    "<div class=\"col-md-6\">" +
                    "<h6>To add a new link</h6>" +
                    "<ol>" +
                    "<li>Choose Entity type</li>" +
                    "<li>Enter Search criteria</li>" +
                    "<li>Click Search</li>" +
                    "<li>Add link available in Search results</li>" +
                    "</ol>" +
                    "</div>");
                builder.CloseElement();

                builder.OpenElement(31, "h4");
                builder.AddContent(32, Localization.GetString(LocalizeKeys.LinkedEntities));
                builder.CloseElement();
                builder.OpenComponent<Grid<LinkedEntityGridRowItemViewModel>>(33);
                builder.AddAttribute(34, "Columns", LinkedEntitiesColumns);
                builder.AddAttribute(35, "GridData", Model.LinkedEntitiesGridData);
                builder.AddAttribute(36, "GridOptions", LinkedEntitiesGridOptions);
                // Any source update from this grid re-fetches both the linked and the depending
                // grids together.
                builder.AddAttribute(37, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadLinkedEntitiesGridData));
                builder.CloseComponent();

                // The depending grid and its heading appear only when the server reports at least
                // one depending link.
                if (Model.DependingLinkedEntitiesGridData.TotalCount > 0)
                {
                    builder.OpenElement(38, "h4");
                    builder.AddContent(39, Localization.GetString(LocalizeKeys.DependingLinkedEntities));
                    builder.CloseElement();
                    builder.OpenComponent<Grid<LinkedEntityGridRowItemViewModel>>(40);
                    builder.AddAttribute(41, "Columns", LinkedEntitiesColumns);
                    builder.AddAttribute(42, "GridData", Model.DependingLinkedEntitiesGridData);
                    builder.AddAttribute(43, "GridOptions", LinkedEntitiesGridOptions);
                    builder.AddAttribute(44, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadLinkedEntitiesGridData));
                    builder.CloseComponent();
                }
            }

            if (SearchResultsGridData != null)
            {
                builder.OpenElement(45, "h4");
                builder.AddAttribute(46, "class", "mt-2");
                builder.AddContent(47, Localization.GetString(LocalizeKeys.SearchResults));
                builder.CloseElement();
                builder.OpenComponent<Grid<RecordGridRowItemViewModel>>(48);
                builder.AddAttribute(49, "Columns", SearchResultsColumns);
                builder.AddAttribute(50, "GridData", SearchResultsGridData);
                builder.AddAttribute(51, "GridOptions", SearchResultsGridOptions);
                // Passing false makes paging and sorting use the data-only endpoint, so the
                // columns from the last full search are kept.
                builder.AddAttribute(52, "OnSourceUpdate", EventCallback.Factory.Create(this, () => ReloadSearchResultsData(false)));
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();

            // Rendered outside the Model check so the modal reference exists whenever a Delete
            // link can be clicked.
            builder.OpenComponent<ConfirmModal>(53);
            builder.AddComponentReferenceCapture(54, component => ConfirmModal = (ConfirmModal)component);
            builder.CloseComponent();

            builder.CloseElement();

            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "col-md-3 col-sm-3");
            builder.OpenComponent<Actions>(57);
            builder.AddAttribute(58, "ChildContent", (RenderFragment)(actionsBuilder =>
            {
                actionsBuilder.OpenElement(59, "div");
                actionsBuilder.AddAttribute(60, "class", "list-group");
                // Uses the same condition as the search form, so Form is assigned whenever the
                // Search action can be clicked.
                if (Model != null && !Model.ReadOnly)
                {
                    actionsBuilder.OpenElement(61, "a");
                    actionsBuilder.AddAttribute(62, "class", "list-group-item");
                    actionsBuilder.AddAttribute(63, "href", "#");
                    actionsBuilder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Search));
                    actionsBuilder.AddEventPreventDefaultAttribute(65, "onclick", true);
                    actionsBuilder.AddContent(66, Localization.GetString(LocalizeKeys.Search));
                    actionsBuilder.CloseElement();
                }
                // Cancel is offered in every state, including before Model loads.
                actionsBuilder.OpenElement(67, "a");
                actionsBuilder.AddAttribute(68, "class", "list-group-item");
                actionsBuilder.AddAttribute(69, "href", "#");
                actionsBuilder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                actionsBuilder.AddEventPreventDefaultAttribute(71, "onclick", true);
                actionsBuilder.AddContent(72, Localization.GetString(LocalizeKeys.Cancel));
                actionsBuilder.CloseElement();
                actionsBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// The data endpoint returns a list of two paged sets: index 0 fills the linked grid and
        /// index 1 fills the depending grid, so the order the server returns matters.
        /// </summary>
        private async Task ReloadLinkedEntitiesGridData()
        {
            var results = await this.Http.GetFromJsonAsync<List<PagedViewModel<LinkedEntityGridRowItemViewModel>>>(
                $"/api/linked-entities/data" +
                $"?recordId={RecordId}" +
                $"&entityIdToFilter={EntityIdFilter}"
            );

            this.Model.LinkedEntitiesGridData = results[0];
            this.Model.DependingLinkedEntitiesGridData = results[1];

            // Called explicitly because this method also runs from add and delete handlers,
            // outside a normal render cycle.
            this.StateHasChanged();
        }

        /// <summary>
        /// Has two modes. With create true, or before any results exist, it calls the full search
        /// endpoint through ServiceCallHelper and replaces the data, the options and the columns.
        /// Otherwise it posts the current options to the data-only endpoint and replaces only the
        /// rows.
        /// </summary>
        private async Task ReloadSearchResultsData(bool create)
        {
            if (SearchResultsGridData == null || create)
            {
                // The entity type to search comes from Model, which the search form was given as
                // its Model parameter.
                string uri = $"/api/linked-entities/search?entityId={this.Model.EntityTypeId}";


                ActionResultViewModel<RecordGridViewModel> actionResult =
                    await ServiceCallHelper.ServiceCall<RecordGridViewModel>(Dispatcher,
                        async () => await Http.PostAsJsonAsync(uri, SearchResultsGridOptions));

                // When the call is not OK, the previous results, options and columns stay as they
                // were.
                if (actionResult.OK)
                {
                    RecordGridViewModel results = actionResult.Result;
                    SearchResultsGridData = results.GridData;
                    // Replacing the options means that later paging and sorting post whatever page
                    // size and sort the server returned.
                    SearchResultsGridOptions = results.GridOptions;

                    // Each column captures its own index, so a cell reads the row value at the
                    // same position as its column. For example, the third column (idx 2) renders
                    // item.Values[2], so the server must order Values to match Columns.
                    SearchResultsColumns = results.Columns.Select((x, idx) => new GridColumnInfo()
                    {
                        Id = x.FieldId,
                        ColumnName = x.ColumnName,
                        Sortable = true,
                        Formatter = (ob) =>
                        {
                            // The formatter receives a tuple whose second item is the row; here
                            // the row is cast to the search-result type.
                            var item = (RecordGridRowItemViewModel)ob.Item2;
                            var itemValue = item.Values[idx];

                            return builder =>
                            {
                                builder.OpenElement(0, "div");
                                builder.AddAttribute(1, "class", EntityRecordRenderHelper.GetCssClass(itemValue));
                                builder.AddContent(2, itemValue.PlainText);
                                builder.CloseElement();
                            };
                        }
                    }).ToList();
                    // The action column has no Id or ColumnName and renders only links.
                    SearchResultsColumns.AddRange(new[]
                    {

                        new GridColumnInfo()
                        {
                            Formatter = (ob) =>
                            {
                                var item = (RecordGridRowItemViewModel)ob.Item2;

                                string url;
                                // For rows of this external source type the Form link uses the
                                // row's DetailsUrl; any other row links to the relative path
                                // record/{Id}.
                                if(ExternalSourceId.IsIxratraExternalSource(item.EntityTypeId))
                                {
                                    url = item.DetailsUrl;
                                }
                                else
                                {
                                    url = $"record/{item.Id}";
                                };                                

                                return builder =>
                                {
                                    builder.OpenElement(0, "div");
                                    builder.OpenElement(1, "a");
                                    builder.AddAttribute(2, "href", url);
                                    builder.AddAttribute(3, "target", "_blank");
                                    builder.AddContent(4, "Form");
                                    builder.CloseElement();
                                    builder.AddContent(5, "|");
                                    builder.OpenElement(6, "a");
                                    builder.AddAttribute(7, "href", "");
                                    // The lambda captures this row's item, so the click adds a
                                    // link to exactly the row it was rendered for.
                                    builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddLinkedEntity(item)));
                                    builder.AddEventPreventDefaultAttribute(9, "onclick", true);
                                    builder.AddContent(10, "Add link");
                                    builder.CloseElement();
                                    builder.CloseElement();
                                };
                            }
                        },
                    });
                }
            }
            else
            {
                // This branch bypasses ServiceCallHelper and reads the response body as rows
                // directly.
                string uri =
                    $"/api/linked-entities/search/data?entityId={this.Model.EntityTypeId}";

                HttpResponseMessage httpResponse =
                    await Http.PostAsJsonAsync(uri, SearchResultsGridOptions);

                SearchResultsGridData = await httpResponse.Content
                        .ReadFromJsonAsync<PagedViewModel<RecordGridRowItemViewModel>>();
                
                // Needed because the new rows are stored in a property that the grid reads only on
                // the next render.
                this.StateHasChanged();
            }
        }

        /// <summary>
        /// The columns are built before the await so that a render during loading already has them.
        /// The model is loaded inside try/finally so the spinner is hidden even if the request
        /// throws.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            LinkedEntitiesColumns = new List<GridColumnInfo>()
            {
                new GridColumnInfo()
                {
                    // These two columns bind by property name, unlike the search columns, which
                    // bind by index.
                    ColumnName = "Name",
                    PropertyName = nameof(LinkedEntityGridRowItemViewModel.EntityName),
                },
                new GridColumnInfo()
                {
                    ColumnName = "Type",
                    PropertyName = nameof(LinkedEntityGridRowItemViewModel.EntityType)
                }
            };

            LinkedEntitiesColumns.AddRange(new[]
            {
                new GridColumnInfo()
                {
                    // The action column chooses between two layouts depending on whether the
                    // linked row comes from the external source.
                    Formatter = (ob) =>
                    {
                        var item = (LinkedEntityGridRowItemViewModel)ob.Item2;
                        
                        string url;
                        if(ExternalSourceId.IsIxratraExternalSource(item.EntityTypeId))
                        {
                            url = item.ExternalUrl;
                        }
                        else
                        {
                            url = $"record/{item.Id}";
                        };

                        // This URL opens the linked type's record list filtered by this link. It
                        // is built for every row but used only by the non-external layout, and it
                        // reads Model.EntityId at render time.
                        string entityRecordsURL =
                            $"entity/{item.EntityTypeId}/records?linkid={this.Model.EntityId}&recordId={RecordId}";

                        // External rows get a Form link and, only when the page is editable and
                        // the row is not a depending link, a Delete link.
                        if (ExternalSourceId.IsIxratraExternalSource(item.EntityTypeId))
                            return builder =>
                            {
                                builder.OpenElement(0, "div");
                                builder.OpenElement(1, "a");
                                builder.AddAttribute(2, "href", url);
                                builder.AddAttribute(3, "target", "_blank");
                                builder.AddContent(4, "Form");
                                builder.CloseElement();
                                if (!this.Model.ReadOnly && !item.IsDependingLink)
                                {
                                    builder.AddMarkupContent(5, "<span>|</span> ");
                                    builder.OpenElement(6, "a");
                                    builder.AddAttribute(7, "href", "");
                                    builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenConfirmDeleteModal(item)));
                                    builder.AddEventPreventDefaultAttribute(9, "onclick", true);
                                    builder.AddContent(10, "Delete");
                                    builder.CloseElement();
                                }
                                builder.CloseElement();
                            };

                        // Other rows get List and Form links, plus a Delete link whenever the page
                        // is editable.
                        return builder =>
                        {
                            builder.OpenElement(0, "div");
                            builder.OpenElement(1, "a");
                            builder.AddAttribute(2, "href", entityRecordsURL);
                            builder.AddAttribute(3, "target", "_blank");
                            builder.AddContent(4, "List");
                            builder.CloseElement();
                            builder.AddMarkupContent(5, "<span>|</span>");
                            builder.OpenElement(6, "a");
                            builder.AddAttribute(7, "href", url);
                            builder.AddAttribute(8, "target", "_blank");
                            builder.AddContent(9, "Form");
                            builder.CloseElement();
                            if (!this.Model.ReadOnly)
                            {
                                builder.AddMarkupContent(10, "<span>|</span> ");
                                builder.OpenElement(11, "a");
                                builder.AddAttribute(12, "href", "");
                                builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenConfirmDeleteModal(item)));
                                builder.AddEventPreventDefaultAttribute(14, "onclick", true);
                                builder.AddContent(15, "Delete");
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                        };
                    }
                },
            });

            try
            {
                SpinnerHelper.ShowSpinner(this.Dispatcher);

                // Loads the record name, read-only flag, entity ids and both linked grids in one
                // request, using the same query as ReloadLinkedEntitiesGridData.
                this.Model = await this.Http
                    .GetFromJsonAsync<LinkedEntitiesEditViewModel>( 
                    $"/api/linked-entities" +
                $"?recordId={RecordId}" +
                $"&entityIdToFilter={EntityIdFilter}"); 
            }
            finally
            {
                SpinnerHelper.HideSpinner(this.Dispatcher);
            }
        }

        /// <summary>
        /// Posts the chosen search row to the add endpoint for this record. When the action result
        /// is OK, the linked grids are reloaded.
        /// </summary>
        private async void AddLinkedEntity(RecordGridRowItemViewModel item)
        {
            try
            {
                SpinnerHelper.ShowSpinner(this.Dispatcher);

                ActionResultViewModel actionResult = await ServiceCallHelper.ServiceAction(Dispatcher,
                    async () => await Http.PostAsJsonAsync($"/api/linked-entities/add?recordId={RecordId}",
                        new AddLinkedEntityViewModel()
                        { 
                            Id = item.Id,
                            EntityTypeId = item.EntityTypeId,
                            DependentId = item.Values
                                .FirstOrDefault(v => v.IsDependentLinkId)!=null
                                ? new Guid(item.Values.FirstOrDefault(v => v.IsDependentLinkId)!.Value)
                                : null
                        }));

                SpinnerHelper.HideSpinner(Dispatcher);

                if (actionResult.OK)
                {
                    ReloadLinkedEntitiesGridData();
                }
            }
            finally
            {
                SpinnerHelper.HideSpinner(this.Dispatcher);
            }
        }

        /// <summary>
        /// Delete runs only when the modal invokes the callback it is given here; otherwise nothing
        /// is sent.
        /// </summary>
        private void OpenConfirmDeleteModal(LinkedEntityGridRowItemViewModel linkedEntity)
        {
            ConfirmModal.Open("Delete link", "Please confirm if you want to delete link to this entity?", (obj) =>
            {
                Delete(linkedEntity);
            });
        }
        /// <summary>
        /// Sends a DELETE for the linked row's Id, scoped to this record. When the action result is
        /// OK, the linked grids are reloaded.
        /// </summary>
        private async void Delete(LinkedEntityGridRowItemViewModel linkedEntity)
        {
            try
            {
                SpinnerHelper.ShowSpinner(this.Dispatcher);

                ActionResultViewModel actionResult = await ServiceCallHelper.ServiceAction(Dispatcher,
                    async () => await Http.DeleteAsync($"/api/linked-entities/{linkedEntity.Id}?recordId={RecordId}"));
                
                SpinnerHelper.HideSpinner(Dispatcher);

                if (actionResult.OK)
                {
                    ReloadLinkedEntitiesGridData();
                }
            }
            finally
            {
                SpinnerHelper.HideSpinner(this.Dispatcher);
            }
        }

        /// <summary>
        /// Nothing is requested unless the form's validation passes.
        /// </summary>
        public async Task Search()
        {
            if (Form.Validate())
            {
                try
                {
                    SpinnerHelper.ShowSpinner(this.Dispatcher);

                    // The search text is placed in the options before the request so the server
                    // receives it with the posted options. A new search starts on the first page.
                    SearchResultsGridOptions.Search = Model.SearchValue;
                    SearchResultsGridOptions.PageIndex = 0;
                    
                    // Passing true forces the full search endpoint, so the columns and options are
                    // rebuilt for the chosen entity type.
                    await this.ReloadSearchResultsData(true);
                }
                finally
                {
                    SpinnerHelper.HideSpinner(this.Dispatcher);
                }
            }
        }

        public async Task Cancel()
        {
            // This navigates to the records list of the current entity, or to the entities list
            // while Model is not loaded.
            this.Navigation.NavigateTo(this.Model == null ? "entities" : $"entity/{this.Model.EntityId}/records");
        }
    }
}
