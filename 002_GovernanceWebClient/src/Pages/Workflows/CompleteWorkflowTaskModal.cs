/*
 * Shows a modal for viewing and completing a single workflow task. The first view shows the task's
 * instructions, its completion or due details and the entities linked to the workflow; the second
 * view lets the user pick an outcome and an assignee for the next task. Open loads the user,
 * notes, task template and completed outcome name, then RefreshModalData works out read-only
 * state, button sets, next-task templates, link options and linked entities before the modal is
 * shown. Confirming sends the outcome to the server. The due-date, reassign, notes and document
 * dialogs run as child modals; on success they refetch the task, refresh the view and mark the
 * data as changed so the parent is told when the modal closes.
 */
using System.Linq.Expressions;
using System.Security.Claims;
using Fluxor;
using Governance.Utilities;
using Governance.Utilities.Enums;
using Governance.ViewModel.Note;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Pages.Notes;
using Governance.Web.Client.Services;
using Governance.Web.Components.Components.Modals.EntityRecord;
using Governance.Web.Components.Services;
using Governance.Web.Components.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using GA.Shared.UI.Blazor;
using GA.Shared.UI.Blazor.Services;
using Radzen;
using Radzen.Blazor;

namespace Governance.Web.Client.Pages.Workflows
{
    [Authorize]
    public class CompleteWorkflowTaskModal : ComponentBase
    {
        /// <summary>
        /// Raised after a task is completed, and when the modal closes if _dataHasChanged was set.
        /// </summary>
        [Parameter] public EventCallback OnDataChange { get; set; }
        [Inject] private IDispatcher Dispatcher { get; set; }
        [Inject] private NotesDataService NotesDataService { get; set; }
        [Inject] private GaNotificationService GaNotificationService { get; set; }
        [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        [Inject] private LinkedEntityDataService LinkedEntityDataService { get; set; }
        [Inject] private WorkflowDataService WorkflowDataService { get; set; }

        /// <summary>
        /// The same instance is handed to UserAssignmentSelector, and its AssignedUserId is what
        /// ConfirmOutcome sends. Because the field is readonly, the object carries over between
        /// flips and between openings of the modal.
        /// </summary>
        private readonly AssignedUserViewModel _assignedUser = new();
        /// <summary>
        /// Child modal references are captured during rendering and stay null until the first
        /// render, so every call on them uses ?.
        /// </summary>
        private ChangeDueDateModal _dueDateModal;
        private AdminReassignTaskModal _adminReassignTaskModal;
        private DocumentAttachmentsModal _documentAttachmentsModal;
                
        /// <summary>
        /// A fresh empty instance is created on each RefreshModalData and passed to _onSaving;
        /// nothing in this class sets its properties.
        /// </summary>
        private WorkflowTaskCompletionViewModel _model;
        
        private GaModalEdit _modal;
        
        /// <summary>
        /// Supplied by Open and invoked only after CompleteTask reports success.
        /// </summary>
        private EventCallback<WorkflowTaskCompletionViewModel> _onSaving;
        private EventCallback? _onCancel;

        /// <summary>
        /// Evaluates to "" until Open has loaded the authentication state.
        /// </summary>
        private string CurrentUserName => _currentUser?.Identity?.Name ?? "";

        private string _taskTitle;
        private string _modalTitle;

        /// <summary>
        /// The modal itself renders only while both this and _thisTaskTemplate are non-null.
        /// </summary>
        private WorkflowTaskViewModel _thisTask;

        private WorkflowTaskTemplateViewModel _thisTaskTemplate;
        /// <summary>
        /// Guid.Empty means no outcome is chosen. It is reset on every flip and every refresh.
        /// </summary>
        private Guid _selectedTaskOutcome;

        /// <summary>
        /// Next-task templates keyed by template id, built in RefreshModalData and looked up by the
        /// chosen outcome's ResultingTaskId.
        /// </summary>
        private Dictionary<Guid, WorkflowTaskTemplateViewModel> _resultingTasks;

        /// <summary>
        /// Entity chosen in the link dropdown; cleared once it has been linked.
        /// </summary>
        private Guid? _currentlySelectedEntityIdForLinking;

        /// <summary>
        /// True shows the details view, false the outcome view. It also decides which set of
        /// buttons GetAdditionalButtons adds.
        /// </summary>
        private bool _showTaskDetails = true;
        /// <summary>
        /// True when the task is not Active or belongs to another user. It hides the linking
        /// controls and the completion buttons, and leaves room for a Take Ownership button.
        /// </summary>
        private bool _readonly;

        private ClaimsPrincipal _currentUser;

        /// <summary>
        /// Set by actions that change the task on the server, and cleared by Open for each new
        /// task.
        /// </summary>
        private bool _dataHasChanged = false;

        /// <summary>
        /// Supplies the count shown on the Notes button.
        /// </summary>
        private NotesViewModel _notesForTask;
        private NoteListModal _notesModal;

        /// <summary>
        /// Set by Open only when the task has a completed outcome id.
        /// </summary>
        private string _thisTasksCompletedOutcomeName;

        /// <summary>
        /// The edit modal renders only after the task and template are loaded. The four child
        /// modals always render, so their references exist before any button can open them.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (_thisTask != null && _thisTaskTemplate != null)
            {
                builder.OpenComponent<GaModalEdit>(0);
                builder.AddAttribute(1, "Title", _modalTitle);
                // GetAdditionalButtons replaces this list rather than changing it, so each rebuild
                // reaches the modal as a new reference on the next render.
                builder.AddAttribute(2, "AdditonalModalButtons", _activeAdditionalButtons);
                builder.AddAttribute(3, "CloseCallback", EventCallback.Factory.Create(this, OnModalClose));
                // The content is chosen on each render from _showTaskDetails, so a flip needs only
                // StateHasChanged.
                builder.AddAttribute(4, "ChildContent", (RenderFragment)BuildModalContent);
                builder.AddComponentReferenceCapture(5, value => _modal = (GaModalEdit)value);
                builder.CloseComponent();
            }

            builder.OpenComponent<ChangeDueDateModal>(10);
            builder.AddComponentReferenceCapture(11, value => _dueDateModal = (ChangeDueDateModal)value);
            builder.CloseComponent();

            builder.OpenComponent<AdminReassignTaskModal>(12);
            builder.AddComponentReferenceCapture(13, value => _adminReassignTaskModal = (AdminReassignTaskModal)value);
            builder.CloseComponent();

            builder.OpenComponent<NoteListModal>(14);
            builder.AddComponentReferenceCapture(15, value => _notesModal = (NoteListModal)value);
            builder.CloseComponent();

            builder.OpenComponent<DocumentAttachmentsModal>(16);
            builder.AddAttribute(17, "RefreshParentCallback", EventCallback.Factory.Create(this, RefreshAttachedDocuments));
            builder.AddAttribute(18, "AbstractTypeId", Constants.GaDocExternalEntityTypes.MonarchWorkflow);
            builder.AddComponentReferenceCapture(19, value => _documentAttachmentsModal = (DocumentAttachmentsModal)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Switches between the details view and the outcome view.
        /// </summary>
        private void BuildModalContent(RenderTreeBuilder builder)
        {
            if (_showTaskDetails)
            {
                BuildTaskDetails(builder);
            }
            else
            {
                BuildOutcomeSelection(builder);
            }
        }

        /// <summary>
        /// Shows completion details for a finished task and due or assignee details for an open
        /// one. On an editable task whose template requires a linked entity type, it adds the link
        /// picker. It also adds the linked-entities panel.
        /// </summary>
        private void BuildTaskDetails(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "h4");
            builder.AddContent(1, _thisTask.Title);
            builder.CloseElement();

            builder.OpenComponent<GaTextArea>(2);
            builder.AddAttribute(3, "Label", "Instructions");
            builder.AddAttribute(4, "Disabled", true);
            builder.AddAttribute(5, "ControlSize", ControlSize.Full);
            builder.AddAttribute(6, "Rows", 3);
            builder.AddAttribute(7, "Field", _thisTaskTemplate.Instructions);
            builder.AddAttribute(8, "FieldChanged", EventCallback.Factory.Create<string>(this, value => _thisTaskTemplate.Instructions = value));
            builder.CloseComponent();

            // TaskComplete carries the completion time, so a value here means the task is
            // finished.
            if (_thisTask.TaskComplete.HasValue)
            {
                builder.OpenComponent<GaEntityField>(10);
                builder.AddAttribute(11, "Label", "Completed By");
                builder.AddAttribute(12, "Field", _thisTask.CompletedByUserName);
                builder.CloseComponent();

                builder.OpenComponent<GaEntityField>(13);
                builder.AddAttribute(14, "Label", "Completed On");
                builder.AddAttribute(15, "Field", _thisTask.TaskComplete);
                builder.CloseComponent();

                builder.OpenComponent<GaEntityField>(16);
                builder.AddAttribute(17, "Label", "Selected Outcome");
                builder.AddAttribute(18, "Field", _thisTasksCompletedOutcomeName);
                builder.CloseComponent();
            }
            else
            {
                if (_thisTask.TaskDueDate.HasValue)
                {
                    builder.OpenComponent<GaEntityField>(20);
                    builder.AddAttribute(21, "Label", "Task Due");
                    builder.AddAttribute(22, "Field", _thisTask.TaskDueDate);
                    builder.AddAttribute(23, "ControlSize", ControlSize.Full);
                    builder.AddAttribute(24, "BackgroundColor", "#FFFFFF");
                    builder.CloseComponent();
                }

                // The assignee is shown only when it is someone other than the current user.
                if (_thisTask.AssignedToUserName != CurrentUserName)
                {
                    builder.OpenComponent<GaEntityField>(25);
                    builder.AddAttribute(26, "Label", "Currently Assigned To");
                    builder.AddAttribute(27, "Field", _thisTask.AssignedToUserName);
                    builder.CloseComponent();
                }
            }

            // Linking is offered only on an editable task whose template names a required entity
            // type.
            if (!_readonly && _thisTaskTemplate.SelectedMustAssociatedWithEntityId.HasValue)
            {
                builder.OpenElement(30, "p");
                builder.AddContent(31, "This task must be associated with a ");
                builder.AddContent(32, _thisTaskTemplate.SelectedMustAssociateWithEntityName);
                builder.AddContent(33, " before being completed.");
                builder.CloseElement();

                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "row align-items-center");

                builder.OpenComponent<GaDropdownInput<WorkflowLinkOptionViewModel, Guid?>>(36);
                builder.AddAttribute(37, "ControlSize", ControlSize.Large);
                builder.AddAttribute(38, "LoadData", EventCallback.Factory.Create<GaLoadDataArgs>(this, UpdatePossibleLinkOptions));
                // Count reflects the current list. UpdatePossibleLinkOptions replaces the list on
                // each LoadData call, using the filter the user typed.
                builder.AddAttribute(39, "Count", _possibleLinkChoiceData.Count);
                builder.AddAttribute(40, "AllowFiltering", true);
                builder.AddAttribute(41, "Label", _thisTaskTemplate.SelectedMustAssociateWithEntityName);
                builder.AddAttribute(42, "Data", _possibleLinkChoiceData);
                builder.AddAttribute(43, "TextProperty", "EntityName");
                builder.AddAttribute(44, "ValueProperty", "EntityId");
                builder.AddAttribute(45, "AllowClear", true);
                builder.AddAttribute(46, "Placeholder", "Please select...");
                builder.AddAttribute(47, "Value", _currentlySelectedEntityIdForLinking);
                builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<Guid?>(this, value => _currentlySelectedEntityIdForLinking = value));
                builder.CloseComponent();

                // The link button appears only once an entity is chosen.
                if (_currentlySelectedEntityIdForLinking.HasValue)
                {
                    builder.OpenElement(49, "div");
                    builder.AddAttribute(50, "class", "col");
                    builder.OpenElement(51, "a");
                    builder.AddAttribute(52, "class", "btn btn-primary");
                    builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, LinkToWorkflow));
                    builder.AddContent(54, "Link To Workflow");
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            // && binds tighter than ||. The panel therefore shows on an editable task that
            // requires a link type, and also whenever the workflow has any linked entity, even
            // when the task is read-only.
            if (!_readonly && _thisTaskTemplate.SelectedMustAssociatedWithEntityId.HasValue || _linkedEntitiesToWorkflow.Any())
            {
                builder.OpenElement(60, "div");
                builder.AddAttribute(61, "class", "row");
                builder.OpenElement(62, "div");
                builder.AddAttribute(63, "class", "col-12");
                builder.OpenComponent<GaEntityDetails>(64);
                builder.AddAttribute(65, "Heading", "Workflow Linked To");
                builder.AddAttribute(66, "ChildContent", (RenderFragment)BuildLinkedEntities);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Flattens the linked entities, grouped by entity type id, into one row per entity under a
        /// fixed header row.
        /// </summary>
        private void BuildLinkedEntities(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0,
                "<div class=\"row\">" +
                "<div class=\"col\"><h5>Type</h5></div>" +
                "<div class=\"col\"><h5>Description</h5></div>" +
                "<div class=\"col\">&nbsp;</div>" +
                "</div>");

            foreach (var linkedEntities in _linkedEntitiesToWorkflow)
            {
                foreach (var entity in linkedEntities.Value)
                {
                    // Rows share sequence numbers and have no keys, so Blazor matches them by
                    // position when the list changes.
                    builder.OpenElement(1, "div");
                    builder.AddAttribute(2, "class", "row");

                    builder.OpenElement(3, "div");
                    builder.AddAttribute(4, "class", "col");
                    builder.AddContent(5, entity.EntityTypeName);
                    builder.CloseElement();

                    builder.OpenElement(6, "div");
                    builder.AddAttribute(7, "class", "col");
                    builder.AddContent(8, entity.EntityName);
                    builder.CloseElement();

                    builder.OpenElement(9, "div");
                    builder.AddAttribute(10, "class", "col");
                    // Delete is offered only on an editable task, for entities that were linked
                    // by this same task. Links made by other tasks in the workflow are listed without it.
                    if (!_readonly && entity.WorkflowTaskLinkedTo == _thisTask.WorkflowTaskId)
                    {
                        builder.OpenElement(11, "a");
                        // foreach gives each iteration its own entity variable, so each Delete
                        // link unlinks its own row.
                        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => UnlinkToWorkflow(entity.EntityId, entity.EntityTypeId)));
                        builder.AddContent(13, "Delete");
                        builder.CloseElement();
                    }
                    builder.CloseElement();

                    builder.CloseElement();
                }
            }
        }

        /// <summary>
        /// Lists the template's outcomes as radio buttons. Once one is chosen, it shows the
        /// resulting next task together with a user selector.
        /// </summary>
        private void BuildOutcomeSelection(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "h4");
            builder.AddContent(1, _thisTask.Title);
            builder.CloseElement();

            builder.AddMarkupContent(2, "<h6>To complete this task please choose an outcome</h6>");

            builder.OpenComponent<RadzenRadioButtonList<Guid>>(3);
            builder.AddAttribute(4, "Orientation", Orientation.Vertical);
            builder.AddAttribute(5, "class", "mb-5");
            builder.AddAttribute(6, "Value", _selectedTaskOutcome);
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<Guid>(this, value => _selectedTaskOutcome = value));
            builder.AddAttribute(8, "ValueExpression", (Expression<Func<Guid>>)(() => _selectedTaskOutcome));
            builder.AddAttribute(9, "Items", (RenderFragment)(itemsBuilder =>
            {
                foreach (var outcome in _thisTaskTemplate.TaskOutcomes)
                {
                    itemsBuilder.OpenComponent<RadzenRadioButtonListItem<Guid>>(10);
                    itemsBuilder.AddAttribute(11, "Text", outcome.WorkflowTaskOutcomeTitle);
                    itemsBuilder.AddAttribute(12, "Value", outcome.WorkflowTaskOutcomeId);
                    itemsBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();

            // The value can only come from the radio items built from these same TaskOutcomes, or
            // be reset to Guid.Empty, so First finds a match here.
            if (_selectedTaskOutcome != Guid.Empty)
            {
                var resultingTask = _thisTaskTemplate.TaskOutcomes
                    .First(to => to.WorkflowTaskOutcomeId == _selectedTaskOutcome)
                    .ResultingTaskId;

                // No next-task panel appears for an outcome with no ResultingTaskId, or when its
                // template was not returned by the server.
                if (resultingTask.HasValue && _resultingTasks.TryGetValue(resultingTask.Value, out var nextTask))
                {
                    builder.OpenElement(20, "div");
                    builder.AddAttribute(21, "class", "col-sm-12");
                    builder.OpenComponent<GaEntityDetails>(22);
                    builder.AddAttribute(23, "Heading", "Next Task: " + (nextTask == null ? "Not Found" : nextTask.TaskTitle));
                    builder.AddAttribute(24, "ChildContent", (RenderFragment)(detailsBuilder =>
                    {
                        detailsBuilder.OpenComponent<UserAssignmentSelector>(25);
                        detailsBuilder.AddAttribute(26, "ResultingTaskTemplateId", resultingTask.Value);
                        // The selector gets the resulting template id, the current task id and the
                        // shared _assignedUser.
                        detailsBuilder.AddAttribute(27, "WorkflowTaskId", _thisTask.WorkflowTaskId);
                        detailsBuilder.AddAttribute(28, "AssignedUser", _assignedUser);
                        detailsBuilder.CloseComponent();
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }
        }

        /// <summary>
        /// Each read builds a new list, so the buttons never share instances between rebuilds.
        /// </summary>
        private List<GaButtonInfo> ShowDetailsAdditionalButtons => new List<GaButtonInfo>
        {
            new GaButtonInfo
            {
                Text = "Task Completed...",
                ClickCallBack = async _ =>
                {
                    await FlipModal();
                }
            }
        };

        private List<GaButtonInfo> SelectOutcomeAdditionalButtons => new List<GaButtonInfo>
        {
            new GaButtonInfo
            {
                Text = "Back to task details",
                ClickCallBack = async _ =>
                {
                    await FlipModal();
                }
            },
            new GaButtonInfo
            {
                Text = "Confirm",
                ClickCallBack = async _ =>
                {
                    await ConfirmOutcome();
                }
            }
        };

        private List<GaButtonInfo> _activeAdditionalButtons = new List<GaButtonInfo>();

        /// <summary>
        /// Builds the buttons in this order: Notes, Documents, then Change Due Date and Re-Assign
        /// Task for Admin or GA users on an open task, then either the view buttons (editable) or
        /// Take Ownership (read-only). For example, an Admin on their own active task in the
        /// details view gets Notes, Documents, Change Due Date, Re-Assign Task and "Task
        /// Completed...".
        /// </summary>
        private async Task<List<GaButtonInfo>> GetAdditionalButtons(string currentUserName)
        {
            var outputButtonsList = new List<GaButtonInfo>();

            outputButtonsList.Add(new GaButtonInfo
            {
                Text = $"Notes ({_notesForTask?.Notes.Count ?? 0})",
                ClickCallBack = async _ =>
                {
                    await OpenNoteModal();
                }
            });

            outputButtonsList.Add(new GaButtonInfo
            {
                Text = $"Documents",
                ClickCallBack = _ =>
                {
                    if (_thisTask != null)
                    {
                        // Opens the attachments for the whole workflow, not for this task alone.
                        _documentAttachmentsModal?.Open(Guid.Empty, Guid.Empty, _thisTask.WorkflowId, true, false);
                    }
                }
            });

            if (_thisTask != null && _currentUser != null)
            {
                if (_currentUser.IsInRole("Admin") || _currentUser.IsInRole("GA"))
                {
                    if (!_thisTask.TaskComplete.HasValue)
                    {
                        outputButtonsList.Add(new GaButtonInfo
                        {
                            Text = "Change Due Date",
                            ClickCallBack = async _ =>
                            {
                                await ChangeDueDatePressed();
                            }
                        });

                        outputButtonsList.Add(new GaButtonInfo
                        {
                            Text = "Re-Assign Task",
                            ClickCallBack = async _ =>
                            {
                                await ReassignTaskPressed();
                            }
                        });
                    }
                }
            }

            if (!_readonly)
            {
                outputButtonsList.AddRange(_showTaskDetails ? 
                    ShowDetailsAdditionalButtons : 
                    SelectOutcomeAdditionalButtons);
            }
            else
            {
                // Take Ownership appears only for a user who is not the assignee, and only when
                // the server says they may take the task.
                if (currentUserName != _thisTask.AssignedToUserName)
                {
                    if (await WorkflowDataService.CanUserTakeOwnership(_thisTask.WorkflowTaskId))
                    {
                        outputButtonsList.Add(new GaButtonInfo
                        {
                            Text = "Take Ownership",
                            ClickCallBack = async _ =>
                            {
                                await TakeOwnershipOfTask();
                            }
                        });
                    }
                }
            }

            return outputButtonsList;
        }

        private List<WorkflowLinkOptionViewModel> _possibleLinkChoiceData = new();
        private Dictionary<Guid, IEnumerable<WorkflowLinkOptionViewModel>> _linkedEntitiesToWorkflow = new();

        /// <summary>
        /// Returns void, so the caller carries on before loading finishes, and the modal appears
        /// once loading completes. The spinner is hidden on both exits.
        /// </summary>
        public async void Open(EventCallback<WorkflowTaskCompletionViewModel> onSaving, WorkflowTaskViewModel task)
        {
            SpinnerHelper.ShowSpinner(Dispatcher);

            _currentUser = (await AuthenticationStateProvider.GetAuthenticationStateAsync()).User;

            _thisTask = task;
            _notesForTask = await NotesDataService.GetNotesForTargetId(_thisTask.WorkflowId);
            _onSaving = onSaving;
            // Each opening starts clean, so changes made to a previous task do not trigger
            // OnDataChange for this one.
            _dataHasChanged = false;
            _thisTaskTemplate = await WorkflowDataService.GetWorkflowTaskTemplate(task.WorkflowTaskTemplateId);
            // The outcome title is fetched only for a task that has already been completed; a null
            // outcome leaves the name null.
            if(task.CompletedTaskOutcomeId.HasValue)
            {
                var completedOutcome = await WorkflowDataService.GetWorkflowTaskOutcome(task.CompletedTaskOutcomeId.Value);
                _thisTasksCompletedOutcomeName = completedOutcome?.WorkflowTaskOutcomeTitle;
            }

            if (_thisTaskTemplate == null || _thisTask == null)
            {
                SpinnerHelper.HideSpinner(Dispatcher);
                return;
            }

            // Derives the view state and loads the related data before the modal is shown.
            await RefreshModalData(task);        
       
            SpinnerHelper.HideSpinner(Dispatcher);
            _modal?.Open();
        }

        /// <summary>
        /// Toggles between the two views in either direction. When the template requires an entity
        /// type and none of that type is linked yet, it shows an error and stays put. For example,
        /// a template requiring type T with no entry for T, or an empty one, blocks the flip.
        /// </summary>
        private async Task FlipModal()
        {
            if (_thisTaskTemplate == null)
                return;

            if (_thisTaskTemplate.SelectedMustAssociatedWithEntityId.HasValue)
            {
                if (!_linkedEntitiesToWorkflow.ContainsKey(_thisTaskTemplate.SelectedMustAssociatedWithEntityId.Value) ||
                    !_linkedEntitiesToWorkflow[_thisTaskTemplate.SelectedMustAssociatedWithEntityId.Value].Any())
                {
                    GaNotificationService.ShowErrorMessage($"You must attach an entity of type '{_thisTaskTemplate.SelectedMustAssociateWithEntityName}' before completing this task.");
                    return;
                }
            }

            _showTaskDetails = !_showTaskDetails;
            _selectedTaskOutcome = Guid.Empty;
            
            // The buttons depend on _showTaskDetails, so they are rebuilt after it flips.
            _activeAdditionalButtons = await GetAdditionalButtons(CurrentUserName);
            StateHasChanged();
        }

        /// <summary>
        /// Sends the chosen outcome and the next task's assignee id to the server and shows the
        /// messages it returns. On failure the modal stays open for another try.
        /// </summary>
        private async Task ConfirmOutcome()
        {
            if (_thisTask != null)
            {
                var operationResult = await WorkflowDataService.CompleteTask(_thisTask.WorkflowTaskId, _selectedTaskOutcome, _assignedUser.AssignedUserId);

                GaNotificationService.ShowNotificationsFromResult(operationResult);

                if (operationResult.Success)
                {
                    // _onSaving runs before the modal closes and before OnDataChange fires.
                    await _onSaving.InvokeAsync(_model);

                    _modal?.Close();
                    await OnDataChange.InvokeAsync();
                }
            }
        }

        /// <summary>
        /// Loads the link choices for the required entity type, filtered by the dropdown's filter
        /// text. RefreshModalData calls it with empty args for the first load.
        /// </summary>
        private async Task UpdatePossibleLinkOptions(GaLoadDataArgs args)
        {
            if (_thisTaskTemplate != null)
            {
                if (_thisTaskTemplate.SelectedMustAssociatedWithEntityId.HasValue)
                {
                    var linkOptions = await LinkedEntityDataService.GetLinkOptionsForEntityType(
                        _thisTaskTemplate.SelectedMustAssociatedWithEntityId.Value, args.Filter);

                    _possibleLinkChoiceData = linkOptions.ToList();


                }
            }

        }

        /// <summary>
        /// Links the chosen entity to the workflow and passes this task's id along. The links are
        /// then fetched again, so the new row appears; rows linked by this task get a Delete
        /// option.
        /// </summary>
        private async Task LinkToWorkflow()
        {
            if (_thisTask != null && _thisTaskTemplate != null && _currentlySelectedEntityIdForLinking != null)
            {
                if (_thisTaskTemplate.SelectedMustAssociatedWithEntityId.HasValue)
                {
                    await WorkflowDataService.LinkEntityToWorkflow(
                        _currentlySelectedEntityIdForLinking.Value,
                        _thisTaskTemplate.SelectedMustAssociatedWithEntityId.Value,
                        _thisTask.WorkflowId,
                        _thisTask.WorkflowTaskId);

                    // Clearing the choice hides the link button again.
                    _currentlySelectedEntityIdForLinking = null;
                    _linkedEntitiesToWorkflow = await WorkflowDataService.GetLinkedEntities(_thisTask.WorkflowId);
                }
            }
        }
        
        /// <summary>
        /// After the server unlinks the entity, the full link list is fetched again instead of
        /// removing the row locally.
        /// </summary>
        private async Task UnlinkToWorkflow(Guid entityId, Guid entityTypeId)
        {
            if (_thisTask != null)
            {
                await WorkflowDataService.UnLinkEntityFromWorkflow(entityId, entityTypeId, _thisTask.WorkflowId);
                _linkedEntitiesToWorkflow = await WorkflowDataService.GetLinkedEntities(_thisTask.WorkflowId);
            }
        }
        
        /// <summary>
        /// After taking ownership, the task is fetched again and RefreshModalData recomputes
        /// _readonly. An active task now assigned to the current user becomes editable in the same
        /// modal.
        /// </summary>
        private async Task TakeOwnershipOfTask()
        {
            if (_thisTask != null)
            {
                await WorkflowDataService.TakeOwnershipOfTask(_thisTask.WorkflowTaskId);
                _dataHasChanged = true;
     
                var task = await WorkflowDataService.GetWorkflowTask(_thisTask.WorkflowTaskId);
                // If the task can no longer be fetched, the modal keeps its old data;
                // _dataHasChanged is already set.
                if (task == null)
                    return;
                _thisTask = task;

                await RefreshModalData(_thisTask);
            }
        }

        /// <summary>
        /// Opens the due-date modal with the current date. Its callback runs after the date is
        /// saved and brings the latest task data into view.
        /// </summary>
        private async Task ChangeDueDatePressed()
        {
            if (_thisTask != null)
            {
                _dueDateModal?.Open(_thisTask.WorkflowTaskId, _thisTask.TaskDueDate, EventCallback.Factory.Create(this,
                    async () =>
                    {
                        // The due date changed on the server, so the parent is told on close.
                        _dataHasChanged = true;
                        var task = await WorkflowDataService.GetWorkflowTask(_thisTask.WorkflowTaskId);
                        if (task == null)
                            return;
                        _thisTask = task;
                        await RefreshModalData(_thisTask);
                    })
                );
            }
        }

        /// <summary>
        /// Opens the reassign modal. Its callback refetches the task, which may now be read-only
        /// for the current user.
        /// </summary>
        private async Task ReassignTaskPressed()
        {
            if (_thisTask != null)
            {
                _adminReassignTaskModal?.Open(_thisTask.WorkflowTaskId, EventCallback.Factory.Create(this, async () =>
                {
                    // The assignee changed on the server, so the parent is told on close.
                    _dataHasChanged = true;
                    var task = await WorkflowDataService.GetWorkflowTask(_thisTask.WorkflowTaskId);
                    if (task == null)
                        return;
                    _thisTask = task;
                    await RefreshModalData(_thisTask);
                }
                ));
            }
        }

        /// <summary>
        /// Always returns to the details view with no outcome chosen. _readonly is computed first
        /// because GetAdditionalButtons reads it. For example, an Active task assigned to "ann" is
        /// editable only when CurrentUserName is "ann".
        /// </summary>
        private async Task RefreshModalData(WorkflowTaskViewModel taskForRefresh)
        {
            _readonly = ((taskForRefresh.Status != (int)WorkflowTaskStatus.Active) || (taskForRefresh.AssignedToUserName != CurrentUserName));
            _showTaskDetails = true;
            _selectedTaskOutcome = Guid.Empty;

            _activeAdditionalButtons = await GetAdditionalButtons(CurrentUserName);

            _notesForTask = await NotesDataService.GetNotesForTargetId(taskForRefresh.WorkflowId);

            _modalTitle = taskForRefresh.WorkflowTitle;

            if (_thisTaskTemplate != null)
            {
                // Only outcomes that lead to another task add a template id to the request.
                var resultingTaskTemplates = await WorkflowDataService.GetWorkflowTaskTemplates(
                    _thisTaskTemplate.TaskOutcomes
                        .Where(to => to.ResultingTaskId.HasValue)
                        .Select(to => to.ResultingTaskId.Value));

                // Null templates are skipped. The server answers each asked template once, even when
                // two outcomes lead to the same one, so the ids are unique keys.
                _resultingTasks = resultingTaskTemplates
                    .Where(x => x != null)
                    .ToDictionary(x => x.WorkflowTaskTemplateId, x => x);
                
                if (_thisTaskTemplate.SelectedMustAssociatedWithEntityId.HasValue)
                {
                    // First load of link choices, with no filter.
                    await UpdatePossibleLinkOptions(new GaLoadDataArgs());
                }
            }
            
            // Fetched on every refresh, so links added by other tasks of the workflow also show.
            _linkedEntitiesToWorkflow = await WorkflowDataService.GetLinkedEntities(taskForRefresh.WorkflowId);
            
            _model = new WorkflowTaskCompletionViewModel();

            StateHasChanged();
        }

        /// <summary>
        /// Called when the modal closes. The parent is told only if a due-date change, reassignment
        /// or ownership change happened during this opening.
        /// </summary>
        private async Task OnModalClose()
        {
            if (_dataHasChanged)
            {
                await OnDataChange.InvokeAsync();
            }
        }

        /// <summary>
        /// Opens the notes for the whole workflow. Its callback stores the returned notes before
        /// RefreshModalData, so the rebuilt Notes button shows the new count.
        /// </summary>
        private async Task OpenNoteModal()
        {
            if (_thisTask != null)
            {
                _notesModal?.Open(_thisTask.WorkflowId, false, 
                    EventCallback.Factory.Create<List<NoteItemViewModel>>(this, async (notes) =>
                    {
                        _notesForTask.Notes = notes;
                        await RefreshModalData(_thisTask);
                    })
                );
            }
        }

        private async Task RefreshAttachedDocuments()
        {

        }
    }
}
