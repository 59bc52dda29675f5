/*
 * Lets the user choose which fields of one entity go into an Excel export, and in what order. Open
 * loads the entity's fields into the left list, starts an empty selection and a new model, then
 * shows the modal. The left list is a fixed source: clicking a field, or dragging a copy out of
 * it, adds that field to the right list. Clicking a field in the right list removes it, and
 * dragging reorders it through SortList. Export copies the ordered selection into the model, hands
 * it to the export service and closes the modal. Every handler dereferences fields that only Open
 * fills, so Open must run first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Governance.ViewModel.Records;
using GA.Shared.UI.Blazor;
using Governance.Web.Services;
using Governance.Web.Components.Utils;
using Governance.Web.Client.Utils;
using Fluxor;

namespace Governance.Web.Components.Components.Modals
{
    public class AdvancedExportOptionsModal : ComponentBase
    {
        [Inject]
        private ExportDataService ExportDataService { get; set; } = null!;

        [Inject]
        private EntityDataService EntityDataService {  get; set; } = null!;

        [Inject]
        private IDispatcher Dispatcher { get; set; } = null!;

        /// <summary>
        /// Set by the reference capture while rendering, so the component must have rendered once
        /// before Open or ExportButtonPressed call it.
        /// </summary>
        private GaModalEdit _modal = null!;
        private AdvancedExportOptionsViewModel? _model;
        /// <summary>
        /// Fields offered for the current entity; only Open assigns it, and ListOneRemove only
        /// reads from it.
        /// </summary>
        private List<FieldViewModel>? _sortableListItems;
        /// <summary>
        /// Ordered selection; its order becomes the export's column order, and the same field may
        /// appear more than once.
        /// </summary>
        private List<FieldViewModel>? _selectedSortableListItems;
        
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::GA.Shared.UI.Blazor.GaModalEdit>(0);
            __builder.AddAttribute(1, "Title", "Advanced Export to Excel");
            __builder.AddAttribute(2, "SaveCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new global::System.Func<global::System.Threading.Tasks.Task>(ExportButtonPressed)));
            __builder.AddAttribute(3, "SaveButtonName", "Export");
            __builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(5, "<div class=\"col-12 mb-3\"><p>To export, please select the columns you would like in the order you would like them to appear. Click on or drag from the left list to add to the selected output. Click on the right list to remove. Drag to reorder.</p></div>\r\n    ");
                __builder2.OpenElement(6, "div");
                __builder2.AddAttribute(7, "class", "col-6");
                __builder2.AddMarkupContent(8, "<h4>Possible Fields</h4>\r\n        ");
                // Both lists share the Group name, which lets items move between them by drag.
                __builder2.OpenComponent<SortableList<Governance.ViewModel.Records.FieldViewModel>>(9);
                __builder2.AddAttribute(10, "Id", "disabledOne");
                __builder2.AddAttribute(11, "Group", "disabledSorting");
                // With Pull "clone", Put false and Sort false, items can be copied out of this
                // list, but nothing can be dropped into it and its order cannot change.
                __builder2.AddAttribute(12, "Pull", "clone");
                __builder2.AddAttribute(13, "Put", false);
                __builder2.AddAttribute(14, "Sort", false);
                __builder2.AddAttribute(15, "Items", _sortableListItems);
                // Fires when a copy is dragged out to the other list; ListOneRemove turns the drag
                // into an insert into the selection.
                __builder2.AddAttribute(16, "OnRemove", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(int, int)>(this, new global::System.Action<(int, int)>(ListOneRemove)));
                __builder2.AddAttribute(17, "SortableItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<Governance.ViewModel.Records.FieldViewModel>)((item) => {
                    return (__builder3) => {
                        __builder3.OpenElement(18, "div");
                        // Clicking a field appends it to the end of the selection.
                        __builder3.AddAttribute(19, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (global::Microsoft.AspNetCore.Components.Web.MouseEventArgs _) => Add(item)));
                        __builder3.AddAttribute(20, "class", "card has-border has-background-blazor has-text-white");
                        __builder3.OpenElement(21, "span");
                        __builder3.AddAttribute(22, "class", "is-size-4 p-2 ml-4");
                        __builder3.AddContent(23, item.FieldName);
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                    };
                }));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(24, "\r\n\r\n    ");
                __builder2.OpenElement(25, "div");
                __builder2.AddAttribute(26, "class", "col-6");
                __builder2.AddMarkupContent(27, "<h4>Fields to Export</h4>\r\n        ");
                __builder2.OpenComponent<SortableList<Governance.ViewModel.Records.FieldViewModel>>(28);
                __builder2.AddAttribute(29, "Id", "disabledTwo");
                __builder2.AddAttribute(30, "Group", "disabledSorting");
                __builder2.AddAttribute(31, "Pull", "clone");
                // This list has no Put or Sort set to false, so it accepts drops from the left
                // list and can be reordered.
                __builder2.AddAttribute(32, "Items", _selectedSortableListItems);
                // A drag within this list reports the old and new positions to SortList.
                __builder2.AddAttribute(33, "OnUpdate", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<(int, int)>(this, new global::System.Action<(int, int)>(SortList)));
                __builder2.AddAttribute(34, "SortableItemTemplate", (global::Microsoft.AspNetCore.Components.RenderFragment<Governance.ViewModel.Records.FieldViewModel>)((item) => {
                    return (__builder3) => {
                        __builder3.OpenElement(35, "div");
                        // Clicking a selected field removes it from the selection.
                        __builder3.AddAttribute(36, "onclick", global::Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (global::Microsoft.AspNetCore.Components.Web.MouseEventArgs _) => Remove(item)));
                        __builder3.AddAttribute(37, "class", "card has-border has-background-blazor has-text-white");
                        __builder3.OpenElement(38, "span");
                        __builder3.AddAttribute(39, "class", "is-size-4 p-2 ml-4");
                        __builder3.AddContent(40, item.FieldName);
                        __builder3.CloseElement();
                        __builder3.CloseElement();
                    };
                }));
                __builder2.CloseComponent();
                __builder2.CloseElement();
            }));
            __builder.AddComponentReferenceCapture(41, (__value) => {
                _modal = (global::GA.Shared.UI.Blazor.GaModalEdit)__value;
            });
            __builder.CloseComponent();
        }

        /// <summary>
        /// The selection and model are rebuilt on every open so choices from an earlier export do
        /// not carry over. A failed fetch, or a result with no entry for entityId, shows an error
        /// and leaves the modal closed; the spinner is hidden either way. StateHasChanged runs
        /// before the modal opens so the lists show the new fields.
        /// </summary>
        public async void Open(Guid entityId)
        {
            SpinnerHelper.ShowSpinner(Dispatcher);
            try
            {
                _sortableListItems = (await EntityDataService.GetFieldListsForEntity(new[] { entityId }))[entityId];
                _selectedSortableListItems = new List<FieldViewModel>();
                _model = new AdvancedExportOptionsViewModel() { EntityId = entityId };
                StateHasChanged();
                _modal.Open();
            }
            catch (Exception e) when (e is HttpRequestException or KeyNotFoundException)
            {
                MessageHelper.ErrorMessage(Dispatcher, "Error occurred during this operation");
            }
            finally
            {
                SpinnerHelper.HideSpinner(Dispatcher);
            }
        }

        /// <summary>
        /// OldIndex is the field's position in the source list, and NewIndex is where it was
        /// dropped in the selection. The source list is left as it is. For example, dropping the
        /// field at source index 2 at position 0 makes the third offered field the first selected
        /// one.
        /// </summary>
        private void ListOneRemove((int OldIndex, int NewIndex) indices)
        {
            var field = _sortableListItems![indices.OldIndex];

            _selectedSortableListItems!.Insert(indices.NewIndex, field);
        }

        /// <summary>
        /// Moves the item by removing it and then reinserting it. For [A,B,C] with (0,2), removing
        /// A leaves [B,C]; index 2 is not less than the count of 2, so A is appended, giving
        /// [B,C,A]. With (2,0), removing C leaves [A,B], and inserting at 0 gives [C,A,B].
        /// </summary>
        private void SortList((int OldIndex, int NewIndex) indices)
        {
            var (oldIndex, newIndex) = indices;
            var items = _selectedSortableListItems!;
            var moveItem = items[oldIndex];
            items.RemoveAt(oldIndex);

            // The list is one shorter after the removal, so a target at or past its end is treated
            // as an append.
            if (newIndex < _selectedSortableListItems!.Count)
            {
                items.Insert(newIndex, moveItem);
            }
            else
            {
                items.Add(moveItem);
            }

            StateHasChanged();
        }

        /// <summary>
        /// The model takes the selection list itself, in its current order. If ExportRecords
        /// throws, Close is not reached and the modal stays open.
        /// </summary>
        private async Task ExportButtonPressed()
        {
            _model!.SelectedFieldsForExport = _selectedSortableListItems!;
            await ExportDataService.ExportRecords(_model);
            await _modal.Close();
        }

        /// <summary>
        /// List.Remove drops only the first element equal to item, so when a field appears twice,
        /// only one copy goes.
        /// </summary>
        private void Remove(FieldViewModel item)
        {
            _selectedSortableListItems!.Remove(item);
            StateHasChanged();
        }

        /// <summary>
        /// No duplicate check is made, so clicking the same field twice adds it twice.
        /// </summary>
        private void Add(FieldViewModel item)
        {
            _selectedSortableListItems!.Add(item);
            StateHasChanged();
        }
    }
}
