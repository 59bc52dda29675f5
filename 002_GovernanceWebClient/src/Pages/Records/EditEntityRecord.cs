/*
 * Shows one record for editing and surrounds the edit panel with actions, workflow controls, a
 * field-group index and a save reminder. The record is fetched from the record API into Record. It
 * is passed to the panel, which validates it, and Save posts the same object back. RefreshRecord
 * reloads the record and resolves _canTakeWorkflowOwnership, and the workflow sidebar branches on
 * both. A one-shot timer, re-armed by successful saves and by closing the reminder, shows a
 * reminder when the page stays open without saving. The modals and the panel are reached through
 * references captured during rendering.
 */
using System.Net.Http.Json;
using System.Threading;
using GA.Shared.UI.Blazor.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Governance.Interfaces.Client;
using Governance.Utilities;
using Governance.ViewModel.Records;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Pages.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Client.Shared;
using Governance.Web.Components.Components;
using Governance.Web.Components.Utils;
using Governance.Web.Client.Utils;
using Governance.Web.Services;
using Governance.Web.Components.Components.Modals;
using Governance.Web.Components.Services;
using Fluxor;
using Fluxor.Blazor.Web.Components;

namespace Governance.Web.Client.Pages.Records;

[Authorize]
[Route("/record/{RecordId}")]
public class EditEntityRecord : FluxorComponent
{
    /// <summary>
    /// Comma-separated role list given to AuthorizeView's Roles parameter, so admin-only content
    /// shows for a user in either role.
    /// </summary>
    private const string AdminRoles = "Admin,GA";

    /// <summary>
    /// Name of the signed-in user, compared with the task's assignee to choose the "assigned to
    /// you" branch; empty when the identity has no name.
    /// </summary>
    private string _currentUser;
    /// <summary>
    /// Captured by the render tree's component reference, so it is null until the panel has
    /// rendered once.
    /// </summary>
    private EntityRecordEditPanel Panel { get; set; }
    /// <summary>
    /// Null until the ownership check has produced a value; the workflow sidebar renders a spinner
    /// in that state.
    /// </summary>
    private bool? _canTakeWorkflowOwnership;
    private OnRecordTaskCompleteUserSelectionModal _taskCompletionModal;
    private TerminateWorkflowModal _terminateWorkflowModal;
    private PrintAsUserModal _printAsUserModal;

    #region injects

    [Inject]
    private ExportDataService ExportDataService { get; set; }

    [Inject]
    private GaNotificationService NotificationService { get; set; }

    [Inject]
    private WorkflowDataService WorkflowDataService { get; set; }

    [Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; }

    [Inject]
    private IAppSettingsService AppSettingsSvc { get; set; }

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    [Inject]
    private LocalizationService Localization { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }
    [Inject]
    private IDispatcher Dispatcher { get; set; }
    [Inject]
    private HttpClient Http { get; set; }

    #endregion

    [Parameter]
    public string RecordId { get; set; }

    private RecordEditViewModel Record { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The record loads before the user name is read, and the reminder countdown starts only
        // once both are done.
        await RefreshRecord();
        var state = await AuthenticationStateProvider.GetAuthenticationStateAsync();
        _currentUser = state.User.Identity?.Name ?? string.Empty;
        ResetSaveNotificationTimer();
    }

    private Timer _timer;
    private bool _showSaveAlert;

    private void ResetSaveNotificationTimer()
    {
        // Disposing the old timer first means at most one reminder countdown is pending, even when
        // this is called repeatedly.
        _timer?.Dispose();
        _showSaveAlert = false;
        // One-shot timer: the period is infinite, so it fires once after SaveReminderSeconds, or
        // 300 seconds when that setting is null.
        _timer = new Timer(ShowSaveAlert,
            null,
            TimeSpan.FromSeconds(AppSettingsSvc.Settings.SaveReminderSeconds ?? 300),
            Timeout.InfiniteTimeSpan);
    }

    /// <summary>
    /// Runs on a timer thread, so UI work is marshalled through InvokeAsync before touching
    /// component state.
    /// </summary>
    private void ShowSaveAlert(object state)
    {
        InvokeAsync(() =>
        {
            NotificationService.ShowInfoMessage(
                Localization.GetString(LocalizeKeys.RecordEditThisRecordHasBeenInOpenForLongTimeMessage));
            _showSaveAlert = true;
            StateHasChanged();
        });
        // The timer has fired its only tick, so it is released and nulled; SaveAndClose and
        // Dispose then skip it.
        _timer?.Dispose();
        _timer = null;
    }

