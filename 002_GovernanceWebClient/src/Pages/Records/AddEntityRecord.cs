/*
 * Renders a page for creating a record under the entity in the route. The page has a field edit
 * panel, an actions list with Create, Create and Close and Cancel, and, for most field layouts, a
 * contents list of field groups. On initialization it fetches a blank record from /api/newrecord,
 * fills it from the ephemeral form store, and hands it to the panel. Saving validates through the
 * captured panel reference and posts the record. It then posts one link per query-supplied
 * PrePopLinks id against the new record's id, and navigates away only when every link call
 * succeeded.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Fluxor;
using GA.Shared.UI;
using Governance.ViewModel;
using Governance.ViewModel.LinkedEntities;
using Governance.ViewModel.Records;
using Governance.Web.Client.Persistent.State;
using Governance.Web.Client.Services;
using Governance.Web.Client.Shared;
using Governance.Web.Components.Utils;
using Governance.Web.Client.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Fluxor.Blazor.Web.Components;
using Governance.Utilities;
using Governance.Web.Components;

namespace Governance.Web.Client.Pages.Records
{
    [Authorize]
    [Route("/entity/{EntityId}/newrecord")]
    public class AddEntityRecord : FluxorComponent
    {
        /// <summary>
        /// Both values come from the query string. PrePopLinks are ids linked to the record after
        /// it is created, and EphemeralFormDataId selects stored values copied into the new record
        /// before it is shown.
        /// </summary>
        [SupplyParameterFromQuery(Name = "PrePopLinks")]
        [Parameter] public Guid[] PrePopLinks { get; set; }
        [SupplyParameterFromQuery(Name = "EphemeralFormDataId")]
        [Parameter] public Guid? EphemeralFormDataId { get; set; }

        [Inject] private EphemeralFormPopulationService EphemeralFormPopulationService { get; set; }
        [Inject] private IJSRuntime JSRuntime { get; set; }
        [Inject] private NotificationService Notifier { get; set; }
        [Inject] private LocalizationService Localization { get; set; }
        [Inject] private NavigationManager Navigation { get; set; }
        [Inject] private IDispatcher Dispatcher { get; set; }
        [Inject] private HttpClient Http { get; set; }
        
        /// <summary>
        /// Assigned by the component reference capture during rendering, so CreateInternal can call
        /// Validate on it only after the first render has run.
        /// </summary>
        private EntityRecordEditPanel Panel { get; set; }

        [Parameter]
        public string EntityId { get; set; }

        protected bool IsSaving { get; set; }
        /// <summary>
        /// Null until OnInitializedAsync finishes, so the panel first renders with a null record
        /// and the contents list stays hidden until this is set.
        /// </summary>
        private RecordEditViewModel Record { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col-md-9 col-sm-9");
            builder.OpenComponent<EntityRecordEditPanel>(6);
            builder.AddAttribute(7, "Record", Record);
            builder.AddComponentReferenceCapture(8, value => Panel = (EntityRecordEditPanel)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-md-3 col-sm-3");
            builder.OpenComponent<Actions>(14);
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(actions =>
            {
                actions.OpenElement(17, "div");
                actions.AddAttribute(18, "class", "list-group");

                actions.OpenElement(20, "a");
                actions.AddAttribute(21, "class", "list-group-item");
                actions.AddAttribute(22, "href", "#");
                // Each action is an anchor with href "#" whose default navigation is suppressed,
                // so a click runs only the bound handler.
                actions.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Create));
                actions.AddEventPreventDefaultAttribute(24, "onclick", true);
                actions.AddContent(25, Localization.GetString(LocalizeKeys.Create));
                actions.CloseElement();

                actions.OpenElement(27, "a");
                actions.AddAttribute(28, "class", "list-group-item");
                actions.AddAttribute(29, "href", "#");
                actions.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CreateAndClose));
                actions.AddEventPreventDefaultAttribute(31, "onclick", true);
                actions.AddContent(32, Localization.GetString(LocalizeKeys.CreateAndClose));
                actions.CloseElement();

                actions.OpenElement(34, "a");
                actions.AddAttribute(35, "class", "list-group-item");
                actions.AddAttribute(36, "href", "#");
                actions.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                actions.AddEventPreventDefaultAttribute(38, "onclick", true);
                actions.AddContent(39, Localization.GetString(LocalizeKeys.Cancel));
                actions.CloseElement();

                actions.CloseElement();
            }));
            builder.CloseComponent();

            // The contents list shows for zero groups, several groups, or a single group with
            // another name, and is hidden only for exactly one group named "Default". With zero
            // groups Count != 1 is already true, so First() is never called on an empty list.
            if (Record != null && (Record.FieldGroups.Count != 1 || Record.FieldGroups.First().Name != "Default"))
            {
                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "panel panel-default ga-actions-panel");

                builder.OpenElement(47, "div");
                builder.AddAttribute(48, "class", "panel-heading");
                builder.AddContent(49, Localization.GetString(LocalizeKeys.Contents));
                builder.CloseElement();

                builder.OpenElement(51, "div");
                builder.AddAttribute(52, "class", "panel-body");
                builder.AddAttribute(53, "id", "pnlContents");
                builder.OpenElement(55, "ol");
                // Each iteration reuses sequence numbers 58 to 62, since render tree sequence
                // numbers belong to source positions, not to items. The lambda captures this
                // iteration's fieldGroup, so each link scrolls to its own group's id.
                foreach (var fieldGroup in Record.FieldGroups)
                {
                    builder.OpenElement(58, "li");
                    builder.OpenElement(60, "a");
                    builder.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => FieldGroupClicked(fieldGroup.Id)));
                    builder.AddContent(62, fieldGroup.Name);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // The template comes from the server first and the ephemeral values are applied onto
            // it. Record is assigned only after all of them are set, so the panel never receives a
            // half-filled record.
            var newRecord = await Http.GetFromJsonAsync<RecordEditViewModel>($"/api/newrecord?entityId={EntityId}");
            var prePopData = EphemeralFormPopulationService.GetEntryFromEphemeralStore(EphemeralFormDataId);
            foreach (var (key, value) in prePopData)
            {
                newRecord.SetAValue(key, value);
            }
            Record = newRecord;
        }

        private async Task Create()
        {
            await CreateInternal(false);
        }

        private async Task CreateAndClose()
        {
            await CreateInternal(true);
        }

        private async Task CreateInternal(bool closeAfterCreate)
        {
            // The spinner is hidden at the end of this method both when validation fails and when
            // the calls return, whatever their result.
            SpinnerHelper.ShowSpinner(Dispatcher);
            // When validation fails nothing is posted and the user stays on the page with the
            // entered values.
            if (Panel.Validate())
            {
                var result = await ServiceCallHelper.ServiceAction<ItemId>(Dispatcher,
                    async () => await Http.PostAsJsonAsync($"/api/newrecord", Record));

                if (result.OK)
                {
                    // we've now got a new record
                    // add prePopLinks if needed
                    var prePopLinksSuccess = true;
                    // Links are posted one after another, and a failed one does not stop the loop,
                    // so later links are still attempted. A single failure is enough to block
                    // navigation. Each request sends only the target id, with Guid.Empty as the
                    // entity type.
                    foreach (var prePopLink in PrePopLinks)
                    {
                        var addLinkResult = await ServiceCallHelper.ServiceAction(Dispatcher,
                            async () => await Http.PostAsJsonAsync(
                                $"/api/linked-entities/add?recordId={result.Result.Id}",
                                new AddLinkedEntityViewModel { Id = prePopLink, EntityTypeId = Guid.Empty }));
                        if (!addLinkResult.OK)
                        {
                            prePopLinksSuccess = false;
                        }
                    }

                    if (prePopLinksSuccess)
                    {
                        Notifier.Update($"Categories_Updated");
                        // For example, with EntityId "42" and closeAfterCreate true the target is
                        // "entity/42/records"; otherwise it is "record/" plus the new id, which
                        // opens the created record.
                        Navigation.NavigateTo(closeAfterCreate ? $"entity/{EntityId}/records" : $"record/{result.Result.Id}");
                    }
                }
            }

            SpinnerHelper.HideSpinner(Dispatcher);
        }

        public async Task Cancel()
        {
            // Leaves for the entity's record list without saving; nothing entered on the page is
            // kept.
            Navigation.NavigateTo($"entity/{EntityId}/records");
        }

        private async Task FieldGroupClicked(string fieldGroupId)
        {
            // Passes the group id to the browser function scrollTo through JS interop.
            await JSRuntime.InvokeVoidAsync("scrollTo", fieldGroupId);
        }
    }
}
