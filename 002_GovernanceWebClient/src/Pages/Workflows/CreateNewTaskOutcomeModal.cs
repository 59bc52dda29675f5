/*
 * Renders a Blazor modal, built in C# render-tree code, for adding or editing one workflow step
 * outcome together with its optional automations. Open receives callbacks and data, loads field
 * groups and roles, and deep-copies any existing outcome into _model. It works out which
 * automation sections start enabled, then re-renders and opens the modal. Inputs write straight
 * into _model or into separate working automation objects. SaveTaskOutcome copies only the enabled
 * automations back onto _model and hands it to the saving callback. Set-permission rows are kept
 * in a local list that the grid pages through in memory.
 */
using GA.Shared.UI.Blazor;
using Governance.Utilities;
using Governance.Interfaces.Client;
using Governance.ViewModel;
using Governance.ViewModel.Identity;
using Governance.ViewModel.TCEViewModels;
using Governance.ViewModel.Workflows;
using Governance.Web.Components.Components;
using Governance.Web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Dynamic.Core;
using System.Text.Json;
using Governance.ViewModel.Records;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
public class CreateNewTaskOutcomeModal : ComponentBase
{
    /// <summary>
    /// Working copy of the outcome being edited. Open builds it by a JSON round trip, so edits
    /// never touch the caller's existingViewModel instance.
    /// </summary>
    private WorkflowTaskOutcomeViewModel _model = null!;
    /// <summary>
    /// Filled by the reference capture in BuildRenderTree and null until the first render, which is
    /// why Open, Save and Delete check it before use.
    /// </summary>
    private GaModalEdit _modal = null!;
    /// <summary>
    /// Captured only while the set-permission section is rendered, so it may be null.
    /// AddSetAPermissionAutomation and RemoveSetAPermissionAutomation call Reload through ?. for
    /// that reason.
    /// </summary>
    private GaDataGrid<SetPermissionTceViewModel> _setPermissionTceGrid = null!;
    /// <summary>
    /// Form entity of the step. When null, BuildAutomations renders nothing and
    /// _possibleFieldGroups is an empty list.
    /// </summary>
    private Guid? _formEntityId;

    /// <summary>
    /// Invoked with _model on save. It is a struct, so it needs no null check.
    /// </summary>
    private EventCallback<WorkflowTaskOutcomeViewModel> _onSaving;
    /// <summary>
    /// Nullable so callers can leave out deletion. HasValue false disables the modal's delete
    /// button.
    /// </summary>
    private EventCallback<WorkflowTaskOutcomeViewModel>? _onDelete;

    private string _taskTitle = null!;
    /// <summary>
    /// Options for the Resulting Step dropdown. Each Id is written into _model.ResultingTaskId.
    /// </summary>
    private List<ListItem> _availableTaskResults = null!;
    private string _modalTitle = null!;

    //automations
    private List<ListItemString> _associatedFormFields = new();
    /// <summary>
    /// Field groups of _formEntityId. Each Id is the string form of the group's Guid, which is what
    /// TargetIdMerge stores.
    /// </summary>
    private List<ListItemString> _possibleFieldGroups = new();
    private List<ListItem> _possibleRoles = new();
    /// <summary>
    /// Serves both as the permission-type dropdown data and as the lookup that turns a stored
    /// PermissionTypeId back into display text in the grid.
    /// </summary>
    private readonly List<ListItem> _permissionTypeOptions = new()
    {
        new ListItem
        {
            Id = Governance.Utilities.Constants.PermissionTypeId.View,
            Text = "Read Only"
        },
        new ListItem
        {
            Id = Governance.Utilities.Constants.PermissionTypeId.Modify,
            Text = "Modify"
        }
    };

    /// <summary>
    /// These three flags decide which automation blocks render. On save they also decide whether
    /// each automation is kept on _model or set to null.
    /// </summary>
    private bool _setPermissionsAutomationsEnabled;
    private bool _createCentreAutomationEnabled;
    private bool _createSiteAutomationEnabled;

    /// <summary>
    /// Working automation objects, edited by the dropdowns and attached to _model only by
    /// SaveTaskOutcome.
    /// </summary>
    private CreateCentreTceViewModel _onFormCreateCentreViewModel = new();
    private CreateSiteTceViewModel _onFormCreateSiteViewModel = new();
    private List<SetPermissionTceViewModel> _setPermissionViewModels = new();
    /// <summary>
    /// Row being composed in the set-permission inputs. It is replaced with a fresh instance after
    /// every Add attempt, so an added row is not edited further.
    /// </summary>
    private SetPermissionTceViewModel _newSetPermissionViewModelToAdd = new();

