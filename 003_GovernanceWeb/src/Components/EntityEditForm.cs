/*
 * Renders a Blazor form, built by hand on a RenderTreeBuilder, for editing one entity definition:
 * its metadata, ordered field groups, the fields inside each group, linking options and email
 * options. Field order lives in FieldsByGroup, a dictionary from a group-id string to that group's
 * ordered field list. Every add, edit, copy, move or delete changes those lists first and then
 * calls UpdateFieldsVariable to rebuild Entity.Fields from them. Editing happens in modal
 * components whose references are captured in BuildRenderTree, and each modal's OnSave callback
 * returns the result to AddNewField, UpdateField, AddNewFieldGroup, UpdateFieldGroup or the
 * restriction methods. Deletions go through ConfirmModal, or through InformationModal when a rule
 * refuses them. OnParametersSetAsync must have run with a non-null Entity before the field and
 * group methods are used, because it builds EditContext and FieldsByGroup.
 */
using Governance.Interfaces.Client;
using Governance.Utilities;
using Governance.ViewModel;
using Governance.ViewModel.Constants;
using Governance.ViewModel.Entities;
using Governance.ViewModel.FieldGroupPermissions;
using Governance.ViewModel.ManageEntities;
using Governance.Web.Client.Services;
using Governance.Web.Client.Utils;
using Governance.Web.Components.Components;
using Governance.Web.Components.Components.Modals;
using Governance.Web.Components.Validation;
using Governance.Web.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text.Json;
using System.Xml.Linq;

namespace Governance.Web.Components;

/// <summary>
/// Entity edit component whose markup comes from BuildRenderTree rather than a Razor template; it
/// changes Entity and its lists in place instead of returning a new model.
/// </summary>
public class EntityEditForm : ComponentBase
{
    /// <summary>
    /// Read in RenderEntityMetadata to decide whether the bypass-permissions checkbox block is
    /// drawn at all.
    /// </summary>
    [Inject] private IAppSettingsService AppSettingsService { get; set; }

    /// <summary>
    /// The three field modals are assigned by component reference capture in BuildRenderTree, so
    /// they are null until the first render has finished; NewModal and CopyModal both save through
    /// AddNewField, EditModal through UpdateField.
    /// </summary>
    private FieldEditModal NewModal { get; set; }
    private FieldEditModal EditModal { get; set; }
    private FieldEditModal CopyModal { get; set; }

	/// <summary>
	/// NewFieldGroupModal saves through AddNewFieldGroup and EditFieldGroupModal through
	/// UpdateFieldGroup; both are opened only after a permissions request completes.
	/// </summary>
	private FieldGroupEditModal NewFieldGroupModal { get; set; }
	private FieldGroupEditModal EditFieldGroupModal { get; set; }
	/// <summary>
	/// The new-restriction modal saves through AddNewEntityLinkRestriction, which updates an
	/// existing restriction for the same entity instead of adding a second one; the edit modal
	/// saves through UpdateEntityLinkRestriction.
	/// </summary>
	private EntityLinkRestrictionModal NewEntityLinkRestrictionModal { get; set; }
    private EntityLinkRestrictionModal EditEntityLinkRestrictionModal { get; set; }

    /// <summary>
    /// ConfirmModal runs the delete callback handed to its Open call; InformationModal only shows
    /// why a delete was refused and runs nothing.
    /// </summary>
    private ConfirmModal ConfirmModal { get; set; }
    private InformationModal InformationModal { get; set; }

    /// <summary>
    /// Wraps Entity for the EditForm and its validator; created once in OnParametersSetAsync, so it
    /// is null before Entity is first supplied and Validate must not run earlier.
    /// </summary>
    private EditContext EditContext;

    /// <summary>
    /// The entity being edited; its Fields, FieldGroups, DataTypes and EntityLinkRestrictions lists
    /// are all changed in place by this component.
    /// </summary>
    [Parameter]
    public EntityEditViewModel Entity { get; set; }
    /// <summary>
    /// When false, OnParametersSetAsync strips the Impact, Likelihood and RiskRating data types
    /// before the field modals and the Data Type column use Entity.DataTypes.
    /// </summary>
    [Parameter]
    public bool UseRiskRating { get; set; }

    [Inject] private IJSRuntime JS { get; set; }
    [Inject] private IConfiguration Configuration { get; set; }
    [Inject] private LocalizationService Localization { get; set; }
    /// <summary>
    /// Used only to fetch field-group permission settings when a field group modal opens.
    /// </summary>
    [Inject] HttpClient Http { get; set; }

    private List<string> SelectedTriggerEmails = new List<string>();

    /// <summary>
    /// Captured from the second Add New button that RenderFields draws once there are ten or more
    /// fields.
    /// </summary>
    ElementReference ReferenceToInputControl;

    /// <summary>
    /// Working copy of the field order: each key is a group id string, each value that group's
    /// fields in display order. Entity.Fields is derived from it by UpdateFieldsVariable; only
    /// OnParametersSetAsync goes the other way and rebuilds it from Entity.Fields.
    /// </summary>
    private Dictionary<string, List<EntityFieldEditViewModel>> FieldsByGroup { get; set; }

    /// <summary>
    /// Click handler for the email checkboxes; it ignores its argument and only asks for a
    /// re-render, while the checked value itself arrives through each checkbox's onchange binder.
    /// </summary>
    private void handleClick(ListItemString item)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Runs every validator attached to EditContext, including the one added in RenderFormContent,
    /// and returns true when no validation messages remain.
    /// </summary>
    public bool Validate()
    {
        return EditContext.Validate();
    }

    protected override async Task OnInitializedAsync()
    {
        
    }

