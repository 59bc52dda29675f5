/*
 * Renders a hand-built Blazor edit form for a workflow template: its title, code, version, active
 * flag, title prompt, start-from entity, starting roles, and a collapsible list of steps showing
 * their outcomes. OnParametersSetAsync loads entity summaries, the entities other flows already
 * start from, and all roles from the data services, then fetches form field lists for each step's
 * form entity. Steps and outcomes are created, edited and deleted through two modal components
 * captured by reference, whose callbacks change the view model's lists in place before the next
 * render. Validate runs the EditForm's EditContext, which includes the FluentValidator with
 * CreateNewWorkflowTemplateValidator.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using GA.Shared.UI.Blazor;
using Governance.ViewModel;
using Governance.ViewModel.Entities;
using Governance.ViewModel.Identity;
using Governance.ViewModel.Records;
using Governance.ViewModel.User;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Components.Validators;
using Governance.Web.Client.Services;
using Governance.Web.Components.Components;
using Governance.Web.Components.Validation;
using Governance.Web.Services;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
public class WorkflowTemplateEditPanel : ComponentBase
{
    /// <summary>
    /// All entity summaries from EntityDataService, reloaded on every parameter set; used to turn
    /// entity ids into names when rendering steps and passed whole to the task template modal.
    /// </summary>
    private List<EntitySummaryViewModel> _possibleEntities = new List<EntitySummaryViewModel>();
    /// <summary>
    /// Entities offered in the start-from dropdown: those not already in
    /// _entitiesAlreadyWithStartFromAsIds, plus the entity this template currently selects so its
    /// own choice stays listed.
    /// </summary>
    private List<EntitySummaryViewModel> _possibleEntitiesForStartFrom = new List<EntitySummaryViewModel>();
    private List<Guid> _entitiesAlreadyWithStartFromAsIds = new List<Guid>();
    /// <summary>
    /// One entry per role, with Selected copied from RolesThatCanStartWorkflow;
    /// UpdateUserRoleSelectionValue keeps this flag and the model's list in step when a checkbox
    /// changes.
    /// </summary>
    private List<UserRoleSelectionViewModel> _allRoles = new List<UserRoleSelectionViewModel>();
    /// <summary>
    /// Set by the reference capture in BuildRenderTree; Validate returns false while it is null.
    /// </summary>
    private EditForm? _editForm = null!;
    
    [Inject]
    private WorkflowDataService WorkflowDataService { get; set; }
    
    [Inject]
    private UserDataService UserDataService { get; set; }
    
    [Inject]
    private EntityDataService EntityDataService { get; set; }

    /// <summary>
    /// Both modal references are filled only after the first render; the open methods skip or
    /// return early while they are null.
    /// </summary>
    private CreateNewTaskTemplateModal? _createNewTaskTemplateModal;
    private CreateNewTaskOutcomeModal _createNewTaskOutcomeModal;
    /// <summary>
    /// Field lists keyed by form entity id, replaced by RefreshEntityFieldGroupsDictionary; the
    /// outcome methods read it with the indexer, so a step's form entity id must be a key by the
    /// time its outcome modal opens.
    /// </summary>
    private Dictionary<Guid, List<FieldViewModel>> _associatedFormFieldsForTaskTemplate = new Dictionary<Guid, List<FieldViewModel>>();

    /// <summary>
    /// Model of the EditForm; when null no form is rendered, though the two modals still are.
    /// </summary>
    [Parameter, EditorRequired] public WorkflowTemplateViewModel WorkflowTemplateViewModel { get; set; } = null!;
    
    /// <summary>
    /// When true the template code is an editable mandatory input; otherwise it is shown read-only.
    /// </summary>
    [Parameter] public bool NewTemplate { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (WorkflowTemplateViewModel != null)
        {
            builder.OpenComponent<EditForm>(0);
            builder.AddAttribute(1, "Model", WorkflowTemplateViewModel);
            // The context argument is not used; sequence numbers 3 to 6 belong to this nested
            // fragment's own builder, so they do not clash with the outer ones.
            builder.AddAttribute(2, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
            {
                formBuilder.OpenComponent<FluentValidator<CreateNewWorkflowTemplateValidator>>(3);
                formBuilder.CloseComponent();
                formBuilder.OpenComponent<GaEntityDetails>(4);
                formBuilder.AddAttribute(5, "Heading", "Workflow Template Editor");
                formBuilder.AddAttribute(6, "ChildContent", (RenderFragment)RenderTemplateDetails);
                formBuilder.CloseComponent();
            }));
            // Blazor requires a reference capture after all of the component's attributes, so it
            // comes last before CloseComponent.
            builder.AddComponentReferenceCapture(7, component => _editForm = (EditForm)component);
            builder.CloseComponent();
        }

        // The modals sit outside the null check so their references exist even before a model is
        // supplied.
        builder.OpenComponent<CreateNewTaskTemplateModal>(8);
        builder.AddComponentReferenceCapture(9, component => _createNewTaskTemplateModal = (CreateNewTaskTemplateModal)component);
        builder.CloseComponent();

        builder.OpenComponent<CreateNewTaskOutcomeModal>(10);
        builder.AddComponentReferenceCapture(11, component => _createNewTaskOutcomeModal = (CreateNewTaskOutcomeModal)component);
        builder.CloseComponent();
    }

    private void RenderTemplateDetails(RenderTreeBuilder builder)
    {
        if (WorkflowTemplateViewModel == null) return;

        // Sequence values 0, 1 and 14 passed to AddMandatoryTextInput become region sequence
        // numbers, so they may reuse numbers used inside the helper.
        AddMandatoryTextInput(builder, 0, "Workflow Title",
            WorkflowTemplateViewModel.WorkflowTitle,
            value => WorkflowTemplateViewModel.WorkflowTitle = value,
            () => WorkflowTemplateViewModel.WorkflowTitle);

        if (NewTemplate)
        {
            AddMandatoryTextInput(builder, 1, "Code",
                WorkflowTemplateViewModel.WorkflowTemplateCode,
                value => WorkflowTemplateViewModel.WorkflowTemplateCode = value,
                () => WorkflowTemplateViewModel.WorkflowTemplateCode);
        }
        else
        {
            builder.OpenComponent<GaEntityField>(2);
            builder.AddAttribute(3, "ControlSize", ControlSize.Large);
            builder.AddAttribute(4, "Field", WorkflowTemplateViewModel.WorkflowTemplateCode);
            builder.AddAttribute(5, "Label", "Code");
            builder.CloseComponent();
        }

        builder.OpenComponent<GaEntityField>(6);
        builder.AddAttribute(7, "ControlSize", ControlSize.Large);
        builder.AddAttribute(8, "Field", WorkflowTemplateViewModel.Version);
        builder.AddAttribute(9, "Label", "Version");
        builder.CloseComponent();

        builder.OpenComponent<GaCheckboxInput>(10);
        builder.AddAttribute(11, "Label", "Active Version");
        builder.AddAttribute(12, "Field", WorkflowTemplateViewModel.ActiveVersion);
        // The checkbox writes straight back to the model; there is no separate validation message
        // for this flag.
        builder.AddAttribute(13, "FieldChanged", EventCallback.Factory.Create<bool>(this, value => WorkflowTemplateViewModel.ActiveVersion = value));
        builder.CloseComponent();

        AddMandatoryTextInput(builder, 14, "Additional Title Text Prompt",
            WorkflowTemplateViewModel.AdditionalTitleTextPrompt,
            value => WorkflowTemplateViewModel.AdditionalTitleTextPrompt = value,
            () => WorkflowTemplateViewModel.AdditionalTitleTextPrompt);

        // The dropdown binds EntityId as its value and shows EntityName; AllowClear lets
        // SelectedStartFromEntity become null.
        builder.OpenComponent<GaDropdownInput<EntitySummaryViewModel, Guid?>>(15);
        builder.AddAttribute(16, "AllowFiltering", true);
        builder.AddAttribute(17, "ControlSize", ControlSize.Large);
        builder.AddAttribute(18, "Label", "Start workflow when following entity created (Can only select unused entities):");
        builder.AddAttribute(19, "Data", _possibleEntitiesForStartFrom);
        builder.AddAttribute(20, "TextProperty", "EntityName");
        builder.AddAttribute(21, "ValueProperty", "EntityId");
        builder.AddAttribute(22, "AllowClear", true);
        builder.AddAttribute(23, "Field", WorkflowTemplateViewModel.SelectedStartFromEntity);
        builder.AddAttribute(24, "FieldChanged", EventCallback.Factory.Create<Guid?>(this, value => WorkflowTemplateViewModel.SelectedStartFromEntity = value));
        builder.CloseComponent();

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "col-sm-12");
        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "row");
        builder.OpenComponent<GaLabel>(29);
        builder.AddAttribute(30, "Label", "Can start from roles:");
        builder.CloseComponent();
        // Shows validator messages raised against the RolesThatCanStartWorkflow list as a whole,
        // not against single roles.
        builder.AddContent(31, ValidationFor(() => WorkflowTemplateViewModel.RolesThatCanStartWorkflow));
        builder.CloseElement();
        builder.OpenElement(32, "div");
        builder.AddAttribute(33, "class", "row");
        // Every iteration reuses sequence numbers 34 to 39, the usual Blazor pattern for loops,
        // with the diff matching checkboxes by position in _allRoles.
        foreach (var role in _allRoles)
        {
            builder.OpenComponent<GaCheckboxInput>(34);
            builder.AddAttribute(35, "Field", role.Selected);
            builder.AddAttribute(36, "ControlSize", ControlSize.Small);
            // The lambda captures this iteration's role, so each checkbox updates only its own
            // entry.
            builder.AddAttribute(37, "FieldChanged", EventCallback.Factory.Create<bool>(this, newVal => UpdateUserRoleSelectionValue(newVal, role)));
            builder.AddAttribute(38, "Label", role.RoleName);
            builder.AddAttribute(39, "Name", role.RoleName);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "col-sm-12");
        builder.OpenComponent<CollapsableSection>(42);
        builder.AddAttribute(43, "Title", "Workflow Steps");
        builder.AddAttribute(44, "InitialCollapsedState", false);
        builder.AddAttribute(45, "PaddingPixels", (int?)12);
        builder.AddAttribute(46, "ButtonText", "Add New Step");
        // Pressing the section's button runs AddNewTask, which opens the task template modal with
        // no existing step.
        builder.AddAttribute(47, "OnButtonPressed", EventCallback.Factory.Create(this, AddNewTask));
        builder.AddAttribute(48, "ChildContent", (RenderFragment)RenderWorkflowSteps);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private void RenderWorkflowSteps(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "h5");
        builder.AddContent(1, ValidationFor(() => WorkflowTemplateViewModel.WorkflowTaskTemplates));
        builder.CloseElement();

        // Steps are re-sorted by DisplayOrder on each render, so their position in the underlying
        // list does not matter; OrderBy is stable, so ties keep list order.
        foreach (var workflowTaskTemplate in WorkflowTemplateViewModel.WorkflowTaskTemplates.OrderBy(wtt => wtt.DisplayOrder))
        {
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-sm-12");
            builder.OpenComponent<GaEntityDetails>(6);
            builder.AddAttribute(7, "Heading", workflowTaskTemplate.TaskTitle);
            builder.AddAttribute(8, "AllowEdit", true);
            // Each lambda captures its own step, so Edit opens the modal for that step.
            builder.AddAttribute(9, "EditClickCallback", EventCallback.Factory.Create(this, () => EditExistingTask(workflowTaskTemplate)));
            builder.AddAttribute(10, "ChildContent", (RenderFragment)(taskBuilder => RenderTaskTemplate(taskBuilder, workflowTaskTemplate)));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
    }

    private void RenderTaskTemplate(RenderTreeBuilder builder, WorkflowTaskTemplateViewModel workflowTaskTemplate)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-sm-12");

        // A step counts as reached if any outcome of any step, including its own, names it as
        // ResultingTaskId.
        bool isTargetOfAnyOutcome = WorkflowTemplateViewModel.WorkflowTaskTemplates
            .SelectMany(wtt => wtt.TaskOutcomes.Select(to => to.ResultingTaskId))
            .Any(o => o == workflowTaskTemplate.WorkflowTaskTemplateId);
        if (!isTargetOfAnyOutcome)
        {
            // A step nobody targets is flagged unless it is first by DisplayOrder; First cannot
            // throw because this step came from the same list. Example: steps S1, S2, S3 with
            // orders 1, 2, 3 and one outcome S1 to S3 mark only S2 unreachable.
            if (WorkflowTemplateViewModel.WorkflowTaskTemplates.OrderBy(wtt => wtt.DisplayOrder).First().WorkflowTaskTemplateId != workflowTaskTemplate.WorkflowTaskTemplateId)
            {
                builder.AddMarkupContent(2, "<div class=\"row ps-2\"><div class=\"col-12\"><p style=\"color: red\">This step is unreachable!</p></div></div>");
            }
        }

        // Shown for any step with an empty TaskOutcomes list, including one that has just been
        // added.
        if (!workflowTaskTemplate.TaskOutcomes.Any())
        {
            builder.AddMarkupContent(3, "<div class=\"row ps-2\"><div class=\"col-12\"><p style=\"color: red\">This step has no outcomes!</p></div></div>");
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row ps-5 pe-5");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-sm-4");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "row");
        builder.OpenComponent<GaLabel>(10);
        builder.AddAttribute(11, "Label", "Step Outcomes");
        builder.CloseComponent();
        builder.OpenElement(12, "ul");

        foreach (var taskOutcome in workflowTaskTemplate.TaskOutcomes.OrderBy(to => to.DisplayOrder))
        {
            builder.OpenElement(13, "li");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col-sm-12");
            builder.OpenElement(16, "a");
            builder.AddAttribute(17, "style", "text-decoration: underline; color: #0366d6");
            // Clicking an outcome title opens the outcome modal with that outcome and its step.
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditExistingOutcome(workflowTaskTemplate, taskOutcome)));
            builder.AddContent(19, taskOutcome.WorkflowTaskOutcomeTitle);
            builder.AddContent(20, " (Next Task: ");
            // Resolves ResultingTaskId to the target step's title, falling back to "None" when no
            // step has that id, for example when the id is null.
            builder.AddContent(21, WorkflowTemplateViewModel.WorkflowTaskTemplates
                .FirstOrDefault(t => t.WorkflowTaskTemplateId == taskOutcome.ResultingTaskId)?.TaskTitle ?? "None");
            builder.AddContent(22, ") Email:");
            builder.AddContent(23, taskOutcome.SendEmailOnSelection ? "✔" : "✖");
            // Each non-null create view model on the outcome adds a plain marker; the outcome can
            // carry both.
            if (taskOutcome.CreateCentreTceViewModel != null)
            {
                builder.AddMarkupContent(24, "<span>Creates Centre</span>");
            }
            if (taskOutcome.CreateSiteTceViewModel != null)
            {
                builder.AddMarkupContent(25, "<span>Creates Site</span>");
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // A trailing list item after the outcomes; it opens the outcome modal in create mode for
        // this step.
        builder.OpenElement(26, "li");
        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "col-sm-12");
        builder.OpenElement(29, "a");
        builder.AddAttribute(30, "style", "text-decoration: underline; color: #0366d6");
        builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddNewOutcome(workflowTaskTemplate)));
        builder.AddContent(32, "Add New Outcome");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<GaEntityField>(33);
        builder.AddAttribute(34, "Label", "Must associate with");
        builder.AddAttribute(35, "ControlSize", ControlSize.Small);
        // Looks the id up in _possibleEntities, giving null when the id is null or not among the
        // loaded summaries.
        builder.AddAttribute(36, "Field", _possibleEntities
            .FirstOrDefault(e => e.EntityId == workflowTaskTemplate.SelectedMustAssociatedWithEntityId)?.EntityName);
        builder.CloseComponent();

        builder.OpenComponent<GaEntityField>(37);
        builder.AddAttribute(38, "Label", "Display Order");
        builder.AddAttribute(39, "ControlSize", ControlSize.Small);
        builder.AddAttribute(40, "Field", workflowTaskTemplate.DisplayOrder);
        builder.CloseComponent();

        builder.OpenComponent<GaEntityField>(41);
        builder.AddAttribute(42, "Label", "Can be assigned to");
        builder.AddAttribute(43, "ControlSize", ControlSize.Small);
        // AssignmentRules pairs are matched on Item2 against the step's rule type id, and Item1 is
        // displayed.
        builder.AddAttribute(44, "Field", Governance.Utilities.Constants.WorkflowUserAssignmentRules.AssignmentRules
            .FirstOrDefault(r => r.Item2 == workflowTaskTemplate.UserAssignmentRuleTypeId).Item1);
        builder.CloseComponent();

        builder.OpenComponent<GaEntityField>(45);
        builder.AddAttribute(46, "Label", "Form");
        builder.AddAttribute(47, "ControlSize", ControlSize.Small);
        builder.AddAttribute(48, "Field", _possibleEntities
            .FirstOrDefault(e => e.EntityId == workflowTaskTemplate.SelectedEntityIdForForm)?.EntityName);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Wraps a mandatory large text input with its validation message inside a region, so the inner
    /// sequence numbers 0 to 6 are scoped and the helper can be called several times.
    /// </summary>
    private void AddMandatoryTextInput(RenderTreeBuilder builder, int sequence, string label, string value,
        Action<string> setValue, Expression<Func<string>> validationField)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GaTextInput>(0);
        builder.AddAttribute(1, "Mandatory", true);
        builder.AddAttribute(2, "ControlSize", ControlSize.Large);
        builder.AddAttribute(3, "Label", label);
        builder.AddAttribute(4, "Field", value);
        // The setter delegate writes the new text straight into the model property the caller
        // chose.
        builder.AddAttribute(5, "FieldChanged", EventCallback.Factory.Create<string>(this, setValue));
        builder.AddAttribute(6, "ChildContent", ValidationFor(validationField));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Generic so ValidationMessage&lt;TValue&gt; matches the type of the property expression,
    /// which names a member of the EditForm's model.
    /// </summary>
    private static RenderFragment ValidationFor<TValue>(Expression<Func<TValue>> field) => builder =>
    {
        builder.OpenComponent<ValidationMessage<TValue>>(0);
        builder.AddAttribute(1, "For", field);
        builder.CloseComponent();
    };

    /// <summary>
    /// Runs every time parameters are set, so all lookups and role selections are rebuilt from the
    /// services and the current model each time.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        _possibleEntities =  (await EntityDataService.GetEntitySummaries()).ToList();
        _entitiesAlreadyWithStartFromAsIds = (await WorkflowDataService.GetEntitiesStartingFromFlows()).ToList();
        // Example: entities A, B and C, where other flows already start from A and B, and this
        // template selects B; the dropdown gets B and C.
        _possibleEntitiesForStartFrom =
            _possibleEntities.Where(e =>
                    WorkflowTemplateViewModel?.SelectedStartFromEntity == e.EntityId ||
                    !_entitiesAlreadyWithStartFromAsIds.Contains(e.EntityId))
                .ToList();
        // With no model every role starts unselected.
        _allRoles = (await UserDataService.GetAllRoles()).Select(r =>
            new UserRoleSelectionViewModel()
            {
                RoleId = r.RoleId,
                RoleName = r.RoleName,
                Selected = WorkflowTemplateViewModel != null && WorkflowTemplateViewModel.RolesThatCanStartWorkflow.Contains(r.RoleId)
            }).ToList();
        // Runs last so the field lists match the steps of the model just supplied.
        await RefreshEntityFieldGroupsDictionary();
    }

    /// <summary>
    /// Gathers the distinct non-null form entity ids of all steps and fetches their field lists in
    /// one call; with no model the previous dictionary is left in place.
    /// </summary>
    private async Task RefreshEntityFieldGroupsDictionary()
    {
        if (WorkflowTemplateViewModel != null)
        {
            // Example: steps with form entities X, X and null produce a single request for X.
            Dictionary<Guid, List<FieldViewModel>> fieldsForTaskTemplates = await EntityDataService.GetFieldListsForEntity(
                WorkflowTemplateViewModel.WorkflowTaskTemplates
                    .Select(taskTemplate => taskTemplate.SelectedEntityIdForForm)
                    .Where(g => g.HasValue)
                    .Select(g => g!.Value)
                    .Distinct());
            _associatedFormFieldsForTaskTemplate = fieldsForTaskTemplates;
        }
    }

    /// <summary>
    /// Updates the checkbox entry first, then adds the role id only if it is missing and removes it
    /// only if it is present, so the list never gets duplicates.
    /// </summary>
    private void UpdateUserRoleSelectionValue(bool newVal, UserRoleSelectionViewModel role){
        if (WorkflowTemplateViewModel == null) return;

        role.Selected = newVal;

        if (newVal && !WorkflowTemplateViewModel.RolesThatCanStartWorkflow.Contains(role.RoleId))
        {
            WorkflowTemplateViewModel.RolesThatCanStartWorkflow.Add(role.RoleId);
            return;
        }

        if (!newVal && WorkflowTemplateViewModel.RolesThatCanStartWorkflow.Contains(role.RoleId)) {
            WorkflowTemplateViewModel.RolesThatCanStartWorkflow.Remove(role.RoleId);
        }
    }

    /// <summary>
    /// Opens the outcome modal in create mode: no delete callback and no existing outcome, every
    /// step of the template as a possible next task, and the field list of the step's form entity,
    /// or an empty list when it has none.
    /// </summary>
    private async Task AddNewOutcome(WorkflowTaskTemplateViewModel taskTemplate)
    {
        if(_createNewTaskOutcomeModal == null) return;
        _createNewTaskOutcomeModal
            .Open(EventCallback.Factory.Create<WorkflowTaskOutcomeViewModel>(this,
                    newOutcome => taskTemplate.TaskOutcomes.Add(newOutcome)),
                null, 
                taskTemplate.WorkflowTaskTemplateId,
                taskTemplate.TaskTitle,
                WorkflowTemplateViewModel?.WorkflowTaskTemplates.Select(possibleTaskTemplate =>
                    new ListItem()
                    {
                        Id = possibleTaskTemplate.WorkflowTaskTemplateId,
                        Text = possibleTaskTemplate.TaskTitle
                    }).ToList(), 
                null, 
                taskTemplate.SelectedEntityIdForForm.HasValue ?_associatedFormFieldsForTaskTemplate[taskTemplate.SelectedEntityIdForForm.Value]: new List<FieldViewModel>(),
                taskTemplate.SelectedEntityIdForForm);
    }

    /// <summary>
    /// Opens the same modal in edit mode with a save callback and a delete callback, both of which
    /// find the outcome by WorkflowTaskOutcomeId rather than by reference.
    /// </summary>
    private async Task EditExistingOutcome(WorkflowTaskTemplateViewModel taskTemplate, WorkflowTaskOutcomeViewModel existingOutcome)
    {
        if(_createNewTaskOutcomeModal == null) return;
        _createNewTaskOutcomeModal
            .Open(EventCallback.Factory.Create<WorkflowTaskOutcomeViewModel>(this,
                    newOutcome =>
                    {
                        // Removes the stored outcome with the same id and then appends the
                        // returned one, so the edited copy replaces it; rendering sorts by
                        // DisplayOrder, so moving it to the end changes nothing on screen.
                        taskTemplate.TaskOutcomes.Remove(
                            taskTemplate.TaskOutcomes.FirstOrDefault(to =>
                                to.WorkflowTaskOutcomeId == newOutcome.WorkflowTaskOutcomeId)!);
                        taskTemplate.TaskOutcomes.Add(newOutcome);
                    }),
                EventCallback.Factory.Create<WorkflowTaskOutcomeViewModel>(this,
                    outcomeToDelete =>
                        taskTemplate.TaskOutcomes.Remove(taskTemplate.TaskOutcomes.First(to =>
                            to.WorkflowTaskOutcomeId == outcomeToDelete.WorkflowTaskOutcomeId))),
                taskTemplate.WorkflowTaskTemplateId,
                taskTemplate.TaskTitle,
                WorkflowTemplateViewModel?.WorkflowTaskTemplates.Select(possibleTaskTemplate =>
                    new ListItem()
                    {
                        Id = possibleTaskTemplate.WorkflowTaskTemplateId,
                        Text = possibleTaskTemplate.TaskTitle
                    }).ToList(),
                existingOutcome,
                taskTemplate.SelectedEntityIdForForm.HasValue ?_associatedFormFieldsForTaskTemplate[taskTemplate.SelectedEntityIdForForm.Value]: new List<FieldViewModel>(),
                taskTemplate.SelectedEntityIdForForm);
    }

    /// <summary>
    /// Opens the task template modal in create mode with no delete callback and no existing step,
    /// passing all entities and the template's start-from entity.
    /// </summary>
    public async Task AddNewTask()
    {
        _createNewTaskTemplateModal?.Open(EventCallback.Factory.Create<WorkflowTaskTemplateViewModel>(this, AddTaskToList),
            null,
            _possibleEntities,
            null,
            WorkflowTemplateViewModel?.SelectedStartFromEntity);
    }

    /// <summary>
    /// Appends the step and then refreshes the field lists, so that when the step's outcome modal
    /// opens its form entity already has a dictionary entry.
    /// </summary>
    private async Task AddTaskToList(WorkflowTaskTemplateViewModel newTaskModel)
    {
        WorkflowTemplateViewModel?.WorkflowTaskTemplates.Add(newTaskModel);
        await RefreshEntityFieldGroupsDictionary();
    }

    /// <summary>
    /// Same modal in edit mode; save goes through UpdateExistingTask and delete through
    /// RemoveTaskTemplate.
    /// </summary>
    public async Task EditExistingTask(WorkflowTaskTemplateViewModel existingModel)
    {
        _createNewTaskTemplateModal?.Open(EventCallback.Factory.Create<WorkflowTaskTemplateViewModel>(this, UpdateExistingTask),
            EventCallback.Factory.Create<WorkflowTaskTemplateViewModel>(this, RemoveTaskTemplate),
            _possibleEntities, 
            existingModel,
            WorkflowTemplateViewModel?.SelectedStartFromEntity);
    }

    /// <summary>
    /// Removes every outcome in any step that leads to the deleted step, so no outcome is left
    /// pointing at a missing step, and then removes the step.
    /// </summary>
    private void RemoveTaskTemplate(WorkflowTaskTemplateViewModel templateToDelete)
    {
        foreach (var taskTemplate in WorkflowTemplateViewModel?.WorkflowTaskTemplates ?? new List<WorkflowTaskTemplateViewModel>())
        {
            // ToList copies the matches before removal, because TaskOutcomes cannot be changed
            // while it is being enumerated.
            foreach (var outcome in taskTemplate.TaskOutcomes.Where(outcome => outcome.ResultingTaskId == templateToDelete.WorkflowTaskTemplateId).ToList())
            {
                taskTemplate.TaskOutcomes.Remove(outcome);
            }
        }

        // The step is found by WorkflowTaskTemplateId, so the list's own instance is removed even
        // if the modal returns a different object.
        WorkflowTemplateViewModel?.WorkflowTaskTemplates.Remove(WorkflowTemplateViewModel?.WorkflowTaskTemplates.First(to => to.WorkflowTaskTemplateId == templateToDelete.WorkflowTaskTemplateId)!);
    }
        
    /// <summary>
    /// Replaces a step by id: removes the stored instance, then appends the new one through
    /// AddTaskToList, which also refreshes the field lists in case the form entity changed.
    /// </summary>
    public async Task UpdateExistingTask(WorkflowTaskTemplateViewModel newModel)
    {
        WorkflowTemplateViewModel?.WorkflowTaskTemplates.Remove(WorkflowTemplateViewModel?.WorkflowTaskTemplates.FirstOrDefault(taskTemplateViewModel => taskTemplateViewModel.WorkflowTaskTemplateId == newModel.WorkflowTaskTemplateId));
        await AddTaskToList(newModel);
    }

    /// <summary>
    /// Returns false before the form has rendered or when it has no EditContext; otherwise runs
    /// every validator attached to the form and reports whether all passed.
    /// </summary>
    public bool Validate()
    {
        return _editForm?.EditContext?.Validate() ?? false;
    }
}