    [Inject]
    private UserDataService UserDataService { get; set; } = null!;

    [Inject]
    private EntityDataService EntityDataService { get; set; } = null!;

    /// <summary>
    /// Its Settings.IxratraModuleIntegration flag gates the centre and site automation blocks.
    /// </summary>
    [Inject]
    private IAppSettingsService AppSettingsService { get; set; } = null!;

    /// <summary>
    /// The modal gets its title, the save and delete callbacks, and BuildModalContent as its body.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GaModalEdit>(0);
        builder.AddAttribute(1, "Title", _modalTitle);
        builder.AddAttribute(2, "SaveCallback", EventCallback.Factory.Create(this, SaveTaskOutcome));
        builder.AddAttribute(3, "DeleteCallback", EventCallback.Factory.Create(this, DeleteTaskOutcome));
        // The delete button is disabled when Open was given no delete callback.
        builder.AddAttribute(4, "DeleteDisabled", !_onDelete.HasValue);
        builder.AddAttribute(5, "ChildContent", (RenderFragment)BuildModalContent);
        // Stores the rendered GaModalEdit so Open can show it and the callbacks can close it.
        builder.AddComponentReferenceCapture(6, modal => _modal = (GaModalEdit)modal);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each FieldChanged lambda writes the new value directly onto _model, so the model is already
    /// up to date when SaveTaskOutcome runs.
    /// </summary>
    private void BuildModalContent(RenderTreeBuilder builder)
    {
        // The step title is shown with no change callback, so nothing here writes it back.
        builder.OpenComponent<GaEntityField>(0);
        builder.AddAttribute(1, "ControlSize", ControlSize.Full);
        builder.AddAttribute(2, "Label", "Step Title");
        builder.AddAttribute(3, "Field", _taskTitle);
        builder.CloseComponent();

        builder.OpenComponent<GaTextInput>(4);
        builder.AddAttribute(5, "Mandatory", true);
        builder.AddAttribute(6, "ControlSize", ControlSize.Full);
        builder.AddAttribute(7, "Label", "Outcome Title");
        builder.AddAttribute(8, "Field", _model.WorkflowTaskOutcomeTitle);
        builder.AddAttribute(9, "FieldChanged", EventCallback.Factory.Create<string>(this, value => _model.WorkflowTaskOutcomeTitle = value));
        builder.CloseComponent();

        // The value type is Guid?, so clearing the dropdown stores null, meaning no resulting
        // step.
        builder.OpenComponent<GaDropdownInput<ListItem, Guid?>>(10);
        builder.AddAttribute(11, "ControlSize", ControlSize.Full);
        builder.AddAttribute(12, "Label", "Resulting Step");
        builder.AddAttribute(13, "Placeholder", "None");
        builder.AddAttribute(14, "Data", _availableTaskResults);
        builder.AddAttribute(15, "AllowClear", true);
        builder.AddAttribute(16, "TextProperty", "Text");
        builder.AddAttribute(17, "ValueProperty", "Id");
        builder.AddAttribute(18, "Field", _model.ResultingTaskId);
        builder.AddAttribute(19, "FieldChanged", EventCallback.Factory.Create<Guid?>(this, value => _model.ResultingTaskId = value));
        builder.CloseComponent();

        builder.OpenComponent<GaIntegerInput>(20);
        builder.AddAttribute(21, "Mandatory", true);
        builder.AddAttribute(22, "Label", "Display Order");
        builder.AddAttribute(23, "Field", _model.DisplayOrder);
        builder.AddAttribute(24, "FieldChanged", EventCallback.Factory.Create<int?>(this, value => _model.DisplayOrder = value));
        builder.CloseComponent();

        // AddCheckbox opens its own region, so this single sequence number covers the whole
        // checkbox.
        AddCheckbox(builder, 25, "Send email to next assigned user", _model.SendEmailOnSelection, value => _model.SendEmailOnSelection = value);

        // BuildAutomations runs again on every render. Ticking a checkbox therefore shows or hides
        // its block straight away, inside a section that starts collapsed.
        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "col-sm-12");
        builder.OpenComponent<CollapsableSection>(28);
        builder.AddAttribute(29, "Title", "Automations");
        builder.AddAttribute(30, "InitialCollapsedState", true);
        builder.AddAttribute(31, "ChildContent", (RenderFragment)BuildAutomations);
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Automations that need form fields only appear when the step has a form entity. Centre and
    /// site creation also need the IxratraModuleIntegration setting. Each sequence number is unique
    /// across the method, because the blocks are added or skipped conditionally.
    /// </summary>
    private void BuildAutomations(RenderTreeBuilder builder)
    {
        if (_formEntityId.HasValue)
        {
            AddCheckbox(builder, 0, "Enable locking of fields on outcome selected", _setPermissionsAutomationsEnabled, value => _setPermissionsAutomationsEnabled = value);
            // Unticking only hides the block. _setPermissionViewModels keeps its rows, so ticking
            // again before saving brings them back.
            if (_setPermissionsAutomationsEnabled)
            {
                BuildSetPermissionAutomations(builder, 1);
            }
        }

        // Centre creation needs both a form entity and the integration setting.
        if (_formEntityId.HasValue && AppSettingsService.Settings.IxratraModuleIntegration)
        {
            AddCheckbox(builder, 2, "Enable Creation of Centre on step outcome selected", _createCentreAutomationEnabled, value => _createCentreAutomationEnabled = value);
            if (_createCentreAutomationEnabled)
            {
                // Each dropdown stores the chosen form field Id, the string form of a FieldId,
                // into the matching centre property. Clearing a dropdown leaves that property
                // unmapped.
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "class", "row");
                AddFormFieldDropdown(builder, 5, "Centre Name Field", _onFormCreateCentreViewModel.CentreNameField, value => _onFormCreateCentreViewModel.CentreNameField = value);
                AddFormFieldDropdown(builder, 6, "Street 1 Field", _onFormCreateCentreViewModel.Street1Field, value => _onFormCreateCentreViewModel.Street1Field = value);
                AddFormFieldDropdown(builder, 7, "Street 2 Field", _onFormCreateCentreViewModel.Street2Field, value => _onFormCreateCentreViewModel.Street2Field = value);
                AddFormFieldDropdown(builder, 8, "Street 3 Field", _onFormCreateCentreViewModel.Street3Field, value => _onFormCreateCentreViewModel.Street3Field = value);
                AddFormFieldDropdown(builder, 9, "City Field", _onFormCreateCentreViewModel.CityField, value => _onFormCreateCentreViewModel.CityField = value);
                AddFormFieldDropdown(builder, 10, "County Field", _onFormCreateCentreViewModel.CountyField, value => _onFormCreateCentreViewModel.CountyField = value);
                AddFormFieldDropdown(builder, 11, "Country Field", _onFormCreateCentreViewModel.CountryField, value => _onFormCreateCentreViewModel.CountryField = value);
                AddFormFieldDropdown(builder, 12, "PostCode Field", _onFormCreateCentreViewModel.PostCodeField, value => _onFormCreateCentreViewModel.PostCodeField = value);
                AddFormFieldDropdown(builder, 13, "Title Field", _onFormCreateCentreViewModel.TitleNameField, value => _onFormCreateCentreViewModel.TitleNameField = value);
                AddFormFieldDropdown(builder, 14, "First Name Field", _onFormCreateCentreViewModel.FirstNameField, value => _onFormCreateCentreViewModel.FirstNameField = value);
                AddFormFieldDropdown(builder, 15, "Middle Name Field", _onFormCreateCentreViewModel.MiddleNameField, value => _onFormCreateCentreViewModel.MiddleNameField = value);
                AddFormFieldDropdown(builder, 16, "Last Name Field", _onFormCreateCentreViewModel.LastNameField, value => _onFormCreateCentreViewModel.LastNameField = value);
                AddFormFieldDropdown(builder, 17, "Email Field", _onFormCreateCentreViewModel.EmailField, value => _onFormCreateCentreViewModel.EmailField = value);
                AddFormFieldDropdown(builder, 18, "Telephone Field", _onFormCreateCentreViewModel.TelephoneNumberField, value => _onFormCreateCentreViewModel.TelephoneNumberField = value);
                AddFormFieldDropdown(builder, 19, "Website Field", _onFormCreateCentreViewModel.WebsiteField, value => _onFormCreateCentreViewModel.WebsiteField = value);
                builder.CloseElement();
            }
        }

