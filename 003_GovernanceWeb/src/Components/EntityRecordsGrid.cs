/*
 * Shows a paged, filterable table of one entity's records as a Blazor component whose markup is
 * built by hand with RenderTreeBuilder. On every parameter set, OnParametersSetAsync does four
 * things in order. It clears the view and reads the page URI query and the entity's dropdown
 * colours. It then calls InitializeGrid, which picks one of three record endpoints, copies grid
 * data and options from the reply and builds the column list with a formatter for each cell. Last,
 * it replaces GridOptions with a fresh first-page object whose search options come from the query,
 * from the current user or from the previous search on the same entity. The Grid child calls
 * ReloadData when paging, sorting or filtering changes, and row deletes go through a confirm modal
 * and the caller's delete wrapper.
 */
using Fluxor;
using Governance.Web.Client.ViewModel.Grid;
using Governance.Web.Components.Components;
using Governance.Web.Components.Components.Modals;
using Governance.Web.Components.Utils;
using Governance.Web.Client.Services;
using Governance.ViewModel;
using Governance.ViewModel.Constants;
using Governance.ViewModel.Records;
using Governance.ViewModel.Grid;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Microsoft.AspNetCore.WebUtilities;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace Governance.Web.Components
{
    public class EntityRecordsGrid : ComponentBase
    {
        [Parameter]
        public string EntityId { get; set; }

        /// <summary>
        /// Receives a function that issues DELETE /api/record/{id}; Delete only reloads and
        /// notifies the caller when the returned result's OK is true.
        /// </summary>
        [Parameter]
        public Func<Func<Task<HttpResponseMessage>>, Task<ActionResultViewModel>> DeleteServiceCallFunction { get; set; }

        /// <summary>
        /// Called with the deleted record's Id right after ReloadData has been started, so the
        /// fresh rows may not have arrived yet.
        /// </summary>
        [Parameter]
        public Action<Guid> OnSuccessfulDelete { get; set; }

        /// <summary>
        /// Matched by exact text against the options of the "Currently Allocated To" select column
        /// when the mylist query flag is true.
        /// </summary>
        [Parameter]
        public string UserName { get; set; }

        /// <summary>
        /// Hides the Add New button whatever the server's ReadOnly flag says; per-row Delete links
        /// follow only each row's own ReadOnly flag.
        /// </summary>
        [Parameter] 
        public bool ForceReadOnly { get; set; }

        [Parameter] 
        public bool HideLinks { get; set; }

        /// <summary>
        /// Receives the record id as a string and returns the Form link target; returning null
        /// renders an empty div instead of a link.
        /// </summary>
        [Parameter]
        public Func<string, string> FormPressedUrlOverride { get; set; }

        /// <summary>
        /// A null or empty value falls back to the default confirmation sentence.
        /// </summary>
        [Parameter]
        public string DeleteConfirmModalText { get; set; }


        List<GridColumnInfo> Columns { get; set; }

        /// <summary>
        /// First set from the server reply in InitializeGrid, then replaced at the end of
        /// OnParametersSetAsync; that second object is the one ReloadData posts and whose
        /// SearchOptions are kept for the next load of the same entity.
        /// </summary>
        GridOptionsViewModel GridOptions { get; set; }

        static List<SearchOptionViewModel> SearchOptions { get; set; }

        PagedViewModel<RecordGridRowItemViewModel> GridData { get; set; }

        bool ShowFilters { get; set; }

        public string EntityName { get; set; }

        [Inject]
        private IJSRuntime JsRuntime { get; set; }

        [Inject]
        private LocalizationService Localization { get; set; }

        [Inject]
        private IDispatcher Dispatcher { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private HttpClient Http { get; set; }

        bool ReadOnly { get; set; }

        /// <summary>
        /// Set from the mylist query; it chooses the getusertasks endpoint and the user
        /// preselection, and is reset to false before GridOptions is built, so MyList is always
        /// false in the final options.
        /// </summary>
        bool MyActions { get; set; }

        /// <summary>
        /// Filled from the linkId and recordId query values; when both are non-empty,
        /// InitializeGrid loads the getlinks endpoint.
        /// </summary>
        Guid LinkedEntityId { get; set; }

        Guid LinkedEntityRecordId { get; set; }

        ConfirmModal ConfirmModal { get; set; }

        AdvancedExportOptionsModal AdvancedExportModal { get; set; }

        /// <summary>
        /// Keys are the field id Guid string followed directly by the option Guid string; values
        /// are colours passed to RgbToHex.
        /// </summary>
        Dictionary<string, string> DropDownValueColors { get; set; }

        /// <summary>
        /// Set together with HasIdField in InitializeGrid when a UniqueId column is found;
        /// GetColumnOffset reads both.
        /// </summary>
        bool IsIdFieldFirst { get; set; }

        bool HasIdField { get; set; }

        /// <summary>
        /// Sequence numbers are fixed per source position so the renderer can match elements
        /// between renders; the header always shows, and the grid only once GridData is loaded.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row mb-2");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md-12 d-flex justify-content-between");
            builder.OpenElement(4, "div");
            builder.OpenElement(5, "h3");
            builder.AddContent(6, EntityName);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // OnParametersSetAsync sets GridData to null first, so every parameter change shows
            // this placeholder until InitializeGrid returns.
            if (GridData == null)
            {
                builder.AddMarkupContent(7, "<p><em>Loading...</em></p>");
            }
            else
            {
                builder.OpenComponent<Grid<RecordGridRowItemViewModel>>(8);
                builder.AddAttribute(9, "Columns", Columns);
                builder.AddAttribute(10, "GridData", GridData);
                builder.AddAttribute(11, "GridOptions", GridOptions);
                // The grid calls back here after paging, sorting or filtering, which refetches
                // rows with the updated GridOptions.
                builder.AddAttribute(12, "OnSourceUpdate", EventCallback.Factory.Create(this, new Func<Task>(ReloadData)));
                builder.AddAttribute(13, "Filters", (object)ShowFilters);
                builder.AddAttribute(14, "AdditionalButtonArea", (RenderFragment)(buttons =>
                {
                    buttons.OpenElement(15, "div");
                    // Add New is hidden when either the server reply or the caller marks the grid
                    // read-only.
                    if (!ReadOnly && !ForceReadOnly)
                    {
                        buttons.OpenElement(16, "a");
                        buttons.AddAttribute(17, "class", "btn btn-primary me-1");
                        buttons.AddAttribute(18, "href", "entity/" + EntityId + "/newrecord");
                        buttons.AddMarkupContent(19, "<span class=\"oi oi-plus\" aria-hidden=\"true\"></span> Add New");
                        buttons.CloseElement();
                    }
                    buttons.OpenElement(20, "a");
                    buttons.AddAttribute(21, "class", "btn btn-primary");
                    // OpenAdvancedExportModal does nothing when EntityId does not parse as a Guid.
                    buttons.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OpenAdvancedExportModal)));
                    buttons.AddContent(23, "Advanced Export");
                    buttons.CloseElement();
                    buttons.OpenElement(24, "a");
                    buttons.AddAttribute(25, "class", "btn btn-primary me-1");
                    // Quick Export carries only the entity id, not the current search or sort
                    // options, and opens in a new tab.
                    buttons.AddAttribute(26, "href", "/api/records/export?entityId=" + EntityId);
                    buttons.AddAttribute(27, "target", "_blank");
                    buttons.AddContent(28, "Quick Export");
                    buttons.CloseElement();
                    buttons.CloseElement();
                }));
                builder.CloseComponent();
            }

            // The modals sit outside the GridData check so their references are captured even
            // while loading, before any click handler uses them.
            builder.OpenComponent<ConfirmModal>(29);
            builder.AddComponentReferenceCapture(30, value => ConfirmModal = (ConfirmModal)value);
            builder.CloseComponent();
            builder.OpenComponent<AdvancedExportOptionsModal>(31);
            builder.AddComponentReferenceCapture(32, value => AdvancedExportModal = (AdvancedExportOptionsModal)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// The modal's callback ignores its argument and deletes the record captured in this
        /// closure.
        /// </summary>
        private void OpenConfirmDeleteModal(RecordGridRowItemViewModel record)
        {
            ConfirmModal.Open("Delete entity", string.IsNullOrEmpty(DeleteConfirmModalText) ? "Please confirm if you want to delete this record?" : DeleteConfirmModalText, obj =>
            {
                Delete(record);
            });
        }

        /// <summary>
        /// Returns 0 or 1. Column 0 always gives 0. With the id field first, any later column gives
        /// 1. With the id field elsewhere, column 1 gives 0 and column 2 gives 1. A negative index
        /// matches no case and gives 0.
        /// </summary>
        int GetColumnOffset(int colIndex)
        {
            int offset = 0;

            switch (colIndex) {
                case 0:
                    offset = 0;
                    break;

                case > 0:
                    if ((HasIdField && IsIdFieldFirst) ||
                        (HasIdField && !IsIdFieldFirst && colIndex > 1))
                    {
                        offset = 1;
                    }
                    else if (!HasIdField && !IsIdFieldFirst)
                    {
                        offset = 0;
                    }
                    break;
            }

            return offset;
        }

        /// <summary>
        /// Awaits the caller's wrapper around the HTTP delete, then starts ReloadData without
        /// awaiting it before notifying the caller.
        /// </summary>
        private async void Delete(RecordGridRowItemViewModel record)
        {
            var res = await DeleteServiceCallFunction(async () => await Http.DeleteAsync($"/api/record/{record.Id}"));
            if (res.OK)
            {
                ReloadData();
                OnSuccessfulDelete(record.Id);
            }
        }

        /// <summary>
        /// Posts the current GridOptions (page, size, sort, search) as JSON and replaces GridData
        /// with the reply; StateHasChanged re-renders when this runs outside an event callback, as
        /// it does from Delete.
        /// </summary>
        public async Task ReloadData()
        {
            var url = $"/api/records/data?entityId={EntityId}";
            var httpResponse = await this.Http.PostAsJsonAsync(url, GridOptions);
            GridData = await httpResponse.Content.ReadFromJsonAsync<PagedViewModel<RecordGridRowItemViewModel>>();
            StateHasChanged();
        }

        /// <summary>
        /// Link parameters take precedence over mylist; with neither, the plain records endpoint is
        /// used.
        /// </summary>
        async Task InitializeGrid()
        {
            var res = (LinkedEntityId != Guid.Empty && LinkedEntityRecordId != Guid.Empty) ?
                await Http.GetFromJsonAsync<RecordGridViewModel>($"/api/records/getlinks?entityId={EntityId}&linkId={LinkedEntityId}&linkedRecordId={LinkedEntityRecordId}") :
                MyActions ? await Http.GetFromJsonAsync<RecordGridViewModel>($"/api/records/getusertasks?entityId={EntityId}&linkId={LinkedEntityId}&linkedRecordId={LinkedEntityRecordId}") :
                await Http.GetFromJsonAsync<RecordGridViewModel>($"/api/records?entityId={EntityId}");
            // The reply's own options and data are shown until OnParametersSetAsync replaces
            // GridOptions; the ReadOnly flag drives the Add New button.
            GridData = res.GridData;
            GridOptions = res.GridOptions;
            EntityName = res.EntityName;
            ReadOnly = res.ReadOnly;

            Console.WriteLine(GridData.Username);
            // Select with the index lets each formatter capture idx, the field's position in
            // res.Columns, which also indexes record.Values; it stays correct after the id column
            // is moved and others are added around these columns. Image columns are marked not
            // sortable.
            var columns = res.Columns.Select((x,idx) => new GridColumnInfo
            {
                Id = x.FieldId,
                ColumnName = x.ColumnName,
                Tooltip = x.HelpText,
                Sortable = x.DataTypeId != DataTypes.Image,
                SearchInfo = EntityRecordsGridHelper.GetColumnSearchInfo(x),
                Formatter = ob =>
                {
                    var record = ob.Row as RecordGridRowItemViewModel;
                    // Assumes each row's Values list lines up position by position with
                    // res.Columns.
                    var itemValue = record.Values[idx];

                    // A link value is a list of URLs separated by '|'; a null value renders as
                    // plain text with no click action.
                    if (x.DataTypeId == DataTypes.Link)
                    {
                        if (itemValue.Value == null) return builder =>
                        {
                            builder.OpenElement(0, "div");
                            builder.AddAttribute(1, "class", EntityRecordRenderHelper.GetCssClass(itemValue));
                            builder.AddContent(2, itemValue.PlainText);
                            builder.CloseElement();
                        };
                        return builder =>
                        {
                            builder.OpenElement(0, "a");
                            builder.AddAttribute(1, "href", "");
                            // Clicking opens every URL in the list, so "a|b" opens two tabs;
                            // preventDefault stops the empty href from navigating the page.
                            builder.AddAttribute(2, "onclick", new Func<Task>(() => OpenLinks(itemValue.Value.Split('|').ToList())));
                            builder.AddEventPreventDefaultAttribute(3, "onclick", true);
                            builder.AddContent(4, itemValue.PlainText);
                            builder.CloseElement();
                        };
                    }
                    else if (x.DataTypeId == DataTypes.URL)
                    {
                        // An empty URL value falls through to the default plain-text cell at the
                        // end.
                        if (!string.IsNullOrEmpty(itemValue.Value))
                        {
                            if (itemValue.Value.StartsWith("http",StringComparison.InvariantCultureIgnoreCase))
                            {
                                return builder =>
                                {
                                    builder.OpenElement(0, "a");
                                    builder.AddAttribute(1, "href", itemValue.Value);
                                    builder.AddContent(2, itemValue.Value);
                                    builder.CloseElement();
                                };
                            }
                            return builder =>
                            {
                                builder.OpenElement(0, "a");
                                builder.AddAttribute(1, "target", "_blank");
                                builder.AddAttribute(2, "href", "https://" + itemValue.Value);
                                builder.AddContent(3, itemValue.Value);
                                builder.CloseElement();
                            };
                        }
                    }
                    else if (x.DataTypeId == DataTypes.Image)
                    {
                        // The image is shown as an inline data URI built from the row's
                        // Base64ImageString with a gif MIME type.
                        return builder =>
                        {
                            builder.OpenElement(0, "img");
                            builder.AddAttribute(1, "src", "data:image/gif;base64," + itemValue.Base64ImageString);
                            builder.CloseElement();
                        };
                    }
                    else if (x.DataTypeId == DataTypes.Dropdown)
                    {
                        Guid guidValue;
                        string color;
                        // If the value converts to a guid, where selectedId is a guid string
                        if (Guid.TryParse(itemValue.Value, out guidValue)) 
                        {
                            // Guid.Parse on FieldId gives the standard lowercase hyphenated form
                            // used in the colour keys; it throws if FieldId is not a Guid. A value
                            // that is not a Guid, or has no colour entry, gets the default cell.
                            if (DropDownValueColors.TryGetValue(Guid.Parse(x.FieldId).ToString() + guidValue.ToString(), out color))
                            {
                                return builder =>
                                {
                                    builder.OpenElement(0, "div");
                                    builder.AddAttribute(1, "class", EntityRecordRenderHelper.GetCssClass(itemValue));
                                    // The stored colour is converted to hex for the background,
                                    // and the text colour is picked to contrast with it.
                                    builder.AddAttribute(2, "style", "background-color: " + EntityRecordRenderHelper.RgbToHex(color) + "; color: " + EntityRecordRenderHelper.GetContrastiveFontColor(color) + ";");
                                    builder.AddContent(3, itemValue.PlainText);
                                    builder.CloseElement();
                                };
                            }
                        }
                    }

                    // Default cell for all other data types and for link, URL and dropdown values
                    // that matched no special case above.
                    return builder =>
                    {
                        builder.OpenElement(0, "div");
                        builder.AddAttribute(1, "class", EntityRecordRenderHelper.GetCssClass(itemValue));
                        builder.AddContent(2, itemValue.PlainText);
                        builder.CloseElement();
                    };

                }
            }).ToList();

            GridColumnInfo idColumn = null;
            // FindIndex returns -1 when no UniqueId column exists, leaving the column list
            // unchanged; only the first such column is moved.
            var idColumnIdx = res.Columns.FindIndex(x => x.DataTypeId == DataTypes.UniqueId);

            if (idColumnIdx >= 0)
            {
                idColumn = columns[idColumnIdx];
                HasIdField = true;
                columns.RemoveAt(idColumnIdx);
                // Records whether the id column was at position 0 in the server's order before it
                // was removed.
                IsIdFieldFirst = idColumnIdx == 0;
            }

            // Final order: id column, Form, Links unless HideLinks, Workflow Step when needed,
            // entity fields in server order, four system fields when ShowSystemFields, then
            // actions.
            Columns = new List<GridColumnInfo>();
            if (idColumn != null)
            {
                idColumn.ClassName = "column-id";
                Columns.Add(idColumn);
            }

            Columns.AddRange(new[]
            {
                new GridColumnInfo
                {
                    ClassName = "column-details",
                    Formatter = ob =>
                    {
                        var record = ob.Row as RecordGridRowItemViewModel;
                        // Without an override, the Form link points to record/{id}.
                        var urlForFormButton = FormPressedUrlOverride != null ? FormPressedUrlOverride($"{record.Id}") :
                                $"record/{record.Id}";
                        // An override can return null to hide the Form link for a row.
                        if (urlForFormButton == null)
                        {
                            return builder => builder.AddMarkupContent(0, "<div></div>");
                        }
                        return builder =>
                        {
                            builder.OpenElement(0, "div");
                            builder.OpenElement(1, "a");
                            builder.AddAttribute(2, "href", urlForFormButton);
                            builder.AddContent(3, "Form");
                            builder.CloseElement();
                            builder.CloseElement();
                        };
                    }
                },
            });

            if (!HideLinks)
            {
                Columns.AddRange(new[]
                {
                new GridColumnInfo
                {
                    ClassName = "column-links",
                    Formatter = ob =>
                    {
                        var item = ob.Row as RecordGridRowItemViewModel;
                        return builder =>
                        {
                            builder.OpenElement(0, "div");
                            builder.OpenElement(1, "a");
                            builder.AddAttribute(2, "href", "linked-entities/" + item.Id.ToString());
                            builder.AddContent(3, "Links");
                            // The count only appears when positive, so 3 links shows "Links (3)"
                            // and 0 shows "Links".
                            builder.AddContent(4, item.NumLinks > 0 ? $" ({item.NumLinks})" : "");
                            builder.CloseElement();
                            builder.CloseElement();
                        };
                    }
                },
            });
            }

            // Decided from the first page only, since ReloadData does not rebuild columns; a null
            // WorkflowStepName also counts as different from string.Empty.
            if (res.GridData.Items.Any(i => i.WorkflowStepName != string.Empty))

            {
                Columns.Add(new GridColumnInfo
                {
                    ColumnName = "Workflow Step",
                    Formatter = ob =>
                    {
                        var item = ob.Row as RecordGridRowItemViewModel;
                        return builder =>
                        {
                            builder.OpenElement(0, "div");
                            builder.AddContent(1, item.WorkflowStepName);
                            builder.CloseElement();
                        };
                    }
                });
            }

            Columns.AddRange(columns);

            if (res.ShowSystemFields)
            {
                Columns.AddRange(new[] {
                    new GridColumnInfo {
                        // Ids come from SystemFieldsTypeId, so sorting and searching on these
                        // columns refer to the system fields rather than entity field ids.
                        Id = SystemFieldsTypeId.UpdatedBy.ToString(),
                        ColumnName = "Updated By",
                        Tooltip = "Record updated by",
                        Sortable = true,
                        SearchInfo = new TextColumnSearchInfo(),
                        Formatter = ob =>
                        {
                            var item = ob.Row as RecordGridRowItemViewModel;
                            return builder =>
                            {
                                builder.OpenElement(0, "div");
                                builder.AddContent(1, item.UpdatedBy);
                                builder.CloseElement();
                            };
                        }
                    }
                });
                Columns.AddRange(new[] {
                    new GridColumnInfo {
                        Id = SystemFieldsTypeId.UpdatedOn.ToString(),
                        ColumnName = "Updated On",
                        Tooltip = "Record updated on",
                        Sortable = true,
                        SearchInfo = new DateTimeColumnSearchInfo(),
                        Formatter = ob =>
                        {
                            var item = ob.Row as RecordGridRowItemViewModel;
                            return builder =>
                            {
                                builder.OpenElement(0, "div");
                                // Uses the current culture's short date format; time of day is
                                // dropped.
                                builder.AddContent(1, item.UpdatedOn.Value.ToShortDateString());
                                builder.CloseElement();
                            };
                        }
                    }
                });
                Columns.AddRange(new[] {
                    new GridColumnInfo {
                        Id = SystemFieldsTypeId.CreatedBy.ToString(),
                        ColumnName = "Created By",
                        Tooltip = "Record created by",
                        Sortable = true,
                        SearchInfo = new TextColumnSearchInfo(),
                        Formatter = ob =>
                        {
                            var item = ob.Row as RecordGridRowItemViewModel;
                            return builder =>
                            {
                                builder.OpenElement(0, "div");
                                builder.AddContent(1, item.CreatedBy);
                                builder.CloseElement();
                            };
                        }
                    }
                });
                Columns.AddRange(new[] {
                    new GridColumnInfo {
                        Id = SystemFieldsTypeId.CreatedOn.ToString(),
                        ColumnName = "Created On",
                        Tooltip = "Record created on",
                        Sortable = true,
                        SearchInfo = new DateTimeColumnSearchInfo(),
                        Formatter = ob =>
                        {
                            var item = ob.Row as RecordGridRowItemViewModel;
                            return builder =>
                            {
                                builder.OpenElement(0, "div");
                                builder.AddContent(1, item.CreatedOn.Value.ToShortDateString());
                                builder.CloseElement();
                            };
                        }
                    }
                });
            }
            
            // Holds the Delete link for each row whose own ReadOnly flag is false.
            Columns.Add(new GridColumnInfo
            {
                ClassName = "column-actions",
                Formatter = ob =>
                {
                    var item = ob.Row as RecordGridRowItemViewModel;
                    
                    return builder =>
                    {
                        builder.OpenElement(0, "div");
                        if (!item.ReadOnly)
                        {
                            builder.OpenElement(1, "a");
                            builder.AddAttribute(2, "href", "");
                            // Creating the callback with this as receiver makes the component
                            // re-render after the modal opens.
                            builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenConfirmDeleteModal(item)));
                            builder.AddEventPreventDefaultAttribute(4, "onclick", true);
                            builder.AddContent(5, "Delete");
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    };
                }
            });
        }


        protected override async Task OnParametersSetAsync()
        {
            // Clears the previous entity's data so the header and Loading placeholder show at
            // once.
            GridData = null;
            EntityName = "";

            var uri = Navigation.ToAbsoluteUri(Navigation.Uri);
            MyActions = false;
            LinkedEntityId = Guid.Empty;
            LinkedEntityRecordId = Guid.Empty;

            // Colours are fetched again on every parameter set, and before InitializeGrid, so
            // dropdown cells of the current entity find their keys.
            DropDownValueColors = await Http.GetFromJsonAsync<Dictionary<string, string>>($"/api/entities/{EntityId}/dropdownColors");

            // A linkId requires a recordId alongside it; Guid.Parse throws when either value is
            // missing or not a Guid.
            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("linkId", out var linkId))
            {
                LinkedEntityId = Guid.Parse(linkId);
                QueryHelpers.ParseQuery(uri.Query).TryGetValue("recordId", out var linkedRecordId);
                LinkedEntityRecordId = Guid.Parse(linkedRecordId);
            }

            if (QueryHelpers.ParseQuery(uri.Query).TryGetValue("mylist", out var myactions))
            {
                // Convert.ToBoolean accepts "true" or "false" in any case and throws
                // FormatException on other text.
                MyActions = Convert.ToBoolean(myactions);
                Console.WriteLine(myactions);
            }

            // Saved before InitializeGrid overwrites GridOptions with the server's options, so the
            // user's last search can be restored below.
            var oldGridOptionSearch = GridOptions?.SearchOptions;
            await InitializeGrid();

            
            string columnId = string.Empty;
            string searchValue = string.Empty;
            string status = string.Empty;
            var searchOptionsForGridOptions = new List<SearchOptionViewModel>();


            if (MyActions)
            {

                // Finds the column by its display name, then uses the Id of the select option
                // whose Text equals UserName; no matching column or option means no filter is
                // added.
                var userColumn = Columns.Find(x => x.ColumnName == "Currently Allocated To");
                if (userColumn != null)
                {
                    SelectColumnSearchInfo selectColumn = userColumn.SearchInfo as SelectColumnSearchInfo;
                    if (selectColumn != null)
                    {
                        var userOption = new SearchOptionViewModel()
                        {
                            ColumnId = userColumn.Id.ToString(),
                            SearchValue = selectColumn.SelectOptions.FirstOrDefault(so => so.Text == UserName)?.Id,
                        };
                        if (userOption.SearchValue != null)
                        {
                            searchOptionsForGridOptions.Add(userOption);
                        } 

                    }
                }
                MyActions = false; // remove for me actions - selected state will support this for subsequent loads
            }

            ShowFilters = false;
            if (QueryHelpers.ParseQuery(Navigation.ToAbsoluteUri(Navigation.Uri).Query).TryGetValue("filter", out var doFilter))
            {
                ShowFilters = Convert.ToBoolean(doFilter);
            }

            if (QueryHelpers.ParseQuery(Navigation.ToAbsoluteUri(Navigation.Uri).Query).TryGetValue("columnId", out var selColumnId))
            {
                columnId = selColumnId;
            }

            if (QueryHelpers.ParseQuery(Navigation.ToAbsoluteUri(Navigation.Uri).Query).TryGetValue("value", out var selSearchValue))
            {
                searchValue = selSearchValue;
            }

            if (QueryHelpers.ParseQuery(Navigation.ToAbsoluteUri(Navigation.Uri).Query).TryGetValue("status", out var searchStatus))
            {
                status = searchStatus;
            }

            // Precedence: columnId plus value first, then status alone (with columnId possibly
            // empty), otherwise the previous search.
            if (!string.IsNullOrEmpty(columnId) && !string.IsNullOrEmpty(searchValue))
            {
                var option = new SearchOptionViewModel() { ColumnId = columnId, SearchValue = searchValue};
                searchOptionsForGridOptions.Add(option);
            }
            else if (!string.IsNullOrEmpty(status))
            {
                var option = new SearchOptionViewModel() { ColumnId = columnId, SearchValue = status };
                searchOptionsForGridOptions.Add(option);
            }
            else 
            {
                // The previous search is reused only when the same entity was loaded last time;
                // the filter row opens when that search has any options.
                if (oldGridOptionSearch != null && StatefulEntityId == EntityId)
                {
                    searchOptionsForGridOptions = oldGridOptionSearch;
                    ShowFilters = searchOptionsForGridOptions.Any();
                }
            }

            // Remembered so the next parameter set can tell whether the entity changed.
            StatefulEntityId = EntityId;

            // Every load starts at page 0 with 20 rows and no sort field.
            GridOptions = new GridOptionsViewModel
            {
                PageIndex = 0,
                PageSize = 20,
                SortingField = string.Empty,
                ShowSearch = true,
                SearchOptions = searchOptionsForGridOptions,
                MyList = MyActions
            };
        }

        /// <summary>
        /// Leaves the grid by navigating to the entities list.
        /// </summary>
        public void Close()
        {
            Navigation.NavigateTo("entities");
        }

        /// <summary>
        /// Only changes the current GridOptions and does not reload; the new filters take effect on
        /// the next ReloadData.
        /// </summary>
        public async Task SetFilters(List<SearchOptionViewModel> searchOptions)
        {
            GridOptions.ShowFilter = true;
            GridOptions.SearchOptions = searchOptions;
        }

        async Task OpenAdvancedExportModal()
        {
            if (Guid.TryParse(EntityId, out var entityId))
            {
                AdvancedExportModal.Open(entityId);
            }
        }

        /// <summary>
        /// Calls window.open once per URL, one after another, each in a new tab.
        /// </summary>
        async Task OpenLinks(List<string> linksToOpen)
        {
            foreach (var linkToOpen in linksToOpen)
            {
                await JsRuntime.InvokeVoidAsync("open", linkToOpen, "_blank");
            }
        }

        /// <summary>
        /// Entity id of the previous load; a different EntityId on the next load drops the old
        /// search instead of reusing it.
        /// </summary>
        string StatefulEntityId { get; set; } = null;
    }
}
