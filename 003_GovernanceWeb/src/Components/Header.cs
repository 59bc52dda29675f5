/*
 * Renders a table header for a grid. Each column gets a title, an optional sort toggle and an
 * optional filter control chosen by the type of the column's search info. The shared GridOptions
 * object holds all sort and filter state: Sort and Search change it in place, then raise OnUpdate
 * so the parent can reload. The render pass reads GridOptions back to show the current sort arrow
 * and the active filter value, so the parent must pass the same instance on each render for the
 * header to stay in step.
 */
using Fluxor.Blazor.Web.Components;

using Governance.ViewModel;
using Governance.ViewModel.Grid;
using Governance.Web.Client.ViewModel.Grid;
using Governance.Web.Services;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Governance.Web.Components
{
    /// <summary>
    /// Parameter-driven header component with no state of its own beyond its parameters. Every user
    /// action changes the passed-in GridOptions and then calls OnUpdate.
    /// </summary>
    public class Header : ComponentBase
    {
        /// <summary>
        /// Builds thead &gt; tr &gt; one th per column. Each th holds a d-flex div with an optional
        /// sort span and the title, then, when filters are shown, a div with a control for that
        /// column's search type.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Sequence numbers mark a position in this code, not an item, so the same numbers
            // repeat on each pass of the column loop. The renderer diffs by these positions, so
            // they must stay unique and in order within the method.
            __builder.OpenElement(0, "thead");
            __builder.AddAttribute(1, "id", this.Id);
            __builder.OpenElement(2, "tr");
            foreach (GridColumnInfo column in this.Columns)
            {
                __builder.OpenElement(3, "th");
                __builder.AddAttribute(4, "class", column.ClassName ?? string.Empty);
                __builder.OpenElement(5, "div");
                __builder.AddAttribute(6, "class", "d-flex");
                // A sort span appears only when GridOptions exists and the column is sortable.
                // Without GridOptions there is no state for Sort to change.
                if (this.GridOptions != null && column.Sortable)
                {
                    __builder.OpenElement(7, "span");
                    // The sort key is PropertyName if it is non-empty, else Id, the same rule Sort
                    // uses. Example: PropertyName "Name" with SortingField "Name" and IsDesc true
                    // gives oi-caret-bottom, IsDesc false gives oi-caret-top. Any other
                    // SortingField gives the neutral oi-elevator icon.
                    __builder.AddAttribute(8, "class", "oi float-right " + ((this.GridOptions?.SortingField == (!string.IsNullOrEmpty(column.PropertyName) ? column.PropertyName : column.Id)) ? (this.GridOptions.IsDesc ? "oi-caret-bottom" : "oi-caret-top") : "oi-elevator"));
                    __builder.AddAttribute(9, "aria-hidden", "true");
                    __builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (System.Action)(() =>
                    {
                        Sort(column);
                    })));
                    __builder.CloseElement();
                }
                __builder.OpenElement(11, "div");
                __builder.AddAttribute(12, "class", "title");
                __builder.AddAttribute(13, "title", column.Tooltip);
                __builder.AddContent(14, column.ColumnName);
                __builder.CloseElement();
                __builder.CloseElement();
                // A filter row is drawn only when the column has search info and ShowFilters is
                // true. The type checks run in order: text, numeric, date, select, link. Search
                // info of any other type leaves an empty div.
                if (column.SearchInfo != null && this.ShowFilters)
                {
                    __builder.OpenElement(15, "div");
                    {
                        if (column.SearchInfo is TextColumnSearchInfo textSearchInfo)
                        {
                            __builder.OpenElement(16, "div");
                            __builder.AddAttribute(17, "class", "form-group");
                            // When the first stored search option belongs to this column, the
                            // input shows that option's SearchValue rather than the column's own
                            // search info. Both branches write typed text back to the same search
                            // info and search with debounce on.
                            if (this.GridOptions.SearchOptions.Count > 0 && column.Id == this.GridOptions.SearchOptions.FirstOrDefault().ColumnId)
                            {
                                __builder.OpenElement(18, "input");
                                __builder.AddAttribute(19, "class", "form-control");
                                __builder.AddAttribute(20, "value", this.GridOptions.SearchOptions.FirstOrDefault().SearchValue);
                                __builder.AddAttribute(21, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (System.Action<ChangeEventArgs>)((ChangeEventArgs args) => 
                                {
                                    // The raw text is stored on the search info first so the next
                                    // render shows it, then passed to Search. Clearing the box
                                    // sends an empty string, which removes this column's search
                                    // option.
                                    textSearchInfo.Value = args.Value.ToString();
                                    Search(column, textSearchInfo.Value, true);
                                })));
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.OpenElement(22, "input");
                                __builder.AddAttribute(23, "class", "form-control");
                                __builder.AddAttribute(24, "value", ((TextColumnSearchInfo)column.SearchInfo).Value);
                                __builder.AddAttribute(25, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (System.Action<ChangeEventArgs>)((ChangeEventArgs args) =>
                                {
                                    textSearchInfo.Value = args.Value.ToString();
                                    Search(column, textSearchInfo.Value, true);
                                })));
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }
                        else if (column.SearchInfo is NumericColumnSearchInfo numericSearchInfo)
                        {
                            __builder.OpenElement(26, "div");
                            __builder.AddAttribute(27, "class", "form-group");
                            if (this.GridOptions.SearchOptions.Count > 0 && column.Id == this.GridOptions.SearchOptions.FirstOrDefault().ColumnId)
                            {
                                __builder.OpenElement(28, "input");
                                __builder.AddAttribute(29, "class", "form-control");
                                __builder.AddAttribute(30, "type", "number");
                                __builder.AddAttribute(31, "value", this.GridOptions.SearchOptions.FirstOrDefault().SearchValue);
                                __builder.AddAttribute(32, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (System.Action<ChangeEventArgs>)((ChangeEventArgs args) =>
                                {
                                    // Input that does not parse as an int, including an empty box,
                                    // becomes null. Search then gets null and drops the filter.
                                    // Example: "42" stores 42 and searches "42"; "4x" stores null
                                    // and removes the option.
                                    if (int.TryParse(args.Value.ToString(), out var value))
                                    {
                                        numericSearchInfo.Value = value;
                                    }
                                    else
                                    {
                                        numericSearchInfo.Value = null;
                                    }
                                    Search(column, numericSearchInfo.Value?.ToString(), true);
                                })));
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.OpenElement(33, "input");
                                __builder.AddAttribute(34, "class", "form-control");
                                __builder.AddAttribute(35, "type", "number");
                                // This branch shows the column's own numeric value, so after a
                                // failed parse the box renders empty.
                                __builder.AddAttribute(36, "value", numericSearchInfo.Value);
                                __builder.AddAttribute(37, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (System.Action<ChangeEventArgs>)((ChangeEventArgs args) =>
                                {
                                    if (int.TryParse(args.Value.ToString(), out var value))
                                    {
                                        numericSearchInfo.Value = value;
                                    }
                                    else
                                    {
                                        numericSearchInfo.Value = null;
                                    }
                                    Search(column, numericSearchInfo.Value?.ToString(), true);
                                })));
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }
                        else if (column.SearchInfo is DateTimeColumnSearchInfo dateSearchInfo)
                        {
                            // Date filters render two single-date pickers, "From" bound to Value
                            // and "To" bound to ToValue. Both search with debounce off, because a
                            // pick is a single discrete action.
                            __builder.OpenElement(38, "div");
                            {
                                __builder.OpenElement(39, "div");
                                __builder.AddAttribute(40, "class", "form-group");
                                __builder.OpenComponent<BlazorDateRangePicker.DateRangePicker>(41);
                                __builder.AddAttribute(42, "SingleDatePicker", true);
                                __builder.AddAttribute(43, "class", "form-control");
                                __builder.AddAttribute(44, "placeholder", "From");
                                __builder.AddAttribute(45, "Drops", BlazorDateRangePicker.DropsType.Down);
                                // Both pickers use the en-GB culture, so dates are shown day first
                                // whatever the browser locale.
                                __builder.AddAttribute(46, "Culture", System.Globalization.CultureInfo.GetCultureInfo("en-GB"));
                                // Reset clears only the From date. The whole date search info is
                                // then turned into a string by its ToString and handed to Search,
                                // so the To date still applies.
                                __builder.AddAttribute(47, "OnReset", EventCallback.Factory.Create(this, (Action)(() =>
                                {
                                    dateSearchInfo.Value = null;
                                    Search(column, dateSearchInfo.ToString(), false);
                                })));
                                // The selected date itself reaches Value through StartDateChanged.
                                // This handler only runs the search with the search info's current
                                // string form.
                                __builder.AddAttribute(48, "OnRangeSelect", EventCallback.Factory.Create<BlazorDateRangePicker.DateRange>(this, (BlazorDateRangePicker.DateRange range) =>
                                {
                                    Search(column, dateSearchInfo.ToString(), false);
                                }));
                                __builder.AddAttribute(49, "StartDate", dateSearchInfo.Value);
                                // Two-way binding: the picker writes its chosen start date into
                                // Value, and the next render passes Value back as StartDate.
                                __builder.AddAttribute(50, "StartDateChanged", EventCallback.Factory.CreateInferred<DateTimeOffset?>(this, __value => dateSearchInfo.Value = __value, dateSearchInfo.Value));
                                // Replaces the picker's buttons with a single Reset button. It
                                // cancels the picker through its context, clears the From date and
                                // re-runs the search.
                                __builder.AddAttribute(51, "ButtonsTemplate", new RenderFragment<BlazorDateRangePicker.DateRangePicker>((context) => { return (__builder2) =>
                                {
                                    __builder2.OpenElement(52, "button");
                                    __builder2.AddAttribute(53, "class", "cancelBtn btn btn-sm btn-primary");
                                    __builder2.AddAttribute(54, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (e) =>
                                    {
                                        context.ClickCancel(null);
                                        dateSearchInfo.Value = null;
                                        Search(column, dateSearchInfo.ToString(), false);
                                    }));
                                    __builder2.AddAttribute(55, "type", "button");
                                    __builder2.AddMarkupContent(56, "\r\n                                            Reset\r\n                                        ");
                                    __builder2.CloseElement();
                                };}));
                                __builder.CloseComponent();
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                            // Whitespace markup between the From and To groups; the mt-2 class
                            // spaces the To picker below.
                            __builder.AddMarkupContent(57, "\r\n                        ");
                            __builder.OpenElement(58, "div");
                            __builder.AddAttribute(59, "class", "mt-2");
                            {
                                __builder.OpenElement(60, "div");
                                __builder.AddAttribute(61, "class", "form-group");
                                __builder.OpenComponent<BlazorDateRangePicker.DateRangePicker>(62);
                                __builder.AddAttribute(63, "SingleDatePicker", true);
                                __builder.AddAttribute(64, "class", "form-control");
                                __builder.AddAttribute(65, "placeholder", "To");
                                __builder.AddAttribute(66, "Drops", BlazorDateRangePicker.DropsType.Down);
                                __builder.AddAttribute(67, "Culture", System.Globalization.CultureInfo.GetCultureInfo("en-GB"));
                                __builder.AddAttribute(68, "OnReset", EventCallback.Factory.Create(this, (Action)(() =>
                                {
                                    // Mirrors the From reset but clears ToValue, leaving the From
                                    // date in place.
                                    dateSearchInfo.ToValue = null;
                                    Search(column, dateSearchInfo.ToString(), false);
                                })));
                                __builder.AddAttribute(69, "OnRangeSelect", EventCallback.Factory.Create<BlazorDateRangePicker.DateRange>(this, (BlazorDateRangePicker.DateRange range) =>
                                {
                                    Search(column, dateSearchInfo.ToString(), false);
                                }));
                                __builder.AddAttribute(70, "StartDate", dateSearchInfo.ToValue);
                                // Two-way binding of the To picker's start date to ToValue, the
                                // same way the From picker binds Value.
                                __builder.AddAttribute(71, "StartDateChanged", EventCallback.Factory.CreateInferred<DateTimeOffset?>(this, __value => dateSearchInfo.ToValue = __value, dateSearchInfo.ToValue));
                                __builder.AddAttribute(72, "ButtonsTemplate", new RenderFragment<BlazorDateRangePicker.DateRangePicker>((context) => { return (__builder2) =>
                                {
                                    __builder2.OpenElement(73, "button");
                                    __builder2.AddAttribute(74, "class", "cancelBtn btn btn-sm btn-primary");
                                    __builder2.AddAttribute(75, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (e) =>
                                    {
                                        // Cancels the To picker, clears only ToValue and searches
                                        // again with the remaining From date.
                                        context.ClickCancel(null);
                                        dateSearchInfo.ToValue = null;
                                        Search(column, dateSearchInfo.ToString(), false);
                                    }));
                                    __builder2.AddAttribute(76, "type", "button");
                                    __builder2.AddMarkupContent(77, "\r\n                                            Reset\r\n                                        ");
                                    __builder2.CloseElement();
                                };}));
                                __builder.CloseComponent();
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }
                        else if (column.SearchInfo is SelectColumnSearchInfo selectSearchInfo)
                        {
                            __builder.OpenElement(78, "div");
                            __builder.AddAttribute(79, "class", "form-group");
                            // As with text, the select shows the first search option's value when
                            // that option is this column's. Otherwise it shows the column's own
                            // stored value.
                            if (this.GridOptions.SearchOptions.Count > 0 && column.Id == this.GridOptions.SearchOptions.FirstOrDefault().ColumnId)
                            {
                                __builder.OpenElement(80, "select");
                                __builder.AddAttribute(81, "name", "page-size");
                                __builder.AddAttribute(82, "class", "form-control");
                                __builder.AddAttribute(83, "value", this.GridOptions.SearchOptions.FirstOrDefault().SearchValue);
                                __builder.AddAttribute(84, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (System.Action<ChangeEventArgs>)((ChangeEventArgs args) =>
                                {
                                    // The chosen value is lower-cased before it is stored and
                                    // searched. Selection runs without debounce.
                                    selectSearchInfo.Value = args.Value.ToString().ToLower();
                                    Search(column, selectSearchInfo.Value, false);
                                })));
                                // A leading empty option lets the user pick no value. Its value is
                                // an empty string, so Search removes this column's filter.
                                __builder.OpenElement(85, "option");
                                __builder.CloseElement();
                                foreach (var item in selectSearchInfo.SelectOptions)
                                {
                                    __builder.OpenElement(86, "option");
                                    // An option is marked selected only when the stored value
                                    // equals the item's Id exactly, so the match is case-sensitive
                                    // against the lower-cased stored value.
                                    __builder.AddAttribute(87, "selected", selectSearchInfo.Value == item.Id);
                                    __builder.AddAttribute(88, "value", item.Id);
                                    __builder.AddContent(89, item.Text);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                            }
                            else
                            {
                                __builder.OpenElement(90, "select");
                                __builder.AddAttribute(91, "name", "page-size");
                                __builder.AddAttribute(92, "class", "form-control");
                                __builder.AddAttribute(93, "value", selectSearchInfo.Value);
                                __builder.AddAttribute(94, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (System.Action<ChangeEventArgs>)((ChangeEventArgs args) =>
                                {
                                    selectSearchInfo.Value = args.Value.ToString().ToLower();
                                    Search(column, selectSearchInfo.Value, false);
                                })));
                                __builder.OpenElement(95, "option");
                                __builder.CloseElement();
                                foreach (var item in selectSearchInfo.SelectOptions)
                                {
                                    __builder.OpenElement(96, "option");
                                    __builder.AddAttribute(97, "selected", selectSearchInfo.Value == item.Id);
                                    __builder.AddAttribute(98, "value", item.Id);
                                    __builder.AddContent(99, item.Text);
                                    __builder.CloseElement();
                                }
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }
                        else if (column.SearchInfo is LinkColumnSearchInfo linkSearchInfo)
                        {
                            // Link filters always show their own stored value, with no check
                            // against the first search option, and search with debounce on while
                            // typing.
                            __builder.OpenElement(100, "div");
                            __builder.AddAttribute(101, "class", "form-group");
                            __builder.OpenElement(102, "input");
                            __builder.AddAttribute(103, "class", "form-control");
                            __builder.AddAttribute(104, "value", linkSearchInfo.Value);
                            __builder.AddAttribute(105, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (System.Action<ChangeEventArgs>)((ChangeEventArgs args) =>
                            {
                                linkSearchInfo.Value = args.Value.ToString();
                                Search(column, linkSearchInfo.Value, true);
                            })));
                            __builder.CloseElement();
                            __builder.CloseElement();
                        }
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }

        #region Parameters
        /// <summary>
        /// Must be set before the first render, since the render pass enumerates it directly.
        /// </summary>
        [Parameter] public List<GridColumnInfo> Columns { get; set; }
        /// <summary>
        /// Holds sort field, direction and search options. The filter branches read SearchOptions
        /// without a null check, so it must be set whenever ShowFilters is true.
        /// </summary>
        [Parameter] public GridOptionsViewModel GridOptions { get; set; }
        /// <summary>
        /// Raised after every sort or search change. The bool is true for typed text, numeric and
        /// link input and false for sort, date and select changes.
        /// </summary>
        [Parameter] public EventCallback<bool> OnUpdate { get; set; }
        /// <summary>
        /// Written as the id attribute of the thead element.
        /// </summary>
        [Parameter] public string Id { get; set; }
        /// <summary>
        /// Turns the filter row on or off for every column at once.
        /// </summary>
        [Parameter] public bool ShowFilters { get; set; }
        #endregion

        /// <summary>
        /// Neither lifecycle override does any work; rendering depends only on the parameters.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {

        }

        protected override async Task OnParametersSetAsync()
        { 
        }

        /// <summary>
        /// Uses the same key rule as the sort icon: PropertyName if non-empty, else Id. A new
        /// column becomes the sort field and keeps the current direction, while clicking the
        /// current column flips IsDesc. Example: sorted by "Name" ascending, clicking Name sets
        /// IsDesc true; clicking "Date" next sorts Date, still descending.
        /// </summary>
        public async void Sort(GridColumnInfo column)
        {
            var newSortField = !string.IsNullOrEmpty(column.PropertyName) ? column.PropertyName : column.Id;
            if (GridOptions.SortingField != newSortField)
            {
                GridOptions.SortingField = newSortField;
            }
            else
            {
                GridOptions.IsDesc = !GridOptions.IsDesc;
            }

            // Passes false so the parent is asked to refresh without debounce after a sort click.
            OnUpdate.InvokeAsync(false);
        }

        /// <summary>
        /// Keeps at most one search option per column Id, updating it in place. A null or empty
        /// value removes the option and a non-empty one adds or overwrites it. Example: typing "ab"
        /// then clearing the box adds {Id, "ab"} and then removes it. The debounce flag is handed
        /// to OnUpdate unchanged.
        /// </summary>
        public async void Search(GridColumnInfo column, string val, bool debounce)
        {
            // Search options are keyed by column Id.
            var searchOption = GridOptions.SearchOptions.FirstOrDefault(x => x.ColumnId == column.Id);
            if (!string.IsNullOrEmpty(val))
            {
                if (searchOption == null)
                {
                    // A new option is appended to the end of the list, so the first option stays
                    // the earliest filter still set. The render pass reads that first option for
                    // the matching column's input value.
                    searchOption = new SearchOptionViewModel { ColumnId = column.Id };
                    GridOptions.SearchOptions.Add(searchOption);
                }
                searchOption.SearchValue = val;
            }
            else if (searchOption != null)
            {
                GridOptions.SearchOptions.Remove(searchOption);
            }

            // Called after every change, including the case where an empty value had no option to
            // remove.
            OnUpdate.InvokeAsync(debounce);
        }

        GridColumnInfo col {  get; set; }
    }
}
