/*
 * Fills the shared AssignedUserViewModel with the user and queue that a workflow task's resulting
 * template will be assigned to. Each parameter set clears the assignment and loads the template
 * and its completion options. One possible user is assigned outright; several are kept for local
 * filtering. The three load handlers refill the options by server search, by local filtering or by
 * role-restricted search, and UpdateSelectedUser takes the chosen user's name from whichever list
 * was loaded last.
 */
using GA.Shared.UI.Blazor;
using Governance.Utilities;
using Governance.ViewModel.Identity;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Radzen;

namespace Governance.Web.Client.Pages.Workflows;

public partial class UserAssignmentSelector : ComponentBase
{
    [Parameter]
    public Guid? WorkflowTaskId { get; set; }
    [Parameter]
    public Guid? ResultingTaskTemplateId { get; set; }
    [Parameter]
    public AssignedUserViewModel AssignedUser { get; set; }
    [Parameter]
    public string Label { get; set; }
    [Inject]
    private UserDataService UserDataService { get; set; }
    [Inject]
    private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
    [Inject]
    private WorkflowDataService WorkflowDataService { get; set; }

    private List<UserInfo> _userSelectionOptions = new();
    private List<UserInfo> _userSelectionOptionsFull = new();
    private bool _loading = true;
    private Guid? _workflowTaskId;
    private Guid? _resultingTaskTemplateId;
    private WorkflowTaskTemplateViewModel _resultingTaskTemplate;
    private Guid? _specificRoleRequired;

    protected override async Task OnParametersSetAsync()
    {

        _loading = true;
        _workflowTaskId = WorkflowTaskId;
        _resultingTaskTemplateId = ResultingTaskTemplateId;
        // With no template id this asks for Guid.Empty, and the HasValue check below then skips
        // loading options.
        _resultingTaskTemplate =
            await WorkflowDataService.GetWorkflowTaskTemplate(_resultingTaskTemplateId.GetValueOrDefault());

        // This reset runs on every parameter set, so a parent re-render drops an earlier choice
        // even when the ids are unchanged.
        AssignedUser.AssignedUserName = null;
        AssignedUser.AssignedUserId = default;
        AssignedUser.QueueName = null;

        if (_resultingTaskTemplateId.HasValue && _resultingTaskTemplate != null)
        {
            TaskCompletionOptions teamInfo = await WorkflowDataService.GetTaskCompletionOptions(_workflowTaskId,
                _resultingTaskTemplateId.Value);

            if (teamInfo != null)
            {
                AssignedUser.QueueName = teamInfo.QueueName;

                // When remote selection is required, no list is stored here and options come only
                // from the load handlers.
                if (!teamInfo.RemoteUserSelectionRequired)
                {
                    // Zero users also takes the else branch, leaving the id at its default and the
                    // options list empty.
                    if (teamInfo.PossibleUsers.Count() == 1)
                    {
                        AssignedUser.AssignedUserId = teamInfo.PossibleUsers.First().UserId;
                        AssignedUser.AssignedUserName = teamInfo.PossibleUsers.First().UserName;
                    }
                    else
                    {
                        _userSelectionOptionsFull = teamInfo.PossibleUsers.ToList();
                        // Both fields share one list, but filtering assigns a new list, so the
                        // full list stays intact.
                        _userSelectionOptions = _userSelectionOptionsFull;
                    }
                }

                _specificRoleRequired = teamInfo.UserRoleRequired;
            }
        }

        _loading = false;
    }

    private async Task UpdatePossibleUsers(GaLoadDataArgs args)
    {
        var users = await UserDataService.GetAllUserInfo(args.Filter);

        _userSelectionOptions = users.ToList();
    }

    private async Task UpdatePossibleUsersForLinkedCentres(GaLoadDataArgs args)
    {
        // Skip defaults to 0 and Top to 10; for example, Skip 10 and Top 10 give matches 11 to 20.
        _userSelectionOptions = _userSelectionOptionsFull
            .Where(u => u.UserName.Contains(args.Filter, StringComparison.InvariantCultureIgnoreCase))
            .Skip(args.Skip.GetValueOrDefault())
            .Take(args.Top.GetValueOrDefault(10))
            .ToList();
    }

    private async Task UpdatePossibleUsersWithRole(GaLoadDataArgs args)
    {
        // The role is null unless completion options set one.
        _userSelectionOptions = (await UserDataService.GetAllUserInfo(args.Filter, _specificRoleRequired)).ToList();
    }

    /// <summary>
    /// async void, so nothing awaits it; it records the id and the name of the chosen user.
    /// </summary>
    private async void UpdateSelectedUser(Guid userId)
    {
        AssignedUser.AssignedUserId = userId;
        // The name is null if the id is missing from the options last loaded.
        AssignedUser.AssignedUserName = _userSelectionOptions.FirstOrDefault(u => u.UserId == userId)?.UserName;
    }
}
