/*
 * Shows a modal where an administrator picks any user to take over a workflow task. The caller
 * opens it with Open, passing the task id and a callback. The dropdown loads users through the
 * user service using the typed filter. Each selection is checked with the workflow service, and a
 * warning appears if that user is not normally eligible. The extra modal button sends the
 * reassignment and runs the callback only when the service reports success.
 */
using GA.Shared.UI.Blazor;
using GA.Shared.UI.Blazor.Services;

using Governance.ViewModel.Identity;
using Governance.Web.Client.Services;
using Governance.Web.Components.Services;
using Governance.Web.Services;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
public class AdminReassignTaskModal : ComponentBase
{
    [Inject]
    private GaNotificationService NotificationService { get; set; } = null!;
    [Inject]
    private UserDataService UserDataService { get; set; } = null!;
    [Inject]
    private WorkflowDataService WorkflowDataService { get; set; } = null!;

    /// <summary>
    /// Set by the reference capture during rendering, so it stays null until the component has
    /// rendered once; the null-conditional calls in Open and ReAssign then do nothing.
    /// </summary>
    private GaModalEdit _modal = null!;
    private Guid? _workflowTaskId = null;
    private EventCallback _onComplete;

    private List<UserInfo> _possibleUsers = new();
    private Guid? _selectedUserId = null;
    private bool _showWarning = false;

    /// <summary>
    /// Builds a new one-button list on each render, and the button's click runs ReAssign.
    /// </summary>
    private List<GaButtonInfo> ActiveAdditionalButtons
    {
        get
        {
            return new List<GaButtonInfo> { new GaButtonInfo { Text = "Re-Assign Task", ClickCallBack = async _ => {await ReAssign();} } };
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals so Blazor's diffing can match this frame tree
        // between renders.
        builder.OpenComponent<GaModalEdit>(0);
        builder.AddAttribute(1, "Title", "Re-Assign Task");
        builder.AddAttribute(2, "AdditonalModalButtons", ActiveAdditionalButtons);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<GaDropdownInput<UserInfo, Guid?>>(5);
            content.AddAttribute(6, "ControlSize", ControlSize.Large);
            // The dropdown calls this with its current filter text, and the result replaces
            // _possibleUsers, which also supplies Count and Values on the next render.
            content.AddAttribute(7, "LoadData", EventCallback.Factory.Create<GaLoadDataArgs>(this, UpdatePossibleUsers));
            content.AddAttribute(8, "Count", _possibleUsers.Count);
            content.AddAttribute(9, "AllowFiltering", true);
            content.AddAttribute(10, "Mandatory", true);
            content.AddAttribute(11, "Label", "User to ReAssign to");
            // Field and FieldChanged form a one-way binding: the dropdown reports changes through
            // SelectedUserChanged and never writes _selectedUserId itself.
            content.AddAttribute(12, "Field", _selectedUserId);
            content.AddAttribute(13, "FieldChanged", EventCallback.Factory.Create<Guid?>(this, SelectedUserChanged));
            content.AddAttribute(14, "Values", _possibleUsers);
            content.AddAttribute(15, "TextProperty", "UserName");
            content.AddAttribute(16, "ValueProperty", "UserId");
            content.AddAttribute(17, "AllowClear", true);
            content.AddAttribute(18, "Placeholder", "Select a User");
            content.CloseComponent();
            if (_showWarning)
            {
                content.AddMarkupContent(21, "<h4>Warning: User is not usually eligible for assignment.</h4>");
            }
        }));
        builder.AddComponentReferenceCapture(22, component => _modal = (GaModalEdit)component);
        builder.CloseComponent();
    }

    /// <summary>
    /// Clears the previous selection, user list and warning so that reopening for another task
    /// starts empty.
    /// </summary>
    public async void Open(Guid workflowTaskId, EventCallback onComplete)
    {
        _workflowTaskId = workflowTaskId;
        _onComplete = onComplete;
        _selectedUserId = null;
        _possibleUsers = new List<UserInfo>();
        _showWarning = false;
        _modal?.Open();
    }

    /// <summary>
    /// Does nothing unless both a task and a user are set, but closes the modal in every case,
    /// including after a failed reassignment, whose messages the notification service shows.
    /// </summary>
    private async Task ReAssign()
    {
        if (_workflowTaskId.HasValue && _selectedUserId.HasValue)
        {
            var result = await WorkflowDataService.ReAssignTask(_workflowTaskId.Value, _selectedUserId.Value);
            NotificationService.ShowNotificationsFromResult(result);
            if (result.Success)
            {
                await _onComplete.InvokeAsync();
            }
        }
        _modal?.Close();                
    }

    private async Task UpdatePossibleUsers(GaLoadDataArgs args)
    {
        var possibleUsers = await UserDataService.GetAllUserInfo(args.Filter);
        _possibleUsers = possibleUsers.ToList();
    }

    private async Task SelectedUserChanged(Guid? userGuid)
    {
        if (_workflowTaskId.HasValue)
        {
            // Also runs when the selection is cleared, passing null. Without a task id the warning
            // keeps its previous value, while the selection is still stored.
            var result = await WorkflowDataService.CanUserTakeOwnership(_workflowTaskId.Value, userGuid);
            _showWarning = !result;
        }

        _selectedUserId = userGuid;
    }
}
