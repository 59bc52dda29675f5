/*
 * Renders an edit form for one record as a hand-built Blazor component and keeps its field list
 * and conditional rules in step with the record. OnParametersSetAsync creates the EditContext,
 * merges the record's typed field lists into Fields, links the risk rating field to impact and
 * likelihood values, and for a saved record loads attachments and linked entities. Rendering waits
 * for that EditContext, then lays out fields by group, with an admin lock action per section that
 * opens a modal and posts permissions. Each field component gets ReloadAllFields, so any field
 * change recomputes mandatory and visible fields and redraws.
 */
using Governance.Utilities;
using Governance.ViewModel;
using Governance.ViewModel.Constants;
using Governance.ViewModel.Documents;
using Governance.ViewModel.LinkedEntities;
using Governance.ViewModel.Records;
using Governance.Web.Client.Pages.Records;
using Governance.Web.Client.Services;
using Governance.Web.Client.Utils;
using Governance.Web.Components.Services;
using Governance.Web.Components.Shared;
using Governance.Web.Components.Validation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.JSInterop;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using GA.Shared.UI.Blazor;
using Governance.Web.Components.Components;
using Fluxor;

namespace Governance.Web.Components
{
    /// <summary>
    /// The record passed in is changed in place: its parent id, parent options, permissions and
    /// each field's Mandatory and ShouldDisplay flags are written back onto it.
    /// </summary>
    public class EntityRecordEditForm : ComponentBase
    {
        /// <summary>
        /// Null until OnParametersSetAsync sees a non-null Record; it is created once, kept across
        /// later parameter sets, and passed to every field component so all fields validate against
        /// one context.
        /// </summary>
        private EditContext? EditContext;

        [Inject]
        private GaDocDataService GaDocDataService { get; set; }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private HttpClient Http { get; set; }

        [Inject]
        private LocalizationService Localization { get; set; }

        [Inject]
        private IDispatcher Dispatcher { get; set; }

        /// <summary>
        /// Field ids to leave out of rendering; a field with no id is checked against this list as
        /// Guid.Empty.
        /// </summary>
        [Parameter]
        public List<Guid> FieldIgnoreList { get; set; } = new List<Guid>();

        [Parameter]
        public RecordEditViewModel Record { get; set; }

        [Parameter]
        public bool IsAdmin { get; set; }

        [Parameter]
        public Action<string>? OnFileUploadError { get; set; }

        /// <summary>
        /// When true, the panel chrome, group sections, lock actions, system fields' surroundings
        /// aside, and the Links block are left out and only the fields render.
        /// </summary>
        [Parameter]
        public bool ShowJustFields { get; set; }

        /// <summary>
        /// All of the record's typed field lists merged into one, rebuilt on every parameter set;
        /// GetGroupFields and both condition updates read from it.
        /// </summary>
        public List<RecordFieldEditViewModel> Fields { get; set; } = new List<RecordFieldEditViewModel>();
        /// <summary>
        /// Cascaded to every field component; filled only for a saved record.
        /// </summary>
        public List<DocumentAttachmentViewModel> DocumentAttachments = new List<DocumentAttachmentViewModel>();

        /// <summary>
        /// Set through the component reference captured in BuildRenderTree, so it stays null until
        /// the first render has run.
        /// </summary>
        private EntityRecordEditFormLockUnlockModal LockUnlockModal;
        private LinkedEntitiesEditViewModel LinkedEntities;
        /// <summary>
        /// The first risk rating field, or null; cascaded to every field component below the form.
        /// </summary>
        private RecordFieldRiskRatingEditViewModel _recordFieldRiskRatingEditViewModel;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing renders until OnParametersSetAsync has built the EditContext, since EditForm
            // and every field need it.
            if (EditContext == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ShowJustFields ? "" : "panel panel-default ga-overview-panel mb-2");