        // Site creation uses the same two conditions as centre creation but is toggled by its own
        // flag.
        if (_formEntityId.HasValue && AppSettingsService.Settings.IxratraModuleIntegration)
        {
            AddCheckbox(builder, 20, "Enable Creation of Site on step outcome selected", _createSiteAutomationEnabled, value => _createSiteAutomationEnabled = value);
            if (_createSiteAutomationEnabled)
            {
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "row");
                AddFormFieldDropdown(builder, 23, "Centre Id Field", _onFormCreateSiteViewModel.CentreIdField, value => _onFormCreateSiteViewModel.CentreIdField = value);
                AddFormFieldDropdown(builder, 24, "Site Name Field", _onFormCreateSiteViewModel.SiteNameField, value => _onFormCreateSiteViewModel.SiteNameField = value);
                AddFormFieldDropdown(builder, 25, "Street 1 Field", _onFormCreateSiteViewModel.Street1Field, value => _onFormCreateSiteViewModel.Street1Field = value);
                AddFormFieldDropdown(builder, 26, "City Field", _onFormCreateSiteViewModel.CityField, value => _onFormCreateSiteViewModel.CityField = value);
                AddFormFieldDropdown(builder, 27, "County Field", _onFormCreateSiteViewModel.CountyField, value => _onFormCreateSiteViewModel.CountyField = value);
                AddFormFieldDropdown(builder, 28, "Country Field", _onFormCreateSiteViewModel.CountryField, value => _onFormCreateSiteViewModel.CountryField = value);
                AddFormFieldDropdown(builder, 29, "PostCode Field", _onFormCreateSiteViewModel.PostCodeField, value => _onFormCreateSiteViewModel.PostCodeField = value);
                AddFormFieldDropdown(builder, 30, "Email Field", _onFormCreateSiteViewModel.EmailField, value => _onFormCreateSiteViewModel.EmailField = value);
                AddFormFieldDropdown(builder, 31, "Website Field", _onFormCreateSiteViewModel.WebsiteField, value => _onFormCreateSiteViewModel.WebsiteField = value);
                builder.CloseElement();
            }
        }
    }

    /// <summary>
    /// The region lets the inner sequence numbers restart at 0, independent of the sequence passed
    /// in by BuildAutomations. Three dropdowns and an Add button fill
    /// _newSetPermissionViewModelToAdd, and a grid below lists the rows already added.
    /// </summary>
    private void BuildSetPermissionAutomations(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenComponent<GaDropdownInput<ListItemString, string>>(2);
        builder.AddAttribute(3, "Mandatory", true);
        builder.AddAttribute(4, "Label", "Select Field Group");
        builder.AddAttribute(5, "Data", _possibleFieldGroups);
        builder.AddAttribute(6, "ValueProperty", "Id");
        builder.AddAttribute(7, "TextProperty", "Text");
        // Holds the selected field group Id string taken from _possibleFieldGroups.
        builder.AddAttribute(8, "Field", _newSetPermissionViewModelToAdd.TargetIdMerge);
        builder.AddAttribute(9, "FieldChanged", EventCallback.Factory.Create<string>(this, value => _newSetPermissionViewModelToAdd.TargetIdMerge = value));
        builder.CloseComponent();

        builder.OpenComponent<GaDropdownInput<ListItem, Guid>>(10);
        builder.AddAttribute(11, "Mandatory", true);
        builder.AddAttribute(12, "Label", "Select User Role");
        builder.AddAttribute(13, "Data", _possibleRoles);
        builder.AddAttribute(14, "ValueProperty", "Id");
        builder.AddAttribute(15, "TextProperty", "Text");
        builder.AddAttribute(16, "Field", _newSetPermissionViewModelToAdd.RoleId);
        builder.AddAttribute(17, "FieldChanged", EventCallback.Factory.Create<Guid>(this, value => _newSetPermissionViewModelToAdd.RoleId = value));
        builder.CloseComponent();

        builder.OpenComponent<GaDropdownInput<ListItem, Guid>>(18);
        builder.AddAttribute(19, "ControlSize", ControlSize.Small);
        builder.AddAttribute(20, "Mandatory", true);
        builder.AddAttribute(21, "Label", "Select Permission Type");
        builder.AddAttribute(22, "Data", _permissionTypeOptions);
        builder.AddAttribute(23, "ValueProperty", "Id");
        builder.AddAttribute(24, "TextProperty", "Text");
        builder.AddAttribute(25, "Field", _newSetPermissionViewModelToAdd.PermissionTypeId);
        builder.AddAttribute(26, "FieldChanged", EventCallback.Factory.Create<Guid>(this, value => _newSetPermissionViewModelToAdd.PermissionTypeId = value));
        builder.CloseComponent();

        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "col-2");
        builder.OpenElement(29, "button");
        builder.AddAttribute(30, "type", "button");
        builder.AddAttribute(31, "class", "btn btn-primary");
        // AddSetAPermissionAutomation moves the composed row into the list when it is not a
        // duplicate.
        builder.AddAttribute(32, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AddSetAPermissionAutomation));
        builder.AddContent(33, "Add");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "row");
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "col-12");
        builder.OpenComponent<GaDataGrid<SetPermissionTceViewModel>>(38);
        // The grid never holds the data itself. Each load or Reload pages through
        // _setPermissionViewModels via LoadGridData.
        builder.AddAttribute(39, "LoadData", new GaDataGrid<SetPermissionTceViewModel>.GetData(LoadGridData));
        builder.AddAttribute(40, "HideSelectedRowCount", true);
        // Selecting a row removes it, just like the row's Remove button.
        builder.AddAttribute(41, "RowSelect", EventCallback.Factory.Create<SetPermissionTceViewModel>(this, RemoveSetAPermissionAutomation));
        builder.AddAttribute(42, "AllowFiltering", false);
        builder.AddAttribute(43, "AllowSorting", false);
        builder.AddAttribute(44, "ChildContent", (RenderFragment)BuildSetPermissionColumns);
        builder.AddComponentReferenceCapture(45, grid => _setPermissionTceGrid = (GaDataGrid<SetPermissionTceViewModel>)grid);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(46, "<div>&nbsp;</div>");
        builder.CloseRegion();
    }

    /// <summary>
    /// The first three columns turn stored ids back into text by searching the matching option
    /// list. When no option matches, ?.Text gives null and the cell stays empty. For example, a
    /// TargetIdMerge that is not among _possibleFieldGroups shows as a blank.
    /// </summary>
    private void BuildSetPermissionColumns(RenderTreeBuilder builder)
    {
        AddSetPermissionColumn(builder, 0, "25em", "TargetIdMerge", "Field Group", viewModel => content =>
        {
            content.OpenElement(0, "div");
            // Guards the lookup so that a null list leaves the cell blank instead of throwing.
            content.AddContent(1, (_possibleFieldGroups ?? new List<ListItemString>()).FirstOrDefault(group => group.Id == viewModel.TargetIdMerge)?.Text);
            content.CloseElement();
        });

        AddSetPermissionColumn(builder, 1, "25em", "RoleId", "Role Id", viewModel => content =>
        {
            content.OpenElement(0, "div");
            content.AddContent(1, _possibleRoles.FirstOrDefault(group => group.Id == viewModel.RoleId)?.Text);
            content.CloseElement();
        });

        AddSetPermissionColumn(builder, 2, "15em", "PermissionTypeId", "Permission Type", viewModel => content =>
        {
            content.OpenElement(0, "div");
            content.AddContent(1, _permissionTypeOptions.FirstOrDefault(group => group.Id == viewModel.PermissionTypeId)?.Text);
            content.CloseElement();
        });

        // This column has no bound property and only hosts a per-row Remove button.
        AddSetPermissionColumn(builder, 3, "10em", null, "Remove", viewModel => content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "text-center");
            content.OpenElement(2, "button");
            content.AddAttribute(3, "type", "button");
            content.AddAttribute(4, "class", "btn btn-danger");
            // The lambda captures this row's viewModel, so each button removes its own row.
            content.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => RemoveSetAPermissionAutomation(viewModel)));
            content.AddContent(6, "Remove");
            content.CloseElement();
            content.CloseElement();
        });
    }

    /// <summary>
    /// Wraps one grid column in a region so callers pass a single sequence. The Property attribute
    /// is added only when a property name is given.
    /// </summary>
    private static void AddSetPermissionColumn(RenderTreeBuilder builder, int sequence, string width, string? property, string title,
        RenderFragment<SetPermissionTceViewModel> template)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GaDataGridColumn<SetPermissionTceViewModel>>(0);
        builder.AddAttribute(1, "Width", width);
        if (property is not null)
        {
            builder.AddAttribute(2, "Property", property);
        }
        builder.AddAttribute(3, "Title", title);
        builder.AddAttribute(4, "StaticTemplate", template);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Wraps a checkbox in a region and turns the plain Action into an EventCallback bound to this
    /// component, so a change re-renders the modal.
    /// </summary>
    private void AddCheckbox(RenderTreeBuilder builder, int sequence, string label, bool value, Action<bool> valueChanged)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GaCheckboxInput>(0);
        builder.AddAttribute(1, "Label", label);
        builder.AddAttribute(2, "field", value);
        builder.AddAttribute(3, "fieldChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Every form-field dropdown offers the same _associatedFormFields list. The chosen field Id
    /// goes to valueChanged.
    /// </summary>
    private void AddFormFieldDropdown(RenderTreeBuilder builder, int sequence, string label, string? value, Action<string> valueChanged)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GaDropdownInput<ListItemString, string>>(0);
        builder.AddAttribute(1, "Label", label);
        builder.AddAttribute(2, "Placeholder", "None");
        builder.AddAttribute(3, "Data", _associatedFormFields);
        builder.AddAttribute(4, "AllowClear", true);
        builder.AddAttribute(5, "TextProperty", "Text");
        builder.AddAttribute(6, "ValueProperty", "Id");
        builder.AddAttribute(7, "Field", value);
        builder.AddAttribute(8, "FieldChanged", EventCallback.Factory.Create(this, valueChanged));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Must run before editing, because it fills every field the content reads, including _model.
    /// It resets the automation state, then re-renders and opens the modal.
    /// </summary>
    public async void Open(EventCallback<WorkflowTaskOutcomeViewModel> onSaving, EventCallback<WorkflowTaskOutcomeViewModel>? onDelete, Guid taskId, 
        string taskTitle, List<ListItem> availableTaskResults, WorkflowTaskOutcomeViewModel? existingViewModel, 
        List<FieldViewModel> availableFields, Guid? entityId)
    {
        _formEntityId = entityId;
        _onSaving = onSaving;
        _onDelete = onDelete;
        _taskTitle = taskTitle;
        _availableTaskResults = availableTaskResults;
        // Each form field becomes an option whose Id is the FieldId as a string.
        _associatedFormFields = availableFields
            .Select(item => new ListItemString { Id = item.FieldId.ToString(), Text = item.FieldName}).ToList();
        
        // The service takes a list of entity ids and returns results keyed by id. Only this
        // entity's entry is read and mapped to string-keyed options.
        _possibleFieldGroups =
            _formEntityId.HasValue ?
                (await EntityDataService.GetFieldGroupsForEntity(new List<Guid>() { _formEntityId.Value }))[_formEntityId.Value]
                .Select(item => new ListItemString { Id = item.Id.ToString(), Text = item.Text })
                .ToList()
                    : new List<ListItemString>();
        // Roles are fetched again on every Open to fill the role dropdown and the grid's role
        // text.
        var roles = await UserDataService.GetAllRoles();
        _possibleRoles = roles.Select(item => new ListItem { Id = item.RoleId, Text = item.RoleName }).ToList();
        _modalTitle = existingViewModel is null ? "Add New Step Outcome" : "Edit Step Outcome";
        // The JSON round trip deep-copies existingViewModel. For null, Serialize gives "null" and
        // Deserialize returns null, so ?? builds a new outcome with a fresh Guid, the given
        // taskId, an empty permission list and no centre or site automation.
        _model = JsonSerializer.Deserialize<WorkflowTaskOutcomeViewModel>(JsonSerializer.Serialize(existingViewModel)) ?? new WorkflowTaskOutcomeViewModel
        {
            WorkflowTaskOutcomeId = Guid.NewGuid(),
            WorkflowTaskTemplateId = taskId,
            SetPermissionTceViewModels = new List<SetPermissionTceViewModel>(),
            CreateCentreTceViewModel = null,
            CreateSiteTceViewModel = null
        };
        // The presence of an automation object sets the initial checkbox state. When present, the
        // object from the copied model becomes the working object.
        _createCentreAutomationEnabled = _model.CreateCentreTceViewModel is not null;
        _onFormCreateCentreViewModel = _model.CreateCentreTceViewModel ?? new CreateCentreTceViewModel();
        
        _createSiteAutomationEnabled = _model.CreateSiteTceViewModel is not null;
        _onFormCreateSiteViewModel = _model.CreateSiteTceViewModel ?? new CreateSiteTceViewModel();
        // An empty list counts as disabled, just like a null one.
        _setPermissionsAutomationsEnabled = _model.SetPermissionTceViewModels is not null && _model.SetPermissionTceViewModels.Any();
        // Clears any row left half-composed from an earlier opening.
        _newSetPermissionViewModelToAdd = new SetPermissionTceViewModel();
        // ToList makes a separate list, so adds and removes in the grid change _model only at save
        // time.
        _setPermissionViewModels = _model.SetPermissionTceViewModels?.ToList() ?? new List<SetPermissionTceViewModel>();
        // Re-renders with the new state before the modal is shown. _modal stays null if the
        // component has not rendered yet.
        StateHasChanged();
        _modal?.Open();
    }

    /// <summary>
    /// Each automation is attached only if its flag is on. A disabled one becomes null even if the
    /// outcome had it before. For example, unticking centre creation on an existing outcome saves
    /// CreateCentreTceViewModel as null. The callback runs before the modal closes.
    /// </summary>
    private async Task SaveTaskOutcome()
    {
        _model.CreateCentreTceViewModel = _createCentreAutomationEnabled ?_onFormCreateCentreViewModel : null!;
        _model.SetPermissionTceViewModels = _setPermissionsAutomationsEnabled ? _setPermissionViewModels : null!;
        _model.CreateSiteTceViewModel = _createSiteAutomationEnabled ? _onFormCreateSiteViewModel : null!;
        await _onSaving.InvokeAsync(_model);
        if (_modal is not null)
        {
            await _modal.Close();
        }
    }

    /// <summary>
    /// Passes the current working copy to the delete callback, if one was given, and then closes
    /// the modal.
    /// </summary>
    private async Task DeleteTaskOutcome()
    {
        if (_onDelete is not null)
        {
            await _onDelete.Value.InvokeAsync(_model);
        }
        if (_modal is not null)
        {
            await _modal.Close();
        }
    }

    /// <summary>
    /// A row counts as a duplicate when field group, role and permission type all match an existing
    /// row. For example, adding the same group and role with Modify twice keeps only the first. A
    /// duplicate attempt just clears the inputs.
    /// </summary>
    private async Task AddSetAPermissionAutomation()
    {
        if(_setPermissionViewModels.Any(existingModel => existingModel.TargetIdMerge == _newSetPermissionViewModelToAdd.TargetIdMerge
                                                                   && existingModel.RoleId == _newSetPermissionViewModelToAdd.RoleId 
                                                                   && existingModel.PermissionTypeId == _newSetPermissionViewModelToAdd.PermissionTypeId))
        {
            _newSetPermissionViewModelToAdd = new SetPermissionTceViewModel();
            return;
        }
        // Every added row gets the context merge key "recordId".
        _newSetPermissionViewModelToAdd.ContextIdMerge = "recordId";
        _setPermissionViewModels.Add(_newSetPermissionViewModelToAdd);
        _newSetPermissionViewModelToAdd = new SetPermissionTceViewModel();
        // The grid loads through LoadGridData, so it has to be reloaded to show the new row.
        _setPermissionTceGrid?.Reload();
        StateHasChanged();
    }

    /// <summary>
    /// Removes the first row equal to the given one and reloads the grid, whether called from the
    /// Remove button or from row selection.
    /// </summary>
    private async Task RemoveSetAPermissionAutomation(SetPermissionTceViewModel itemToRemove)
    {
        _setPermissionViewModels.Remove(itemToRemove);
        _setPermissionTceGrid?.Reload();
        StateHasChanged();
    }

    /// <summary>
    /// Filters and sorts the in-memory list with System.Linq.Dynamic.Core strings, then pages it.
    /// Skip defaults to 0 and Take to 10. The count returned is the whole list's count, taken
    /// before any Where filter. For example, 23 rows with Skip 20 return 3 rows and a count of 23.
    /// </summary>
    private async Task<GridViewModel<SetPermissionTceViewModel>> LoadGridData(GaGridArgs args)
    {
        var query = _setPermissionViewModels.AsQueryable();
        if (!string.IsNullOrEmpty(args.Where))
        {
            query = query.Where(args.Where);
        }

        if (!string.IsNullOrEmpty(args.OrderBy))
        {
            query = query.OrderBy(args.OrderBy);
        }


        query = query
            .Skip(args.Skip ?? 0)
            .Take(args.Take ?? 10);

        return new GridViewModel<SetPermissionTceViewModel>(
            _setPermissionViewModels.Count,
            query.ToList());
    }
}