    /// <summary>
    /// Closing the reminder hides it and starts a fresh countdown, so it reappears after another
    /// full interval without a save.
    /// </summary>
    private void OnSaveReminderClose()
    {
        ResetSaveNotificationTimer();
    }

    public void AddNote()
    {
        Panel.AddNote();
    }

    /// <summary>
    /// Only a successful save restarts the reminder countdown; a failed validation or post leaves
    /// the current countdown running.
    /// </summary>
    private async Task<bool> Save()
    {
        bool result = await SaveInternal(false);
        if (result)
        {
            ResetSaveNotificationTimer();
        }
        return result;
    }

    /// <summary>
    /// After a successful save-and-close the timer is disposed, so no reminder fires once the page
    /// has navigated away.
    /// </summary>
    private async Task<bool> SaveAndClose() 
    {
        var saveResult = await SaveInternal(true);
        if (saveResult && _timer != null)
        {
            await _timer.DisposeAsync();
        }
        return saveResult;
    }

    /// <summary>
    /// The spinner is hidden and the panel refreshed whether validation fails, the post fails or
    /// the save succeeds. The result is true only when validation passed and the API answered OK.
    /// </summary>
    private async Task<bool> SaveInternal(bool closeAfterSave)
    {
        var successfulResult = false;

        SpinnerHelper.ShowSpinner(Dispatcher);

        // When validation fails nothing is posted and the method returns false.
        if (Panel.Validate())
        {
            const string servicePath = "/api/record";
            var apiResponse =
                await ServiceCallHelper.ServiceAction(Dispatcher,
                    async () => await Http.PostAsJsonAsync(servicePath, Record));
            if (apiResponse.OK)
            {
                successfulResult = true;
                if (closeAfterSave)
                {
                    // Navigation happens only after a successful post, so a failed save keeps the
                    // user on the record.
                    Navigation.NavigateTo($"entity/{Record.EntityId}/records");
                }

            }
        }
        SpinnerHelper.HideSpinner(Dispatcher);

        Panel.PanelRefresh();

        return successfulResult;
    }

    public async Task Cancel()
    {
        // Leaves without saving; edits not yet posted are discarded.
        Navigation.NavigateTo($"entity/{Record.EntityId}/records");
    }

    private async Task PrintAsUser()
    {
        // RecordId comes from the route as a string, so a value that is not a GUID opens no modal.
        var recordIdExists = Guid.TryParse(RecordId, out var recordId);
        if (recordIdExists)
        {
            _printAsUserModal?.Open(recordId);
        }
    }

    /// <summary>
    /// Like PrintAsUser, does nothing when RecordId does not parse as a GUID.
    /// </summary>
    public async Task Print()
    {
        var recordIdExists =  Guid.TryParse(RecordId, out var recordId);
        if(recordIdExists)
        {
            await ExportDataService.PrintRecord(new PrintRecordOptionsViewModel() { RecordId = recordId });
        }
    }

    public async Task AddAction()
    {
        // Opens the new-record page of the actions entity in a new browser tab, with this record's
        // id in PrePopLinks.
        await JSRuntime.InvokeVoidAsync(
            "open", 
            $"/entity/{AppSettingsSvc.Settings.ActionsEntityId}/newrecord?PrePopLinks={Record.RecordId}", 
            "_blank");
    }

    public async Task ShowActions()
    {
        await JSRuntime.InvokeVoidAsync(
            "open", 
            $"/linked-entities/{Record.RecordId}?EntityIdFilter={AppSettingsSvc.Settings.ActionsEntityId}",
            "_blank");
    }

    /// <summary>
    /// Passes the group id to the JavaScript scrollTo function when the user clicks a field-group
    /// link.
    /// </summary>
    private async Task FieldGroupClicked(string fieldGroupId)
    {
        await JSRuntime.InvokeVoidAsync("scrollTo", fieldGroupId);
    }

    #region Workflows