            if (!ShowJustFields)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "panel-heading");
                builder.AddContent(4, Record.RecordId.HasValue
                    ? Localization.GetString(LocalizeKeys.EditRecord)
                    : Localization.GetString(LocalizeKeys.NewRecord));
                builder.CloseElement();
            }

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", ShowJustFields ? "" : "panel-body");

            builder.OpenComponent<EditForm>(7);
            builder.AddAttribute(8, "EditContext", EditContext);
            // The context argument is ignored; the form content uses this component's own
            // EditContext field, which is the one given to EditForm.
            builder.AddAttribute(9, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder => BuildFormContent(formBuilder)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            // The modal is rendered in every case, after the panel; the captured reference is what
            // ShowLockUnlockModal calls Open on.
            builder.OpenComponent<EntityRecordEditFormLockUnlockModal>(140);
            builder.AddAttribute(141, "OnSave", EventCallback.Factory.Create<Tuple<List<RecordFieldGroupPermissionSetting>, string>>(this, OnLocksSaved));
            builder.AddComponentReferenceCapture(142, value => LockUnlockModal = (EntityRecordEditFormLockUnlockModal)value);
            builder.CloseComponent();
        }

        private void BuildFormContent(RenderTreeBuilder builder)
        {
            // Attaches validation by RecordEditViewModelValidator to the cascaded EditContext, so
            // Validate runs it.
            builder.OpenComponent<FluentValidator<RecordEditViewModelValidator>>(10);
            builder.CloseComponent();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row");
            builder.AddMarkupContent(14, "<div class=\"col-md-11\"></div>");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "col-md-1 d-flex justify-content-end");
            // Audit and linked-entity links appear only for a saved record, as both URLs are built
            // from its id.
            if (Record.RecordId.HasValue)
            {
                builder.OpenElement(17, "a");
                builder.AddAttribute(18, "class", "audit-link");
                builder.AddAttribute(19, "href", "/record/" + Record.RecordId.ToString() + "/audit");
                builder.AddAttribute(20, "target", "_blank");
                builder.AddMarkupContent(21, "<img src=\"data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7\" title=\"Audit link\">");
                builder.CloseElement();
                builder.AddMarkupContent(22, " ");
                builder.OpenElement(23, "a");
                builder.AddAttribute(24, "class", "linked-enitities-link");
                builder.AddAttribute(25, "href", "/linked-entities/" + Record.RecordId.ToString());
                builder.AddAttribute(26, "target", "_blank");
                builder.AddMarkupContent(27, "<img src=\"data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7\" title=\"Linked entities\">");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Typing in the select calls OnSearchParentRecords, which replaces
            // Record.ParentRecords; the chosen id is written straight back to
            // Record.ParentRecordId.
            if (Record.ShowParentRecord)
            {
                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "row");
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "col-md-6");
                builder.OpenElement(32, "div");
                builder.AddAttribute(33, "class", "form-group");
                builder.AddMarkupContent(34, "<label>Parent Record</label> ");
                builder.OpenComponent<BootstrapSelect>(35);
                builder.AddAttribute(36, "name", "data-type");
                builder.AddAttribute(37, "class", "form-control");
                builder.AddAttribute(38, "disabled", Record.ReadOnly);
                builder.AddAttribute(39, "Options", Record.ParentRecords);
                builder.AddAttribute(40, "OnSearchChange", EventCallback.Factory.Create<string>(this, OnSearchParentRecords));
                builder.AddAttribute(41, "Value", Record.ParentRecordId);
                builder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Record.ParentRecordId = value));
                builder.AddAttribute(43, "ValueExpression", (Expression<Func<string>>)(() => Record.ParentRecordId));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // The nested cascading values give every field component below both the risk rating
            // model and the attachment list.
            builder.OpenComponent<CascadingValue<RecordFieldRiskRatingEditViewModel>>(44);
            builder.AddAttribute(45, "Value", _recordFieldRiskRatingEditViewModel);
            builder.AddAttribute(46, "ChildContent", (RenderFragment)(riskBuilder =>
            {
                riskBuilder.OpenComponent<CascadingValue<List<DocumentAttachmentViewModel>>>(47);
                riskBuilder.AddAttribute(48, "Value", DocumentAttachments);
                riskBuilder.AddAttribute(49, "ChildContent", (RenderFragment)BuildFieldGroups);
                riskBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            if (Record.ShowSystemFields)
            {
                builder.OpenElement(86, "div");
                builder.AddAttribute(87, "class", "row");
                // Each call takes twelve sequence numbers from its base, e.g. 88 through 99, so
                // the bases passed in are spaced at least twelve apart.
                BuildSystemField(builder, 88, "Record Created By", "Created by", Record.CreatedBy, "CreatedBy");
                BuildSystemField(builder, 100, "Record Created On", "Created On", Record.CreatedOn, "CreatedOn");
                builder.CloseElement();

                builder.OpenElement(112, "div");
                builder.AddAttribute(113, "class", "row");
                BuildSystemField(builder, 114, "Record Updated By", "Updated by", Record.UpdatedBy, "UpdatedBy");
                BuildSystemField(builder, 126, "Record Updated On", "Updated On", Record.UpdatedOn, "UpdatedOn");
                builder.CloseElement();
            }

            if (!ShowJustFields)
            {
                builder.OpenComponent<Links>(137);
                builder.AddAttribute(138, "RecordId", Record.RecordId);
                builder.AddAttribute(139, "LinkedEntities", LinkedEntities);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Renders a labelled, disabled text input showing a record property; value is written as
        /// the input's value attribute.
        /// </summary>
        private void BuildSystemField(RenderTreeBuilder builder, int sequence, string title, string label, object? value, string name)
        {
            builder.OpenElement(sequence, "div");
            builder.AddAttribute(sequence + 1, "class", "col-md-6");
            builder.OpenElement(sequence + 2, "div");
            builder.AddAttribute(sequence + 3, "class", "form-group");
            builder.OpenElement(sequence + 4, "label");
            builder.AddAttribute(sequence + 5, "class", "field-name");
            builder.AddAttribute(sequence + 6, "for", "entity-name");
            builder.AddAttribute(sequence + 7, "title", title);
            builder.AddContent(sequence + 8, label);
            builder.CloseElement();
            builder.OpenElement(sequence + 9, "input");
            builder.AddAttribute(sequence + 10, "type", "text");
            builder.AddAttribute(sequence + 10, "disabled");
            builder.AddAttribute(sequence + 10, "value", value);
            builder.AddAttribute(sequence + 11, "name", name);
            builder.AddAttribute(sequence + 11, "class", "form-control");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildFieldGroups(RenderTreeBuilder builder)
        {
            foreach (var fieldGroup in Record.FieldGroups)
            {
                // True only when the record has exactly one group and it is named Default; that
                // group's fields then render flat, without a section, as with ShowJustFields.
                bool onlyDefaultGroup = Record.FieldGroups.Count == 1 && Record.FieldGroups.First().Name == "Default";

                if (!ShowJustFields && !onlyDefaultGroup)
                {
                    builder.OpenComponent<CollapsableSection>(50);
                    builder.AddAttribute(51, "Title", fieldGroup.Name);
                    builder.AddAttribute(52, "InitialCollapsedState", false);
                    builder.AddAttribute(53, "AnchorId", fieldGroup.Id.ToString());
                    if (IsAdmin)
                    {
                        builder.AddAttribute(54, "ActionIconImage", "oi oi-lock-locked mr-1");
                        // The lambda captures this iteration's fieldGroup, so each section's lock
                        // action opens the modal for its own group.
                        builder.AddAttribute(55, "OnActionPressed", EventCallback.Factory.Create(this, () => ShowLockUnlockModal(fieldGroup)));
                    }
                    builder.AddAttribute(56, "ChildContent", (RenderFragment)(groupBuilder =>
                    {
                        foreach (var field in GetGroupFields(fieldGroup))
                        {
                            // The group's own Readonly flag locks its fields as well as the
                            // record-level flag, in a section as in the ungrouped path below.
                            BuildField(groupBuilder, field, Record.ReadOnly || fieldGroup.Readonly);
                        }
                    }));
                    builder.CloseComponent();
                }
                else
                {
                    foreach (var field in GetGroupFields(fieldGroup))
                    {
                        BuildField(builder, field, Record.ReadOnly || fieldGroup.Readonly);
                    }
                }
            }
        }

        /// <summary>
        /// Matches by comparing the field's group id, lowercased as text, with the group's string
        /// id, so a group id holding upper-case letters matches no field. Ignored fields are
        /// dropped and the rest sorted by Order.
        /// </summary>
        private IEnumerable<RecordFieldEditViewModel> GetGroupFields(FieldGroupViewModel fieldGroup)
        {
            return Fields
                .Where(f => f.FieldGroupId.ToString().ToLower() == fieldGroup.Id)
                .Where(f => !FieldIgnoreList.Contains(f.FieldId ?? Guid.Empty))
                .OrderBy(f => f.Order);
        }

        private void BuildField(RenderTreeBuilder builder, RecordFieldEditViewModel field, bool readOnly)
        {
            // UpdateConditionalDisplayModels sets this flag; a hidden field produces no component
            // at all.
            if (!field.ShouldDisplay)
            {
                return;
            }

            builder.OpenComponent<RecordFieldEditComponent>(78);
            builder.AddAttribute(79, "EditContext", EditContext);
            builder.AddAttribute(80, "Field", field);
            builder.AddAttribute(81, "IsAdmin", IsAdmin);
            builder.AddAttribute(82, "OnFileUploadError", OnFileUploadError);
            builder.AddAttribute(83, "ReadOnly", readOnly);
            builder.AddAttribute(84, "Links", Record.LinkedEntities);
            // Lets a field ask the form to recompute mandatory and display state for all fields
            // after its value changes.
            builder.AddAttribute(85, "StateHasChangedAllFormFields", new Action(ReloadAllFields));
            builder.CloseComponent();
        }

        public bool Validate()
        {
            // Precondition: parameters have been set with a non-null Record, otherwise EditContext
            // is still null and this throws. Returns true only when every validator attached to
            // the context reports no errors.
            return EditContext!.Validate();
        }

        /// <summary>
        /// async void, so a failed HTTP call is caught here and shown as an error. The current
        /// record id is sent so the search can take it into account when listing candidate parents.
        /// </summary>
        public async void OnSearchParentRecords(string search)
        {
            // Example: search text abc for a saved record gives
            // /api/records/search?entityId=...&search=abc&recordId=...; AddQueryString URL-encodes
            // the search text.
            string url = QueryHelpers.AddQueryString($"/api/records/search?entityId={Record.EntityId}", "search", search);
            if (Record.RecordId != null)
            {
                url = QueryHelpers.AddQueryString(url, "recordId", Record.RecordId.ToString());
            }
            // The response replaces the option list wholesale; StateHasChanged is needed because
            // this runs outside Blazor's event completion once the await resumes. A failed search
            // keeps the options listed so far.
            try
            {
                Record.ParentRecords = await Http.GetFromJsonAsync<List<ListItemString>>(url);
            }
            catch (HttpRequestException)
            {
                MessageHelper.ErrorMessage(Dispatcher, "Error occurred during this operation");
            }

            StateHasChanged();
        }

        /// <summary>
        /// Empty; all setup happens in OnParametersSetAsync so it reruns whenever parameters
        /// change.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
        }

        protected override async Task OnParametersSetAsync()
        {
            // With a null Record nothing is set up, and since EditContext stays null the component
            // renders nothing.
            if (Record != null)
            {
                if (EditContext == null)
                {
                    EditContext = new EditContext(Record);
                }

                // Cast gives the chain the base field type so lists of different subtypes can be
                // unioned; Union drops entries the default comparer sees as equal, and the result
                // is ordered by Order, then FieldId to break ties.
                Fields = Record.TextFields.Cast<RecordFieldEditViewModel>()
                    .Union(Record.NumericFields)
                    .Union(Record.RichTextFields)
                    .Union(Record.DateTimeFields)
                    .Union(Record.LabelFields)
                    .Union(Record.ComplianceStatusFields)
                    .Union(Record.ProcessingStatusFields)
                    .Union(Record.RiskRatingFields)
                    .Union(Record.ImpactFields)
                    .Union(Record.LikelihoodFields)
                    .Union(Record.DropDownFields)
                    .Union(Record.CheckboxListFields)
                    .Union(Record.UniqueIdFields)
                    .Union(Record.EmailFields)
                    .Union(Record.ImageFields)
                    .Union(Record.URLFields)
                    .Union(Record.PhoneNumberFields)
                    .Union(Record.DropDownMultiFields)
                    .Union(Record.UserFields)
                    .Union(Record.LinksFields)
                    .OrderBy(x => x.Order)
                    .ThenBy(x => x.FieldId)
                    .ToList();

                // Only the first risk rating field is linked; it takes the value of the first
                // impact and first likelihood field, or null where that field is not a drop-down
                // view model.
                _recordFieldRiskRatingEditViewModel = Fields.FirstOrDefault(f => f.DataTypeId == DataTypes.RiskRating) as RecordFieldRiskRatingEditViewModel;

                if (Fields.Any(f => f.DataTypeId == DataTypes.Impact) && _recordFieldRiskRatingEditViewModel != null)
                {
                    _recordFieldRiskRatingEditViewModel.CurrentImpactValue = (Fields.First(f => f.DataTypeId == DataTypes.Impact) as RecordFieldDropDownEditViewModel)?.Value;
                }

                if (Fields.Any(f => f.DataTypeId == DataTypes.Likelihood) && _recordFieldRiskRatingEditViewModel != null)
                {
                    _recordFieldRiskRatingEditViewModel.CurrentLikelihoodValue = (Fields.First(f => f.DataTypeId == DataTypes.Likelihood) as RecordFieldDropDownEditViewModel)?.Value;
                }

                if (Record.RecordId != null)
                {
                    // Documents and links are fetched only for saved records; a new record has no
                    // id, so the lists stay as they were.
                    GridViewModel<DocumentAttachmentViewModel> documents = await GaDocDataService.GetDocumentsAttachedToAbstractType((Guid)Record.RecordId, Constants.GaDocExternalEntityTypes.MonarchRecord, "", "", 0, int.MaxValue);
                    DocumentAttachments = documents.Items.ToList();
                    // The result is handed to the Links component rendered at the foot of the
                    // form.
                    LinkedEntities = await Http.GetFromJsonAsync<LinkedEntitiesEditViewModel>($"/api/linked-entities?recordId={Record.RecordId}&entityIdToFilter=");
                }

                // Both condition passes run after Fields is rebuilt, so the flags reflect the
                // values just loaded.
                UpdateConditionalMandatoryModels();
                UpdateConditionalDisplayModels();
            }
        }

        /// <summary>
        /// Opens the modal with this record's saved permissions for the group, the group's base
        /// permissions and its roles with access; it relies on LockUnlockModal having been captured
        /// by an earlier render.
        /// </summary>
        private void ShowLockUnlockModal(FieldGroupViewModel fieldGroup)
        {
            LockUnlockModal.Open(
                Record.RecordFieldGroupPermissions.Where(p => p.FieldGroupId == fieldGroup.Id).ToList(),
                fieldGroup.BaseFieldGroupPermissions.ToList(),
                fieldGroup.RolesWithAccess,
                fieldGroup.Id
            );
        } 
        
        /// <summary>
        /// Called by the modal's OnSave; Item1 is the new permission list and Item2 becomes the
        /// last path segment of the POST after the record id.
        /// </summary>
        private async Task OnLocksSaved(Tuple<List<RecordFieldGroupPermissionSetting>, string> modalReturn)
        {
            // Local permissions are updated only once the server has saved them; a failed save
            // is shown as an error and the locks stay as they were.
            var response = await Http.PostAsJsonAsync($"/api/record-field-group-permissions/{Record.RecordId}/{modalReturn.Item2}", modalReturn.Item1);
            if (!response.IsSuccessStatusCode)
            {
                MessageHelper.ErrorMessage(Dispatcher, "Error occurred during this operation");
                return;
            }
            // Replaces the record's whole permission list with the modal's list, not only the
            // entries of the edited group.
            Record.RecordFieldGroupPermissions = modalReturn.Item1;
        }

        /// <summary>
        /// Recomputes mandatory, then display flags for every field, and calls StateHasChanged so
        /// the whole form re-renders with them.
        /// </summary>
        private void ReloadAllFields()
        {
            UpdateConditionalMandatoryModels();
            UpdateConditionalDisplayModels();
            StateHasChanged();
        }

        /// <summary>
        /// Keys fields by id for condition lookup; a field without an id can never be a condition
        /// target, and two fields sharing an id would make ToDictionary throw.
        /// </summary>
        private void UpdateConditionalMandatoryModels()
        {
            var currentFieldValues = Fields
                .Where(f => f.FieldId != null)
                .ToDictionary(f => (Guid)f.FieldId!);

            var controlledFields = Fields.Where(recordFieldEditViewModel => recordFieldEditViewModel.MandatoryConditions.Any());

            foreach (var controlledField in controlledFields)
            {
                // Conditions are grouped by target field and each target must match at least one
                // of its conditions. Example: A=x, A=y, B=z makes the field mandatory only when A
                // is x or y and B is z; a target missing from the form counts as unmet. Fields
                // without conditions keep their current Mandatory value.
                controlledField.Mandatory = controlledField
                    .MandatoryConditions
                    .GroupBy(c => c.TargetFieldId)
                    .All(cs => cs.Any(c =>
                        currentFieldValues.TryGetValue(c.TargetFieldId, out var recordFieldEditViewModel) &&
                        recordFieldEditViewModel.IsOrHasValue(c.ConditionValue))
                    );
            }
        }

        /// <summary>
        /// Same rule as UpdateConditionalMandatoryModels, applied to DisplayConditions and
        /// ShouldDisplay; a field whose conditions are unmet is then skipped by BuildField, and
        /// fields without conditions keep their current ShouldDisplay value.
        /// </summary>
        private void UpdateConditionalDisplayModels()
        {
            var currentFieldValues = Fields
                .Where(f => f.FieldId != null)
                .ToDictionary(f => (Guid)f.FieldId!);

            var controlledFields = Fields.Where(recordFieldEditViewModel => recordFieldEditViewModel.DisplayConditions.Any());

            foreach (var controlledField in controlledFields)
            {
                controlledField.ShouldDisplay = controlledField
                    .DisplayConditions
                    .GroupBy(c => c.TargetFieldId)
                    .All(cs => cs.Any(c =>
                        currentFieldValues.TryGetValue(c.TargetFieldId, out var recordFieldEditViewModel) &&
                        recordFieldEditViewModel.IsOrHasValue(c.ConditionValue))
                    );
            }
        }
    }
}