    /// <summary>
    /// Prepares the form each time the parent supplies parameters; while Entity is null nothing is
    /// set up and BuildRenderTree draws nothing.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        if (Entity != null)
        {
            if (EditContext == null)
            {
                // Made only on the first parameter set that has an Entity; later sets reuse the
                // same EditContext, so its field state and messages carry over between renders.
                EditContext = new EditContext(Entity);
            }

            if (!UseRiskRating)
            {
                // Removes the risk data types by their display text; this edits the parent's list,
                // and running it again on an already-cleaned list removes nothing.
                Entity.DataTypes.RemoveAll(x => x.Text == "Impact");
                Entity.DataTypes.RemoveAll(x => x.Text == "Likelihood");
                Entity.DataTypes.RemoveAll(x => x.Text == "RiskRating");
            }

            // Rebuilt from Entity.Fields on every parameter set. UpdateFieldsVariable leaves
            // Entity.Fields sorted by group position and then by position within the group, so
            // grouping it again gives back the same order inside each group. Keys here are each
            // field's FieldGroupId string as stored on the field.
            FieldsByGroup = Entity.Fields
                .GroupBy(f => f.FieldGroupId)
                .ToDictionary(f => f.Key, f => f.ToList());

            // Adds an empty list for each group that has no fields yet, keyed by the lowercase
            // Guid string, so later lookups by group id, such as in RenderFields or
            // OpenConfirmRemoveFieldGroupModal, find a key even for empty groups.
            Entity.FieldGroups.ForEach(fg =>
            {
                if (!FieldsByGroup.ContainsKey(fg.FieldGroupId.ToString().ToLower()))
                {
                    FieldsByGroup.Add(fg.FieldGroupId.ToString().ToLower(), new List<EntityFieldEditViewModel>());
                }
            });
            // A brand-new field defaults to the first group in display order; First throws when
            // Entity.FieldGroups is empty, so at least one group must exist.
            Entity.NewField.FieldGroupId = Entity.FieldGroups.First().FieldGroupId.ToString().ToLower();
        }
    }

    /// <summary>
    /// Rebuilds Entity.Fields so it lists fields group by group in Entity.FieldGroups order and,
    /// inside a group, in list order. Example: groups [G1, G2] with FieldsByGroup holding G2 = [c]
    /// and G1 = [a, b] gives Entity.Fields [a, b, c], whatever order the dictionary enumerates in.
    /// Aggregate without a seed needs at least one key in FieldsByGroup.
    /// </summary>
    private void UpdateFieldsVariable()
    {
        // Concatenating all the lists flattens the dictionary; the OrderBy key is the index of the
        // field's group in Entity.FieldGroups, matched by comparing lowercased id strings, and the
        // ThenBy key is the field's index in its own group list.
        Entity.Fields = FieldsByGroup.Values
            .Aggregate((x, y) => x.Concat(y).ToList())
            .OrderBy(x => Entity.FieldGroups.IndexOf(Entity.FieldGroups.First(fg => fg.FieldGroupId.Value.ToString().ToLower() == x.FieldGroupId.ToLower())))
            .ThenBy(f => FieldsByGroup[f.FieldGroupId.ToString().ToLower()].IndexOf(f))
            .ToList();
    }

    /// <summary>
    /// Moves a field one place up inside its own group and rebuilds Entity.Fields. Example: group
    /// [A, B, C], moving C: index 2 becomes 1, removal leaves [A, B], and inserting at 1 gives [A,
    /// C, B]. At index 0 the index stays 0, so the field is taken out and put back in the same
    /// place.
    /// </summary>
    private void MoveFieldUp(EntityFieldEditViewModel field, bool updateFieldsVariable)
    {
        // The field must sit in the list under its own FieldGroupId key; the dictionary indexer
        // throws if that key is missing.
        var fieldOrder = FieldsByGroup[field.FieldGroupId].IndexOf(field);

        if (fieldOrder > 0)
        {
            fieldOrder--;
        }

        FieldsByGroup[field.FieldGroupId].Remove(field);
        FieldsByGroup[field.FieldGroupId].Insert(fieldOrder, field);

        UpdateFieldsVariable();
    }

    private void MoveFieldDown(EntityFieldEditViewModel field, bool updateFieldsVariable)
    {
        var fieldOrder = FieldsByGroup[field.FieldGroupId].IndexOf(field);
        // Unlike MoveFieldUp, the field is removed before the bound is checked, so Count is
        // already one smaller. Example: [A, B, C], moving A: index 0, removal leaves [B, C] with
        // Count 2, 0 < 2 so the index becomes 1, and the insert gives [B, A, C]. Moving C: index
        // 2, Count 2 after removal, the check fails, and C goes back at 2, unchanged.
        FieldsByGroup[field.FieldGroupId].Remove(field);

        if (fieldOrder < FieldsByGroup[field.FieldGroupId].Count)
        {
            fieldOrder++;
        }

        FieldsByGroup[field.FieldGroupId].Insert(fieldOrder, field);
        // ReorderField passes false so several steps can run and Entity.Fields is rebuilt once at
        // the end; the arrow links pass true so a single click is reflected at once.
        if (updateFieldsVariable) UpdateFieldsVariable();
    }

    /// <summary>
    /// Opens the edit modal on a deep copy made by a JSON round trip, so changes made in the modal
    /// leave the listed field untouched until OnSave calls UpdateField. The modal also gets the
    /// field's current index in its group, every group's field count, and the full field list.
    /// </summary>
    private void OpenEditFieldModal(EntityFieldEditViewModel field)
    {
        var editField = JsonSerializer.Deserialize<EntityFieldEditViewModel>(JsonSerializer.Serialize(field));

        EditModal.Open(
            editField,
            FieldsByGroup[field.FieldGroupId].IndexOf(field), 
            FieldsByGroup.ToDictionary(pair => pair.Key, pair => pair.Value.Count),
            Entity.Fields);
    }

    /// <summary>
    /// Opens the copy modal on a JSON-cloned copy and passes the group's field count as the
    /// position, which is one past the last index, so the copy starts at the end of the same group;
    /// saving goes through AddNewField, which gives it a new FieldId.
    /// </summary>
    private void OpenCopyFieldModal(EntityFieldEditViewModel field)
    {
        var copyField = JsonSerializer.Deserialize<EntityFieldEditViewModel>(JsonSerializer.Serialize(field));
        
        CopyModal.Open(
            copyField,
            FieldsByGroup[field.FieldGroupId].Count,
            FieldsByGroup.ToDictionary(pair => pair.Key, pair => pair.Value.Count),
            Entity.Fields);
    }

    /// <summary>
    /// Opens the new-field modal on Entity.NewField itself rather than on a copy; the position
    /// passed is the field count of the first entry in FieldsByGroup's enumeration order.
    /// </summary>
    private void OpenNewFieldModal()
    {
        NewModal.Open(
            Entity.NewField,
            FieldsByGroup.First().Value.Count,
            FieldsByGroup.ToDictionary(pair => pair.Key, pair => pair.Value.Count),
            Entity.Fields);
    }

    /// <summary>
    /// Called by the new and copy modals on save. The incoming field is cloned again, so the object
    /// the modal passed in is not itself stored in the list, and the clone gets a fresh FieldId.
    /// </summary>
    public void AddNewField(EntityFieldEditViewModel field)
    {
        var newField = JsonSerializer.Deserialize<EntityFieldEditViewModel>(JsonSerializer.Serialize(field));
        newField.FieldId = Guid.NewGuid();

        // Appended at the end of the chosen group first; ReorderField then walks it to the
        // position requested in its Order value.
        FieldsByGroup[field.FieldGroupId].Add(newField);

        // The original and the clone carry the same Order, which ReorderField reads as the
        // requested position before clamping it.
        ReorderField(field, newField);

        // Should come after ReorderField
        UpdateFieldsVariable();
    }

    /// <summary>
    /// Called by the edit modal on save. It finds the stored field by FieldId, moves it to the new
    /// group if the group changed, copies the edited values onto the stored object, and then walks
    /// it to the requested Order.
    /// </summary>
    public void UpdateField(EntityFieldEditViewModel field)
    {
        // The original group is found by scanning every group's fields for the same FieldId; First
        // throws if that id is in no group.
        var originalFieldGroupId = FieldsByGroup.Values.Aggregate((x, y) => x.Concat(y).ToList()).First(x => x.FieldId == field.FieldId).FieldGroupId;

        EntityFieldEditViewModel editField = null;

        // On a group change the stored object is appended to the end of the new group's list and
        // dropped from the old one; its FieldGroupId is updated further down, before ReorderField
        // uses it as the dictionary key.
        if (originalFieldGroupId != field.FieldGroupId)
        {
            editField = FieldsByGroup[originalFieldGroupId].First(x => x.FieldId == field.FieldId);

            FieldsByGroup[field.FieldGroupId].Add(editField);
            FieldsByGroup[originalFieldGroupId].Remove(editField);
        }
        else
        {
            editField = FieldsByGroup[field.FieldGroupId].First(x => x.FieldId == field.FieldId);
        }

        editField.FieldName = field.FieldName;
        editField.HelpText = field.HelpText;
        editField.DataTypeId = field.DataTypeId;
        editField.Bold = field.Bold;
        editField.ShowInList = field.ShowInList;
        editField.ShowOnLinks = field.ShowOnLinks;
        editField.AllowDocumentUploads = field.AllowDocumentUploads;
        editField.IsExternallyAccessible = field.IsExternallyAccessible;
        editField.DefaultDocumentAttachmentsViewModel = field.DefaultDocumentAttachmentsViewModel;
        editField.UniqueIdStartValue = field.UniqueIdStartValue;
        editField.RichTextNumRows = field.RichTextNumRows;
        // Drop-down and checkbox-list values are copied into new item objects, so the stored field
        // holds its own item instances rather than those of the object from the modal.
        editField.DropDownValues = field.DropDownValues.Select(x => new DropDownValueViewModel()
        {
            Id = x.Id,
            Value = x.Value,
            HexColor = x.HexColor
        }).ToList();

        editField.CheckboxListValues = field.CheckboxListValues.Select(x => new ListItem()
        {
            Id = x.Id,
            Text = x.Text
        }).ToList();

        editField.Mandatory = field.Mandatory;
        editField.AllowAoOverride = field.AllowAoOverride;
        editField.NumericNumDecimalPlaces = field.NumericNumDecimalPlaces;
        editField.NumericShowPercentage = field.NumericShowPercentage;
        editField.IsReminderField = field.IsReminderField;
        editField.IsDueDate = field.IsDueDate;
        editField.IsAssignedUser = field.IsAssignedUser;
        editField.IsExternalEmailAddress = field.IsExternalEmailAddress;
        // The closed-status email flag is kept only when the data type is ProcessingStatus; for
        // any other type it is forced to false, so switching a field away from that type clears
        // it.
        editField.SendEmailWhenStatusSetToClosed = field.DataTypeId == DataTypes.ProcessingStatus.ToString() ? field.SendEmailWhenStatusSetToClosed : false;
        editField.ShowOnDashboard = field.ShowOnDashboard;
        editField.IdentifierPrefix = field.IdentifierPrefix;
        editField.IsEntityDescription = field.IsEntityDescription;
        editField.IsEntityCode = field.IsEntityCode;
        editField.LinkedEntityTypeId = field.LinkedEntityTypeId;
        // ReorderField picks the list through updateField.FieldGroupId, so this must be set first;
        // after a group change it now names the group where the object was just appended.
        editField.FieldGroupId = field.FieldGroupId;
        editField.MandatoryConditions = field.MandatoryConditions;
        editField.DisplayConditions = field.DisplayConditions;

        // Should come after updating field as the field order has revelance when reordering
        ReorderField(field, editField);

        // Should come after ReorderField
        UpdateFieldsVariable();
    }

    /// <summary>
    /// Moves updateField inside its group to the position in field.Order one step at a time through
    /// MoveFieldUp or MoveFieldDown.
    /// </summary>
    private void ReorderField(EntityFieldEditViewModel field, EntityFieldEditViewModel updateField)
    {
        var fromOrder = FieldsByGroup[updateField.FieldGroupId].IndexOf(updateField);
        // The target is clamped to the range 0 to Count; Count itself means the end, since
        // MoveFieldDown stops there. Example: group [A, B, C, D] with D just added and Order 1:
        // from 3, to 1, shift 2, and two moves up give [A, D, B, C]. With Order 10 the target is
        // 4, shift is -1, and one MoveFieldDown leaves D last.
        var toOrder = Math.Max(Math.Min(field.Order, FieldsByGroup[updateField.FieldGroupId].Count), 0);

        // A positive shift means the field sits below its target and must move up; zero means it
        // is already in place and no step runs.
        var shift = fromOrder - toOrder;

        if (shift > 0)
        {
            for (int i = 0; i < shift; i++)
            {
                MoveFieldUp(updateField, false);
            }
        }
        else if (shift < 0)
        {
            for (int i = 0; i < Math.Abs(shift); i++)
            {
                MoveFieldDown(updateField, false);
            }
        }

        // Rebuilds Entity.Fields once more after the steps, whichever direction they went.
        UpdateFieldsVariable();
    }

    /// <summary>
    /// Refuses to delete a field chosen as the entity code or description field, comparing the
    /// FieldId string with the two stored selections; otherwise it asks for confirmation, and the
    /// field is removed only when ConfirmModal runs the callback.
    /// </summary>
    public void OpenConfirmRemoveModal(EntityFieldEditViewModel field, string codeField, string descField)
    {
        if (field.FieldId.ToString() == codeField || field.FieldId.ToString() == descField)
        {
            // The message names whichever role the field holds, testing the code field first, so a
            // field selected for both is reported as the Entity Code.
            InformationModal.Open("Cannot Delete Field", $"The field you are trying to delete is used as the {(field.FieldId.ToString() == codeField ? "Entity Code" : "Entity Description")}.\nChange the {(field.FieldId.ToString() == codeField ? "Entity Code" : "Entity Description")} field before trying again.");
            return;
        }

        ConfirmModal.Open(
            "Delete field",
            "Please confirm if you want to delete this field?",
            obj => RemoveField(field));
    }

    /// <summary>
    /// Deletes by FieldId from the list under the field's FieldGroupId; a field not found there is
    /// ignored, and only an actual removal rebuilds Entity.Fields and re-renders.
    /// </summary>
    public void RemoveField(EntityFieldEditViewModel field)
    {
        var index = FieldsByGroup[field.FieldGroupId].FindIndex(x => x.FieldId == field.FieldId);

        if (index >= 0)
        {
            FieldsByGroup[field.FieldGroupId].RemoveAt(index);
            // Entity.Fields is rebuilt before the re-render so the code and description selects
            // and the field count no longer include the deleted field.
            UpdateFieldsVariable();
            StateHasChanged();
        }
    }



    /// <summary>
    /// Same stepping as MoveFieldUp but on Entity.FieldGroups; UpdateFieldsVariable then re-sorts
    /// Entity.Fields because group position is its first sort key.
    /// </summary>
    private void MoveFieldGroupUp(EntityFieldGroupEditViewModel fieldGroup)
    {
        var fieldGroupOrder = Entity.FieldGroups.IndexOf(fieldGroup);

        if (fieldGroupOrder > 0)
        {
            fieldGroupOrder--;
        }

        Entity.FieldGroups.Remove(fieldGroup);
        Entity.FieldGroups.Insert(fieldGroupOrder, fieldGroup);

        UpdateFieldsVariable();
    }

    private void MoveFieldGroupDown(EntityFieldGroupEditViewModel fieldGroup)
    {
        var fieldGroupOrder = Entity.FieldGroups.IndexOf(fieldGroup);
        // As in MoveFieldDown, the group is removed before the bound check, so the last group is
        // reinserted where it was.
        Entity.FieldGroups.Remove(fieldGroup);

        if (fieldGroupOrder < Entity.FieldGroups.Count)
        {
            fieldGroupOrder++;
        }

        Entity.FieldGroups.Insert(fieldGroupOrder, fieldGroup);
        UpdateFieldsVariable();
    }

    /// <summary>
    /// Declared async void, so the click handler gets no task to wait on and the modal opens only
    /// once the HTTP request has completed.
    /// </summary>
    private async void OpenEditFieldGroupModal(EntityFieldGroupEditViewModel fieldGroup)
    {
        // Deep copy for the modal, so the listed group changes only when UpdateFieldGroup copies
        // values back.
        var editFieldGroup = JsonSerializer.Deserialize<EntityFieldGroupEditViewModel>(JsonSerializer.Serialize(fieldGroup));

        // Fetches this group's permission settings from the API, then replaces their Permissions
        // with the group's in-memory Permissions so changes saved earlier in this form show in the
        // modal; First needs the group to still be in Entity.FieldGroups.
        var defaultPermissions = await Http.GetFromJsonAsync<FieldGroupPermissionsSettingsEditViewModel>($"/api/field-group-permissions/{fieldGroup.FieldGroupId.Value}");
        defaultPermissions.Permissions = Entity.FieldGroups.First(x => x.FieldGroupId == fieldGroup.FieldGroupId).Permissions;
        EditFieldGroupModal.Open(
            editFieldGroup, defaultPermissions);
    }

    /// <summary>
    /// Like the edit variant, but the modal works on Entity.NewFieldGroup itself and the fetched
    /// permissions are passed on unchanged.
    /// </summary>
    private async void OpenNewFieldGroupModal()
    {
        var defaultPermissions = await Http.GetFromJsonAsync<FieldGroupPermissionsSettingsEditViewModel>($"/api/field-group-permissions/{Guid.Empty}");
        NewFieldGroupModal.Open(
            Entity.NewFieldGroup, defaultPermissions);
    }

    /// <summary>
    /// Clones the saved group, gives it a new id, appends it after the existing groups, and
    /// registers an empty field list under its lowercase id so field lookups and RenderFields find
    /// the key.
    /// </summary>
    public void AddNewFieldGroup(EntityFieldGroupEditViewModel fieldGroup)
    {
        var newFieldGroup = JsonSerializer.Deserialize<EntityFieldGroupEditViewModel>(JsonSerializer.Serialize(fieldGroup));
        newFieldGroup.FieldGroupId = Guid.NewGuid();
        Entity.FieldGroups.Add(newFieldGroup);

        FieldsByGroup[newFieldGroup.FieldGroupId.ToString().ToLower()] = new List<EntityFieldEditViewModel>();
    }

    /// <summary>
    /// Copies name, order value, anonymous flag and permissions onto the stored group that has the
    /// same id; First throws if no group matches.
    /// </summary>
    public void UpdateFieldGroup(EntityFieldGroupEditViewModel fieldGroup)
    {
        var editFieldGroup = Entity.FieldGroups.First(x => x.FieldGroupId == fieldGroup.FieldGroupId);
        editFieldGroup.FieldGroupName = fieldGroup.FieldGroupName;
        editFieldGroup.FieldGroupOrder = fieldGroup.FieldGroupOrder;
        editFieldGroup.CanBeFilledAnonymously = fieldGroup.CanBeFilledAnonymously;
        editFieldGroup.Permissions = fieldGroup.Permissions;
    }

    /// <summary>
    /// A group that still has fields cannot be deleted; the lookup uses the lowercase id key
    /// created in OnParametersSetAsync or AddNewFieldGroup.
    /// </summary>
    public void OpenConfirmRemoveFieldGroupModal(EntityFieldGroupEditViewModel fieldGroup)
    {
        if (FieldsByGroup[fieldGroup.FieldGroupId.ToString().ToLower()].Any())
        {
            InformationModal.Open("Cannot Delete Field Group", "The field group you are trying to delete still has fields in it. Please move or delete fields in this group before trying again!");
            return;
        }

        ConfirmModal.Open(
            "Delete field group",
            "Please confirm if you want to delete this field group?",
            obj => RemoveFieldGroup(fieldGroup));
    }

    public void RemoveFieldGroup(EntityFieldGroupEditViewModel fieldGroup)
    {
        // Finds the group by id; an id not in the list is ignored and nothing re-renders.
        var index = Entity.FieldGroups.FindIndex(x => x.FieldGroupId == fieldGroup.FieldGroupId);

        if (index >= 0)
        {
            Entity.FieldGroups.RemoveAt(index);
            // The group's key goes too, and a new field defaults to the first group left, as on load.
            FieldsByGroup.Remove(fieldGroup.FieldGroupId.ToString().ToLower());
            // First needs a remaining group; RenderFieldGroups shows the Delete link only while
            // more than one group exists, so one is always left.
            Entity.NewField.FieldGroupId = Entity.FieldGroups.First().FieldGroupId.ToString().ToLower();
            StateHasChanged();
        }
    }

    public void OpenAddRestrictionModal()
    {
        // Opens with Entity.NewEntityLinkRestriction itself, not a copy.
        NewEntityLinkRestrictionModal.Open(Entity.NewEntityLinkRestriction);
    }

    public void OpenEditRestrictionModal(EntityLinkRestrictionViewModel model)
    {
        // Passes the listed restriction object itself; UpdateEntityLinkRestriction then writes the
        // count onto the stored restriction found by EntityIdRestricted.
        EditEntityLinkRestrictionModal.Open(model);
    }

    /// <summary>
    /// Works as an upsert keyed on EntityIdRestricted: an existing restriction for that entity only
    /// gets the new LinkRestrictionCount, otherwise the object is added. Example: a restriction for
    /// entity X with count 2, followed by adding X with count 5, leaves one row for X with count 5.
    /// </summary>
    public void AddNewEntityLinkRestriction(EntityLinkRestrictionViewModel viewModel)
    {
        if (Entity.EntityLinkRestrictions.Any(r => r.EntityIdRestricted == viewModel.EntityIdRestricted))
        {
            Entity.EntityLinkRestrictions.First(r => r.EntityIdRestricted == viewModel.EntityIdRestricted).LinkRestrictionCount = viewModel.LinkRestrictionCount;
        }
        else
        {
            // The object from the modal is stored as it is, without a copy.
            Entity.EntityLinkRestrictions.Add(viewModel);
        }

        StateHasChanged();
    }

    public void UpdateEntityLinkRestriction(EntityLinkRestrictionViewModel viewModel)
    {
        // First throws if no stored restriction has this EntityIdRestricted.
        var editEntityLinkRestriction = Entity.EntityLinkRestrictions.First(x => x.EntityIdRestricted == viewModel.EntityIdRestricted);
        editEntityLinkRestriction.LinkRestrictionCount = viewModel.LinkRestrictionCount;

        StateHasChanged();
    }

    public void RemoveEntityLinkRestriction(EntityLinkRestrictionViewModel viewModel)
    {
        // List.Remove matches through the type's Equals, so the argument must be the object held
        // in the list, which is what the Delete link passes.
        Entity.EntityLinkRestrictions.Remove(viewModel);
        StateHasChanged();
    }

    /// <summary>
    /// Builds the whole component by hand. Sequence numbers are fixed literals so the renderer can
    /// match frames between renders, and the helper methods wrap their output in regions so each
    /// can restart its own numbering at 0.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Until a parent supplies Entity nothing is drawn and no modal reference is captured.
        if (Entity == null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "panel panel-default ga-overview-panel mb-2");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "panel-heading");
        // The heading text depends on whether the entity already has an id.
        builder.AddContent(4, Entity.EntityId.HasValue ? Localization.GetString(LocalizeKeys.EditEntity) : Localization.GetString(LocalizeKeys.NewEntity));
        builder.CloseElement();
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "panel-body");
        builder.OpenComponent<EditForm>(7);
        builder.AddAttribute(8, "EditContext", EditContext);
        // The EditForm's ChildContent ignores the context it is given and renders
        // RenderFormContent, which reads Entity directly.
        builder.AddAttribute(9, "ChildContent", (RenderFragment<EditContext>)(context => RenderFormContent));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // Three FieldEditModal instances share one helper; the new and copy modals save through
        // AddNewField and get ScrollToBottomOnSave true, the edit modal saves through UpdateField
        // and gets false.
        RenderFieldEditModal(builder, 10, AddNewField, true, value => NewModal = (FieldEditModal)value);
        RenderFieldEditModal(builder, 11, UpdateField, false, value => EditModal = (FieldEditModal)value);
        RenderFieldEditModal(builder, 12, AddNewField, true, value => CopyModal = (FieldEditModal)value);

        // Each modal's reference is captured into its property here, so an Open call made before
        // the first render would meet a null property.
        builder.OpenComponent<FieldGroupEditModal>(13);
        builder.AddAttribute(14, "OnSave", EventCallback.Factory.Create<EntityFieldGroupEditViewModel>(this, AddNewFieldGroup));
        builder.AddComponentReferenceCapture(15, value => NewFieldGroupModal = (FieldGroupEditModal)value);
        builder.CloseComponent();
        builder.OpenComponent<FieldGroupEditModal>(16);
        builder.AddAttribute(17, "OnSave", EventCallback.Factory.Create<EntityFieldGroupEditViewModel>(this, UpdateFieldGroup));
        builder.AddComponentReferenceCapture(18, value => EditFieldGroupModal = (FieldGroupEditModal)value);
        builder.CloseComponent();

        builder.OpenComponent<EntityLinkRestrictionModal>(19);
        builder.AddAttribute(20, "OnSave", EventCallback.Factory.Create<EntityLinkRestrictionViewModel>(this, AddNewEntityLinkRestriction));
        builder.AddComponentReferenceCapture(21, value => NewEntityLinkRestrictionModal = (EntityLinkRestrictionModal)value);
        builder.CloseComponent();
        builder.OpenComponent<EntityLinkRestrictionModal>(22);
        builder.AddAttribute(23, "OnSave", EventCallback.Factory.Create<EntityLinkRestrictionViewModel>(this, UpdateEntityLinkRestriction));
        builder.AddComponentReferenceCapture(24, value => EditEntityLinkRestrictionModal = (EntityLinkRestrictionModal)value);
        builder.CloseComponent();

        // ConfirmModal and InformationModal get no OnSave; the action to run is passed with each
        // Open call instead.
        builder.OpenComponent<ConfirmModal>(25);
        builder.AddComponentReferenceCapture(26, value => ConfirmModal = (ConfirmModal)value);
        builder.CloseComponent();
        builder.OpenComponent<InformationModal>(27);
        builder.AddComponentReferenceCapture(28, value => InformationModal = (InformationModal)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// Content of the EditForm: the validator, a row holding the audit link, and five collapsable
    /// sections.
    /// </summary>
    private void RenderFormContent(RenderTreeBuilder builder)
    {
        // Sits inside the EditForm, which supplies its EditContext as a cascading value, so the
        // validation messages shown below come from EntityEditViewModelValidator.
        builder.OpenComponent<FluentValidator<EntityEditViewModelValidator>>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "row");
        builder.AddMarkupContent(3, "<div class=\"col-md-11\"></div>");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-md-1 d-flex justify-content-end");
        // The audit link opens in a new tab and is drawn only for a saved entity that has an
        // EntityId.
        if (Entity.EntityId.HasValue)
        {
            builder.OpenElement(6, "a");
            builder.AddAttribute(7, "class", "audit-link");
            builder.AddAttribute(8, "href", "/entity/" + Entity.EntityId.ToString() + "/audit");
            builder.AddAttribute(9, "target", "_blank");
            builder.AddMarkupContent(10, "<img src=\"data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7\" title=\"Audit link\">");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // The bool sets InitialCollapsedState; null leaves the attribute out so CollapsableSection
        // keeps its own default.
        RenderSection(builder, 11, "Entity Metadata", "entityMetadata", false, RenderEntityMetadata);
        RenderSection(builder, 12, "Field Groups", "fieldGroups", null, RenderFieldGroups);
        RenderSection(builder, 13, "Fields", "fields", null, RenderFields);
        RenderSection(builder, 14, "Linking Options", "linkingOptions", false, RenderLinkingOptions);
        RenderSection(builder, 15, "Email Options", "emailOptions", true, RenderEmailOptions);
    }

    /// <summary>
    /// Metadata inputs bind to Entity properties through Value, ValueChanged and ValueExpression,
    /// the three attributes a Blazor input component needs to update the model and to find its
    /// validation messages.
    /// </summary>
    private void RenderEntityMetadata(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group");
        builder.AddMarkupContent(2, "<label for=\"entity-name\" title=\"Name of the Entity\">Entity Name</label>");
        builder.OpenComponent<InputText>(3);
        builder.AddAttribute(4, "name", "entity-name");
        builder.AddAttribute(5, "class", "form-control");
        builder.AddAttribute(6, "Value", Entity.EntityName);
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Entity.EntityName = value));
        builder.AddAttribute(8, "ValueExpression", (Expression<Func<string>>)(() => Entity.EntityName));
        builder.CloseComponent();
        RenderValidationMessage(builder, 9, () => Entity.EntityName);
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "form-group");
        RenderLabel(builder, 12, "active-status", "Status of this Entity", Localization.GetString(LocalizeKeys.EntityStatus));
        // ListItemOptions puts a blank option before the entity's statuses.
        RenderInputSelect(builder, 13, "active-status", Entity.ActiveStatus, value => Entity.ActiveStatus = value, () => Entity.ActiveStatus, ListItemOptions(Entity.ActiveStatuses));
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "form-group");
        builder.AddMarkupContent(16, "<label for=\"category\" title=\"Category in which the Entity belongs\">Category</label>");
        RenderInputSelect(builder, 17, "category", Entity.CategoryId, value => Entity.CategoryId = value, () => Entity.CategoryId, ListItemOptions(Entity.Categories));
        RenderValidationMessage(builder, 18, () => Entity.CategoryId);
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "form-group");
        builder.AddMarkupContent(21, "<label for=\"category-order\" title=\"The order in which the entity appears under the category\">Category Order</label>");
        builder.OpenComponent<InputNumber<int>>(22);
        builder.AddAttribute(23, "name", "category-order");
        builder.AddAttribute(24, "type", "number");
        builder.AddAttribute(25, "class", "form-control");
        builder.AddAttribute(26, "Value", Entity.CategoryOrder);
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Entity.CategoryOrder = value));
        builder.AddAttribute(28, "ValueExpression", (Expression<Func<int>>)(() => Entity.CategoryOrder));
        builder.CloseComponent();
        RenderValidationMessage(builder, 29, () => Entity.CategoryOrder);
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "form-group");
        RenderLabel(builder, 32, "allow-anonymous-submission", "Whether this form can have anonymous submissions", Localization.GetString(LocalizeKeys.AllowAnonymousSubmissions));
        RenderInputCheckbox(builder, 33, "allow-anonymous-submission", Entity.AllowAnonymousSubmissions, value => Entity.AllowAnonymousSubmissions = value, () => Entity.AllowAnonymousSubmissions);
        // The anonymous-submission link appears only while the checkbox is on and is built from
        // the current EntityId.
        if (Entity.AllowAnonymousSubmissions)
        {
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "row");
            builder.OpenElement(36, "a");
            builder.AddAttribute(37, "href", "anonymous/create/" + Entity.EntityId.ToString());
            builder.AddContent(38, "anonymous/create/" + Entity.EntityId.ToString());
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();

        // This block is drawn only when AppSettingsService.Settings.IxratraModuleIntegration is
        // true.
        if (AppSettingsService.Settings.IxratraModuleIntegration)
        {
            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "form-group");
            RenderLabel(builder, 41, "bypass-centre-and-ev-permissions", "Whether this form bypasses Centre and EV Link requirements", Localization.GetString(LocalizeKeys.BypassEvCentreLinkPermissions));
            RenderInputCheckbox(builder, 42, "bypass-centre-and-ev-permissions", Entity.BypassEvCentreLinkPermissions, value => Entity.BypassEvCentreLinkPermissions = value, () => Entity.BypassEvCentreLinkPermissions);
            if (Entity.BypassEvCentreLinkPermissions)
            {
                builder.AddMarkupContent(43, "<div class=\"row\"><div class=\"col-auto\"><h3>By setting this to true, Centres and EV user will be able to see any record Monarch gives them permission to without the need for a linked Centre/Site</h3></div></div>");
            }
            builder.CloseElement();
        }

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "form-group");
        RenderLabel(builder, 46, "show-system-fields", "Whether to show the system fields", Localization.GetString(LocalizeKeys.ShowSystemFields));
        RenderInputCheckbox(builder, 47, "show-system-fields", Entity.ShowSystemFields, value => Entity.ShowSystemFields = value, () => Entity.ShowSystemFields);
        builder.CloseElement();
    }

    /// <summary>
    /// Lists groups in Entity.FieldGroups order with move arrows and Edit and Delete links.
    /// </summary>
    private void RenderFieldGroups(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row mb-2");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-md-3");
        RenderButton(builder, 4, "btn btn-primary btn-sm float-right", OpenNewFieldGroupModal, "Add New Field Group");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(5, "table");
        builder.AddAttribute(6, "class", "table table-striped table-hover");
        builder.AddMarkupContent(7, "<thead><tr><th class=\"col\">Name</th><th class=\"col-sm-1\"></th><th class=\"col-sm-1\"></th><th class=\"col-sm-1\"></th></tr></thead>");
        builder.OpenElement(8, "tbody");
        foreach (var fieldGroup in Entity.FieldGroups)
        {
            builder.OpenElement(9, "tr");
            builder.OpenElement(10, "td");
            builder.AddAttribute(11, "class", "col");
            builder.AddContent(12, fieldGroup.FieldGroupName);
            builder.CloseElement();

            builder.OpenElement(13, "td");
            builder.AddAttribute(14, "class", "col-sm-1");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "d-flex");
            // The up arrow is hidden on the first row and the down arrow on the last, judged by
            // each group's index in Entity.FieldGroups.
            RenderMoveLink(builder, 17, Entity.FieldGroups.IndexOf(fieldGroup) == 0, "oi-chevron-top", () => MoveFieldGroupUp(fieldGroup));
            RenderMoveLink(builder, 18, Entity.FieldGroups.IndexOf(fieldGroup) == Entity.FieldGroups.Count - 1, "oi-chevron-bottom", () => MoveFieldGroupDown(fieldGroup));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(19, "td");
            builder.AddAttribute(20, "class", "col-sm-1");
            builder.AddAttribute(21, "colspan", "2");
            builder.OpenElement(22, "div");
            RenderActionLink(builder, 23, "Edit", () => OpenEditFieldGroupModal(fieldGroup));
            // Delete is offered only while more than one group exists, which keeps the First call
            // in RemoveFieldGroup valid.
            if (Entity.FieldGroups.Count != 1)
            {
                builder.OpenElement(24, "div");
                builder.AddContent(25, "|");
                RenderActionLink(builder, 26, "Delete", () => OpenConfirmRemoveFieldGroupModal(fieldGroup));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        // The footer row appears only when there are no groups at all.
        if (Entity.FieldGroups.Count == 0)
        {
            builder.AddMarkupContent(27, "<tfoot><tr><td colspan=\"3\"><p>No Data</p></td></tr></tfoot>");
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Shows fields under a header row per group, in Entity.FieldGroups order and then each group's
    /// list order, with check marks, move arrows and Copy, Edit and Delete links.
    /// </summary>
    private void RenderFields(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row mb-2");
        builder.AddMarkupContent(2, "<div class=\"col-md-9\"><h4>Entity Fields</h4></div>");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-md-3");
        RenderButton(builder, 5, "btn btn-primary btn-sm float-right", OpenNewFieldModal, "Add New");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(6, "table");
        builder.AddAttribute(7, "class", "table table-striped table-hover");
        builder.AddMarkupContent(8, "<thead><tr><th class=\"col\">Section</th><th class=\"col\">Name</th><th class=\"col-sm-2\">Data Type</th><th class=\"col-sm-1\">Email</th><th class=\"col-sm-1\">Status</th><th class=\"col-sm-1\">Dash</th><th class=\"col-sm-1\">Doc Uploads</th><th class=\"col-sm-1\"></th><th class=\"col-sm-2\"></th></tr></thead>");
        builder.OpenElement(9, "tbody");
        foreach (var fieldGroup in Entity.FieldGroups)
        {
            builder.OpenElement(10, "tr");
            builder.OpenElement(11, "td");
            builder.AddAttribute(12, "class", "col");
            builder.AddAttribute(13, "colspan", "9");
            builder.AddContent(14, fieldGroup.FieldGroupName);
            builder.CloseElement();
            builder.CloseElement();

            var groupKey = fieldGroup.FieldGroupId.ToString().ToLower();
            // A group with no key in FieldsByGroup is drawn as a header row only.
            if (FieldsByGroup.ContainsKey(groupKey))
            {
                var groupFields = FieldsByGroup[groupKey];

                if (groupFields.Count == 0)
                {
                    // An empty group still gets a row saying it has no fields.
                    builder.AddMarkupContent(15, "<tr><td colspan=\"9\"><div class=\"col-md-2\"></div><div class=\"col-md-1\"><p>No Fields in Group</p></div></td></tr>");
                }

                foreach (var field in groupFields)
                {
                    builder.OpenElement(16, "tr");
                    builder.AddMarkupContent(17, "<td class=\"col\"></td>");
                    builder.OpenElement(18, "td");
                    builder.AddAttribute(19, "class", "col");
                    builder.AddContent(20, field.FieldName);
                    builder.CloseElement();
                    builder.OpenElement(21, "td");
                    builder.AddAttribute(22, "class", "col-sm-2");
                    // The Data Type column shows the text of the item in Entity.DataTypes whose id
                    // matches the field's DataTypeId.
                    builder.AddContent(23, ListItemHelper.GetText(Entity.DataTypes, field.DataTypeId));
                    builder.CloseElement();
                    RenderCheckMark(builder, 24, field.IsExternalEmailAddress);
                    RenderCheckMark(builder, 25, field.SendEmailWhenStatusSetToClosed);
                    RenderCheckMark(builder, 26, field.ShowOnDashboard);
                    RenderCheckMark(builder, 27, field.AllowDocumentUploads);

                    builder.OpenElement(28, "td");
                    builder.AddAttribute(29, "class", "col-sm-1");
                    builder.OpenElement(30, "div");
                    builder.AddAttribute(31, "class", "d-flex");
                    // Field arrows pass true, so each click rebuilds Entity.Fields; visibility is
                    // judged within the group, so each group's first and last field each hide one
                    // arrow.
                    RenderMoveLink(builder, 32, groupFields.IndexOf(field) == 0, "oi-chevron-top", () => MoveFieldUp(field, true));
                    RenderMoveLink(builder, 33, groupFields.IndexOf(field) == groupFields.Count - 1, "oi-chevron-bottom", () => MoveFieldDown(field, true));
                    builder.CloseElement();
                    builder.CloseElement();

                    builder.OpenElement(34, "td");
                    builder.AddAttribute(35, "class", "col-sm-2");
                    RenderActionLink(builder, 36, "Copy", () => OpenCopyFieldModal(field));
                    builder.AddContent(37, "|");
                    RenderActionLink(builder, 38, "Edit", () => OpenEditFieldModal(field));
                    builder.AddContent(39, "|");
                    // Passes the current code and description selections so the delete can be
                    // refused for either.
                    RenderActionLink(builder, 40, "Delete", () => OpenConfirmRemoveModal(field, Entity.EntityCodeField, Entity.EntityDescriptionField));
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
        }
        builder.CloseElement();
        builder.CloseElement();
        // Empty anchor placed after the table and before the optional second Add New button.
        builder.AddMarkupContent(41, "<div id=\"bottomAnchor\"></div>");

        // A second Add New button appears below the table once the entity has ten or more fields
        // in total; its element reference is stored in ReferenceToInputControl.
        if (Entity.Fields.Count >= 10)
        {
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "row mb-2");
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "col");
            builder.OpenElement(46, "button");
            builder.AddAttribute(47, "class", "btn btn-primary btn-sm float-right");
            builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenNewFieldModal));
            builder.AddEventPreventDefaultAttribute(49, "onclick", true);
            builder.AddElementReferenceCapture(50, value => ReferenceToInputControl = value);
            builder.AddContent(51, "Add New");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Linking section: the linkable checkbox, the code and description field selects while
    /// linkable, and the restriction table.
    /// </summary>
    private void RenderLinkingOptions(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group");
        builder.AddMarkupContent(2, "<h4>Entity Linking Options</h4>");
        builder.AddMarkupContent(3, "<label for=\"is-entity-linkable\" title=\"Whether to allow this entity to be linked to other entities\">Make Entity linkable</label>");
        RenderInputCheckbox(builder, 4, "is-entity-linkable", Entity.IsEntityLinkable, value => Entity.IsEntityLinkable = value, () => Entity.IsEntityLinkable);

        // The two selects exist only while the entity is linkable; their stored values stay on
        // Entity when the box is cleared.
        if (Entity.IsEntityLinkable)
        {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "col-md-6");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "form-group");
            builder.AddMarkupContent(11, "<label for=\"entity-code-field\" title=\"Entity Code Field\">Entity Code Field</label>");
            // FieldOptions lists every field by FieldId with its name, so the stored value is a
            // FieldId string, the form OpenConfirmRemoveModal compares against.
            RenderInputSelect(builder, 12, "entity-code-field", Entity.EntityCodeField, value => Entity.EntityCodeField = value, () => Entity.EntityCodeField, FieldOptions());
            RenderValidationMessage(builder, 13, () => Entity.EntityCodeField);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col-md-6");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "form-group");
            builder.AddMarkupContent(18, "<label for=\"entity-code-field\" title=\"Entity Description Field\">Entity Description Field</label>");
            RenderInputSelect(builder, 19, "entity-code-field", Entity.EntityDescriptionField, value => Entity.EntityDescriptionField = value, () => Entity.EntityDescriptionField, FieldOptions());
            RenderValidationMessage(builder, 20, () => Entity.EntityDescriptionField);
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "form-group");
        builder.AddMarkupContent(23, "<h4>Link Restrictions</h4>");
        builder.OpenElement(24, "table");
        builder.AddAttribute(25, "class", "table");
        builder.OpenElement(26, "thead");
        builder.OpenElement(27, "tr");
        builder.AddMarkupContent(28, "<th>Entity</th>");
        builder.AddMarkupContent(29, "<th># Links Allowed</th>");
        builder.OpenElement(30, "th");
        RenderButton(builder, 31, "btn btn-primary btn-sm", OpenAddRestrictionModal, "Add");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        foreach (var restriction in Entity.EntityLinkRestrictions)
        {
            builder.OpenElement(32, "tr");
            builder.OpenElement(33, "td");
            builder.AddContent(34, restriction.EntityRestrictedName);
            builder.CloseElement();
            builder.OpenElement(35, "td");
            builder.AddContent(36, restriction.LinkRestrictionCount);
            builder.CloseElement();
            builder.OpenElement(37, "td");
            builder.OpenElement(38, "div");
            // Delete removes a restriction at once with no confirmation, unlike fields and groups.
            RenderActionLink(builder, 39, "Edit", () => OpenEditRestrictionModal(restriction));
            builder.AddContent(40, "|");
            RenderActionLink(builder, 41, "Delete", () => RemoveEntityLinkRestriction(restriction));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        if (!Entity.EntityLinkRestrictions.Any())
        {
            builder.AddMarkupContent(42, "<tfoot><td colspan=\"0\">No Link Restrictions</td></tfoot>");
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Email section: one checkbox per trigger type, two on/off settings, the notification address
    /// and two template selects.
    /// </summary>
    private void RenderEmailOptions(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group");
        RenderLabel(builder, 2, "trigger-email", null, Localization.GetString(LocalizeKeys.TriggerEmail));
        foreach (var trigger in Entity.TriggerEmailTypes)
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "form-check");
            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "class", "form-check-input");
            builder.AddAttribute(7, "name", "trigger-email-" + trigger.Text);
            builder.AddAttribute(8, "type", "checkbox");
            builder.AddAttribute(9, "id", trigger.Id);
            // onclick only forces a re-render; onchange with CreateBinder writes the parsed bool
            // into trigger.IsSelected, and SetUpdatesAttributeName tells the renderer that the
            // browser changes the checked attribute, as generated bind code does.
            builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => handleClick(trigger)));
            builder.AddAttribute(11, "checked", BindConverter.FormatValue(trigger.IsSelected));
            builder.AddAttribute(12, "onchange", EventCallback.Factory.CreateBinder(this, (bool value) => trigger.IsSelected = value, trigger.IsSelected));
            builder.SetUpdatesAttributeName("checked");
            builder.CloseElement();
            builder.OpenElement(13, "label");
            builder.AddAttribute(14, "class", "form-check-label");
            builder.AddAttribute(15, "for", "trigger-email-" + trigger.Text);
            builder.AddAttribute(16, "title", "The type of change that will trigger the sending of an email");
            builder.AddContent(17, trigger.Text);
            builder.CloseElement();
            builder.CloseElement();
        }
        // These two checkboxes use the same manual binding through RenderEmailCheck but write to
        // Entity properties.
        RenderEmailCheck(builder, 18, "trigger-email-on-assignment", Entity.EmailUsersOnAssignment, value => Entity.EmailUsersOnAssignment = value, "Email users on assignment");
        RenderEmailCheck(builder, 19, "notify-assignees-on-update", Entity.EmailAssigneesOnUpdates, value => Entity.EmailAssigneesOnUpdates = value, "Email assigned users when record is saved");
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "form-group");
        RenderLabel(builder, 22, "email-to", "The email address of a user that will be notified whenany changes are made to this entity", Localization.GetString(LocalizeKeys.EmailTo));
        builder.OpenComponent<InputText>(23);
        builder.AddAttribute(24, "name", "email-to");
        builder.AddAttribute(25, "class", "form-control");
        builder.AddAttribute(26, "Value", Entity.EmailTo);
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Entity.EmailTo = value));
        builder.AddAttribute(28, "ValueExpression", (Expression<Func<string>>)(() => Entity.EmailTo));
        builder.CloseComponent();
        RenderValidationMessage(builder, 29, () => Entity.EmailTo);
        builder.CloseElement();

        builder.OpenElement(30, "div");
        builder.AddAttribute(31, "class", "form-group");
        RenderLabel(builder, 32, "internal-template", "Internal Email Template", Localization.GetString(LocalizeKeys.InternalEmailTemplate));
        // EmailTemplateOptions starts with a Default System Template option whose value is empty.
        RenderInputSelect(builder, 33, "internal-template", Entity.InternalEmailTemplate, value => Entity.InternalEmailTemplate = value, () => Entity.InternalEmailTemplate, EmailTemplateOptions());
        builder.CloseElement();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "form-group");
        RenderLabel(builder, 36, "external-template", "External Email Template", Localization.GetString(LocalizeKeys.ExternalEmailTemplate));
        RenderInputSelect(builder, 37, "external-template", Entity.ExternalEmailTemplate, value => Entity.ExternalEmailTemplate = value, () => Entity.ExternalEmailTemplate, EmailTemplateOptions());
        builder.CloseElement();
    }

    /// <summary>
    /// Wraps content in a CollapsableSection inside a region, so the caller's single sequence
    /// number covers the whole section.
    /// </summary>
    private void RenderSection(RenderTreeBuilder builder, int sequence, string title, string anchorId, bool? initialCollapsedState, RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<CollapsableSection>(0);
        builder.AddAttribute(1, "Title", title);
        builder.AddAttribute(2, "AnchorId", anchorId);
        if (initialCollapsedState.HasValue)
        {
            builder.AddAttribute(3, "InitialCollapsedState", initialCollapsedState.Value);
        }
        builder.AddAttribute(4, "ChildContent", content);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds one FieldEditModal with the current data types and group list; onSave is wrapped in an
    /// EventCallback whose receiver is this component, so the component re-renders after each save.
    /// </summary>
    private void RenderFieldEditModal(RenderTreeBuilder builder, int sequence, Action<EntityFieldEditViewModel> onSave, bool scrollToBottomOnSave, Action<object> captureReference)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<FieldEditModal>(0);
        builder.AddAttribute(1, "DataTypes", Entity.DataTypes);
        builder.AddAttribute(2, "FieldGroups", FieldGroupListItems());
        builder.AddAttribute(3, "OnSave", EventCallback.Factory.Create(this, onSave));
        builder.AddAttribute(4, "ScrollToBottomOnSave", scrollToBottomOnSave);
        builder.AddComponentReferenceCapture(5, captureReference);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Group choices for the field modals; Guid.ToString gives lowercase text, which matches the
    /// lowercase keys built for groups.
    /// </summary>
    private List<ListItemString> FieldGroupListItems()
    {
        return Entity.FieldGroups
            .Select(fg => new ListItemString
            {
                Id = fg.FieldGroupId.ToString(),
                Text = fg.FieldGroupName
            })
            .ToList();
    }

    private static void RenderLabel(RenderTreeBuilder builder, int sequence, string forId, string title, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "for", forId);
        builder.AddAttribute(2, "title", title);
        builder.AddContent(3, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Select bound to a string property; its options come from a RenderFragment such as
    /// ListItemOptions, FieldOptions or EmailTemplateOptions.
    /// </summary>
    private void RenderInputSelect(RenderTreeBuilder builder, int sequence, string name, string value, Action<string> setValue, Expression<Func<string>> valueExpression, RenderFragment options)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<InputSelect<string>>(0);
        builder.AddAttribute(1, "name", name);
        builder.AddAttribute(2, "class", "form-control");
        builder.AddAttribute(3, "Value", value);
        builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.AddAttribute(5, "ValueExpression", valueExpression);
        builder.AddAttribute(6, "ChildContent", options);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Checkbox bound to a bool property through the same Value, ValueChanged and ValueExpression
    /// triple as the other inputs.
    /// </summary>
    private void RenderInputCheckbox(RenderTreeBuilder builder, int sequence, string name, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<InputCheckbox>(0);
        builder.AddAttribute(1, "name", name);
        builder.AddAttribute(2, "Value", value);
        builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.AddAttribute(4, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Shows validation messages for the property named by the expression; TValue is inferred from
    /// the expression's property type.
    /// </summary>
    private static void RenderValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> forField)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<ValidationMessage<TValue>>(0);
        builder.AddAttribute(1, "For", forField);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Builds the same checkbox markup as the trigger list, bound through CreateBinder to setValue
    /// with the current value.
    /// </summary>
    private void RenderEmailCheck(RenderTreeBuilder builder, int sequence, string name, bool value, Action<bool> setValue, string labelText)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-check");
        builder.OpenElement(2, "input");
        builder.AddAttribute(3, "class", "form-check-input");
        builder.AddAttribute(4, "name", name);
        builder.AddAttribute(5, "type", "checkbox");
        builder.AddAttribute(6, "id", Guid.NewGuid());
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => handleClick(new ListItemString())));
        builder.AddAttribute(8, "checked", BindConverter.FormatValue(value));
        builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
        builder.SetUpdatesAttributeName("checked");
        builder.CloseElement();
        builder.OpenElement(10, "label");
        builder.AddAttribute(11, "class", "form-check-label");
        builder.AddAttribute(12, "for", name);
        builder.AddAttribute(13, "title", "The type of change that will trigger the sending of an email");
        builder.AddContent(14, labelText);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Button whose click calls onClick with its default action prevented, so clicking it inside
    /// the EditForm does not submit the form.
    /// </summary>
    private void RenderButton(RenderTreeBuilder builder, int sequence, string cssClass, Action onClick, string text)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "class", cssClass);
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddEventPreventDefaultAttribute(3, "onclick", true);
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Link with an empty href; preventing the click's default stops the browser from following it,
    /// so only onClick runs.
    /// </summary>
    private void RenderActionLink(RenderTreeBuilder builder, int sequence, string text, Action onClick)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", "");
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddEventPreventDefaultAttribute(3, "onclick", true);
        builder.AddContent(4, text);
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Hidden arrows get Bootstrap's invisible class, which keeps their space, so arrows stay
    /// aligned from row to row.
    /// </summary>
    private void RenderMoveLink(RenderTreeBuilder builder, int sequence, bool hidden, string icon, Action onClick)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", "#");
        builder.AddAttribute(2, "class", "btn btn-sm " + (hidden ? "invisible" : ""));
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddEventPreventDefaultAttribute(4, "onclick", true);
        builder.AddMarkupContent(5, "<span class=\"oi " + icon + "\"></span>");
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Adds a centred cell holding a check icon as raw markup when isChecked, or an empty cell
    /// otherwise.
    /// </summary>
    private static void RenderCheckMark(RenderTreeBuilder builder, int sequence, bool isChecked)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "td");
        builder.AddAttribute(1, "class", "col-sm-1");
        builder.AddAttribute(2, "align", "center");
        builder.AddContent(3, (MarkupString)(isChecked ? "<span class= \"oi oi-check\"></span>" : ""));
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Option list from ListItemString items with a blank first option, so choosing nothing gives
    /// an empty value.
    /// </summary>
    private static RenderFragment ListItemOptions(List<ListItemString> items) => builder =>
    {
        builder.AddMarkupContent(0, "<option></option>");
        foreach (var item in items)
        {
            builder.OpenElement(1, "option");
            builder.AddAttribute(2, "value", item.Id);
            builder.AddContent(3, item.Text);
            builder.CloseElement();
        }
    };

    /// <summary>
    /// Lists Entity.Fields in their current order, each option's value being the FieldId.
    /// </summary>
    private RenderFragment FieldOptions() => builder =>
    {
        builder.AddMarkupContent(0, "<option></option>");
        foreach (var field in Entity.Fields)
        {
            builder.OpenElement(1, "option");
            builder.AddAttribute(2, "value", field.FieldId);
            builder.AddContent(3, field.FieldName);
            builder.CloseElement();
        }
    };

    private RenderFragment EmailTemplateOptions() => builder =>
    {
        builder.AddMarkupContent(0, "<option value>Default System Template</option>");
        foreach (var templateName in Entity.EmailTemplateNames)
        {
            builder.OpenElement(1, "option");
            builder.AddAttribute(2, "value", templateName);
            builder.AddContent(3, templateName);
            builder.CloseElement();
        }
    };
}