    /// <summary>
    /// The record is saved first, and a failed save stops the workflow step before any spinner or
    /// service call. When the chosen outcome leads to another task, that task's assignment rule
    /// decides the next step. With one of the five listed rules the task is completed directly.
    /// With any other rule a modal opens to pick a user and is handed a callback that reloads the
    /// record.
    /// </summary>
    private async Task CompleteWorkflowTask(WorkflowTaskOutcomeViewModel selectedOutcome)
    {
        var result = await Save();
        if (result == false) return;

        SpinnerHelper.ShowSpinner(Dispatcher);
        if (selectedOutcome.ResultingTaskId.HasValue)
        {
            var resultingTask = await WorkflowDataService.GetWorkflowTaskTemplate(selectedOutcome.ResultingTaskId.Value);
            // Without a template for the resulting task, nothing is completed; the spinner is
            // hidden here because the method returns before the final HideSpinner.
            if (resultingTask == null)
            {
                SpinnerHelper.HideSpinner(Dispatcher);
                return;
            }

            if (resultingTask.UserAssignmentRuleTypeId == Constants.WorkflowUserAssignmentRules.InitialisingUser
                || resultingTask.UserAssignmentRuleTypeId == Constants.WorkflowUserAssignmentRules.WorkflowOwner
                || resultingTask.UserAssignmentRuleTypeId == Constants.WorkflowUserAssignmentRules.SpecificUser
                || resultingTask.UserAssignmentRuleTypeId == Constants.WorkflowUserAssignmentRules.Queue
                || resultingTask.UserAssignmentRuleTypeId == Constants.WorkflowUserAssignmentRules.PreviousAssignee)
            {
                await WorkflowDataService.CompleteTask(Record.WorkflowTask.WorkflowTaskId,
                    selectedOutcome.WorkflowTaskOutcomeId);
            }
            else
            {
                _taskCompletionModal?.Open(Record.WorkflowTask.WorkflowTaskId,
                    selectedOutcome.WorkflowTaskOutcomeId,
                    EventCallback.Factory.Create(this, async () => { await RefreshRecord(); }));
            }
        }
        else
        {
            // An outcome without a resulting task needs no assignee, so the task is completed
            // straight away.
            await WorkflowDataService.CompleteTask(Record.WorkflowTask.WorkflowTaskId,  
                selectedOutcome.WorkflowTaskOutcomeId);
        }
        // The record is reloaded even on the modal path, and the modal's own callback reloads it
        // again.
        await RefreshRecord();
        SpinnerHelper.HideSpinner(Dispatcher);
    }

    private async Task TakeOwnership()
    {
        // Notifications from the result are shown on success or failure, but the record is
        // reloaded only on success.
        var result = await WorkflowDataService.TakeOwnershipOfTask(Record.WorkflowTask.WorkflowTaskId);
        NotificationService.ShowNotificationsFromResult(result);
        if (result.Success)
        {
            await RefreshRecord();
        }
    }

    private async Task TerminateWorkflow()
    {
        // The modal gets a callback that reloads the record, so the sidebar can show the new
        // workflow state.
        _terminateWorkflowModal?.Open(Record.WorkflowTask.WorkflowId,
            EventCallback.Factory.Create(this, async () => { await RefreshRecord(); }));
    }

    private async Task WorkflowHistory()
    {
         Navigation.NavigateTo($"/workflow-instance-history/{Record.WorkflowTask.WorkflowId}");
    }

    /// <summary>
    /// The null-conditional is needed on the first call from OnInitializedAsync, when the panel has
    /// not rendered yet.
    /// </summary>
    private async Task RefreshRecord()
    {
        Panel?.PanelRefresh();

        Record = await ServiceCallHelper.ServiceGet<RecordEditViewModel>(Dispatcher,
            async () => await Http.GetAsync($"/api/record/{RecordId}"));

        // A record with no workflow task gets false rather than null, so the sidebar never waits
        // on a check that will not run.
        if (Record.WorkflowTask != null)
        {
            var result = await WorkflowDataService.CanUserTakeOwnership(Record.WorkflowTask.WorkflowTaskId);
            _canTakeWorkflowOwnership = result;
        }
        else
        {
            _canTakeWorkflowOwnership = false;
        }

        // Called explicitly because this runs from event callbacks and modal callbacks as well as
        // during initialisation.
        StateHasChanged();
    }

    #endregion

    #region Layout

    /// <summary>
    /// Sequence numbers are fixed per source position, as Blazor's diffing expects; helper methods
    /// derive their numbers from the sequence passed in.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-md-9 col-sm-9");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "sticky-top");
        builder.OpenComponent<Radzen.Blazor.RadzenAlert>(6);
        builder.AddAttribute(7, "AlertStyle", Radzen.AlertStyle.Warning);
        builder.AddAttribute(8, "Variant", Radzen.Variant.Flat);
        builder.AddAttribute(9, "Shade", Radzen.Shade.Dark);
        // The alert's Close restarts the countdown through OnSaveReminderClose, while
        // VisibleChanged keeps _showSaveAlert in step with the alert.
        builder.AddAttribute(10, "Close", EventCallback.Factory.Create(this, OnSaveReminderClose));
        builder.AddAttribute(11, "Visible", _showSaveAlert);
        builder.AddAttribute(12, "VisibleChanged",
            EventCallback.Factory.Create<bool>(this, value => { _showSaveAlert = value; }));
        builder.AddAttribute(13, "ChildContent", (RenderFragment)(alertBuilder =>
            alertBuilder.AddContent(14, Localization.GetString(LocalizeKeys.RecordEditSaveReminderMessage))));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenComponent<EntityRecordEditPanel>(15);
        // Re-rendering on tab change lets BuildRecordActions show or hide the Add Note link for
        // the current tab.
        builder.AddAttribute(16, "TabChanged", new Action<int>(_ => StateHasChanged()));
        builder.AddAttribute(17, "Record", Record);
        builder.AddComponentReferenceCapture(18, panel => Panel = (EntityRecordEditPanel)panel);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "col-md-3 col-sm-3");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "sticky-top");

        builder.OpenComponent<Actions>(23);
        builder.AddAttribute(24, "ChildContent", (RenderFragment)BuildRecordActions);
        builder.CloseComponent();

        builder.OpenComponent<AuthorizeView>(25);
        builder.AddAttribute(26, "Policy", "WorkflowsEnabled");
        // Rendered only for users meeting the WorkflowsEnabled policy; the auth state is ignored
        // and BuildWorkflowActions runs as is.
        builder.AddAttribute(27, "ChildContent", (RenderFragment<AuthenticationState>)(_ => BuildWorkflowActions));
        builder.CloseComponent();

        // The index is hidden only for a single group named "Default". One group named "Default"
        // shows nothing, while one group named "Details" or any two groups show the list.
        if (Record?.FieldGroups != null &&
            (Record.FieldGroups.Count != 1 || Record.FieldGroups.First().Name != "Default"))
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "panel panel-default ga-actions-panel");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "panel-heading");
            builder.AddContent(32, Localization.GetString(LocalizeKeys.FieldGroups));
            builder.CloseElement();
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "panel-body");
            builder.AddAttribute(35, "id", "pnlContents");
            builder.OpenElement(36, "ol");
            foreach (var fieldGroup in Record.FieldGroups)
            {
                builder.OpenElement(37, "li");
                builder.OpenElement(38, "a");
                // The lambda captures the loop variable; a foreach variable is new per iteration
                // in C#, so each link scrolls to its own group.
                builder.AddAttribute(39, "onclick",
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => FieldGroupClicked(fieldGroup.Id)));
                builder.AddContent(40, fieldGroup.Name);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The modals render on every pass so their references are captured before any workflow or
        // print action needs them.
        builder.OpenComponent<OnRecordTaskCompleteUserSelectionModal>(41);
        builder.AddComponentReferenceCapture(42,
            modal => _taskCompletionModal = (OnRecordTaskCompleteUserSelectionModal)modal);
        builder.CloseComponent();

        builder.OpenComponent<TerminateWorkflowModal>(43);
        builder.AddComponentReferenceCapture(44, modal => _terminateWorkflowModal = (TerminateWorkflowModal)modal);
        builder.CloseComponent();

        builder.OpenComponent<PrintAsUserModal>(45);
        builder.AddComponentReferenceCapture(46, modal => _printAsUserModal = (PrintAsUserModal)modal);
        builder.CloseComponent();
    }

    private void BuildRecordActions(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "list-group");

        // Reads the tab from the captured panel reference; the TabChanged re-render keeps this
        // current.
        if (Panel.Tab == EntityRecordEditPanel.Tabs.Notes)
        {
            AddActionLink(builder, 10, EventCallback.Factory.Create<MouseEventArgs>(this, AddNote),
                Localization.GetString(LocalizeKeys.AddNote));
        }

        // Save links are left out while the record is not loaded and for read-only records;
        // Cancel, Print and the others always show.
        if (Record != null && !Record.ReadOnly)
        {
            AddActionLink(builder, 20, EventCallback.Factory.Create<MouseEventArgs>(this, Save),
                Localization.GetString(LocalizeKeys.Save));
            AddActionLink(builder, 30, EventCallback.Factory.Create<MouseEventArgs>(this, SaveAndClose),
                Localization.GetString(LocalizeKeys.SaveAndClose));
        }

        AddActionLink(builder, 40, EventCallback.Factory.Create<MouseEventArgs>(this, Cancel),
            Localization.GetString(LocalizeKeys.Cancel));
        AddActionLink(builder, 50, EventCallback.Factory.Create<MouseEventArgs>(this, Print),
            Localization.GetString(LocalizeKeys.Print));
        // Print As User sits inside an admin-only AuthorizeView; its inner link starts at sequence
        // 0 because it is in a separate fragment.
        AddAdminView(builder, 60, _ => linkBuilder =>
            AddActionLink(linkBuilder, 0, EventCallback.Factory.Create<MouseEventArgs>(this, PrintAsUser),
                Localization.GetString(LocalizeKeys.PrintAsUser)));
        AddActionLink(builder, 70, EventCallback.Factory.Create<MouseEventArgs>(this, AddAction),
            Localization.GetString(LocalizeKeys.AddAction));
        AddActionLink(builder, 80, EventCallback.Factory.Create<MouseEventArgs>(this, ShowActions),
            Localization.GetString(LocalizeKeys.ShowActions));

        builder.CloseElement();
    }

    private void BuildWorkflowActions(RenderTreeBuilder builder)
    {
        // Renders nothing for records without a workflow task, including before the record has
        // loaded.
        if (Record?.WorkflowTask == null) return;

        if (!_canTakeWorkflowOwnership.HasValue)
        {
            builder.OpenComponent<Spinner>(0);
            builder.CloseComponent();
            return;
        }

        var task = Record.WorkflowTask;

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "panel panel-default ga-actions-panel");
        builder.AddMarkupContent(3, "<div class=\"panel-heading\">Workflow Actions</div>");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "panel-body");
        builder.AddAttribute(6, "id", "pnlContents");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "list-group");

        // The branches are checked in order: the two status values come first. Then comes
        // assignment to the current user, which also requires status 0. Next is ownership
        // eligibility, and last is a plain progress message.
        if (task.Status == 2)
        {
            // Under Status 2 the page shows "in progress" text with the progress description,
            // unless WorkflowStatus is 3, when it shows the workflow title as completed.
            if (task.WorkflowStatus != 3)
            {
                builder.AddMarkupContent(10, "<h4>Workflow in progress!</h4>");
                builder.OpenElement(11, "div");
                builder.OpenElement(12, "p");
                builder.AddContent(13, "This form was completed on: ");
                builder.AddContent(14, task.TaskComplete);
                builder.CloseElement();
                builder.OpenElement(15, "p");
                builder.AddContent(16, task.WorkflowProgressText);
                builder.CloseElement();
                builder.CloseElement();
                AddAdminView(builder, 17, WorkflowHistoryLink);
            }
            else
            {
                builder.OpenElement(20, "h4");
                builder.AddContent(21, task.WorkflowTitle);
                builder.AddContent(22, " - Completed!");
                builder.CloseElement();
                builder.OpenElement(23, "div");
                builder.OpenElement(24, "p");
                builder.AddContent(25, "This workflow was completed on: ");
                builder.AddContent(26, task.TaskComplete);
                builder.CloseElement();
                builder.CloseElement();
                AddAdminView(builder, 27, WorkflowHistoryLink);
            }
        }
        else if (task.Status == 1)
        {
            builder.OpenElement(30, "h4");
            builder.AddContent(31, task.WorkflowTitle);
            builder.AddContent(32, " - Terminated");
            builder.CloseElement();
            AddParagraph(builder, 33, task.WorkflowTerminationReason);
            AddAdminView(builder, 36, WorkflowHistoryLink);
        }
        else if (task.AssignedToUserName == _currentUser && task.Status == 0)
        {
            builder.AddMarkupContent(40,
                "<div><p>This workflow is currently assigned to you. To complete this task and move the workflow to the next stage, please follow the instructions for the task below and then select and outcome.</p></div>");
            builder.OpenElement(41, "h4");
            builder.AddContent(42, task.Title);
            builder.CloseElement();
            AddParagraph(builder, 43, task.TaskInstructions);
            foreach (var outcome in Record.WorkflowTaskOutcomes)
            {
                // Reusing sequence 50 inside the loop is fine for Blazor, since loop items share a
                // source position; each link uses 50 to 55.
                AddActionLink(builder, 50,
                    EventCallback.Factory.Create<MouseEventArgs>(this, () => CompleteWorkflowTask(outcome)),
                    outcome.WorkflowTaskOutcomeTitle);
            }
            // Admins also get terminate and history links; the inner fragment numbers its two
            // links 0 and 10, so their ranges do not overlap.
            AddAdminView(builder, 60, _ => linkBuilder =>
            {
                AddActionLink(linkBuilder, 0, EventCallback.Factory.Create<MouseEventArgs>(this, TerminateWorkflow),
                    "Terminate Workflow");
                AddActionLink(linkBuilder, 10, EventCallback.Factory.Create<MouseEventArgs>(this, WorkflowHistory),
                    "Workflow History");
            });
        }
        else if (_canTakeWorkflowOwnership.Value)
        {
            builder.AddMarkupContent(70,
                "<div><p>This workflow is currently NOT assigned to you. You are eligible to ownership if you would like to complete the task.</p></div>");
            builder.OpenElement(71, "h4");
            builder.AddContent(72, task.Title);
            builder.CloseElement();
            AddParagraph(builder, 73, task.TaskInstructions);
            AddActionLink(builder, 80, EventCallback.Factory.Create<MouseEventArgs>(this, TakeOwnership),
                "Take Ownership");
            AddAdminView(builder, 90, WorkflowHistoryLink);
        }
        else
        {
            // Fallback for users who can neither complete nor take the task; falls back to a fixed
            // message when the progress text is blank.
            AddParagraph(builder, 100,
                !string.IsNullOrWhiteSpace(task.WorkflowProgressText)
                    ? task.WorkflowProgressText
                    : "Workflow currently in progress");
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Shared admin fragment holding only the history link; the auth state argument is ignored.
    /// </summary>
    private RenderFragment<AuthenticationState> WorkflowHistoryLink => _ => linkBuilder =>
        AddActionLink(linkBuilder, 0, EventCallback.Factory.Create<MouseEventArgs>(this, WorkflowHistory),
            "Workflow History");

    /// <summary>
    /// Uses sequence through sequence+5, so callers space their sequences by ten to keep ranges
    /// apart. For example, 20 covers 20 to 25 and 30 starts the next link. The href of "#" with
    /// preventDefault on click keeps the browser from following the link, so only the callback
    /// runs.
    /// </summary>
    private static void AddActionLink(RenderTreeBuilder builder, int sequence,
        EventCallback<MouseEventArgs> onClick, string text)
    {
        builder.OpenElement(sequence, "a");
        builder.AddAttribute(sequence + 1, "class", "list-group-item");
        builder.AddAttribute(sequence + 2, "href", "#");
        builder.AddAttribute(sequence + 3, "onclick", onClick);
        builder.AddEventPreventDefaultAttribute(sequence + 4, "onclick", true);
        builder.AddContent(sequence + 5, text);
        builder.CloseElement();
    }

    /// <summary>
    /// Uses sequence through sequence+2; the content is shown only to users in one of the
    /// AdminRoles.
    /// </summary>
    private static void AddAdminView(RenderTreeBuilder builder, int sequence,
        RenderFragment<AuthenticationState> content)
    {
        builder.OpenComponent<AuthorizeView>(sequence);
        builder.AddAttribute(sequence + 1, "Roles", AdminRoles);
        builder.AddAttribute(sequence + 2, "ChildContent", content);
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses sequence through sequence+2, which is why the terminated branch puts its admin view at
    /// 36 after a paragraph at 33.
    /// </summary>
    private static void AddParagraph(RenderTreeBuilder builder, int sequence, string text)
    {
        builder.OpenElement(sequence, "div");
        builder.OpenElement(sequence + 1, "p");
        builder.AddContent(sequence + 2, text);
        builder.CloseElement();
        builder.CloseElement();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        // Disposing the timer stops a pending reminder from calling into a component that has
        // already been disposed.
        _timer?.Dispose();
        base.Dispose(disposing);
    }
}
