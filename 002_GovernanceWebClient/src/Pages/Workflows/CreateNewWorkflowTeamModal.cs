/*
 * Shows a modal for creating or editing a workflow team: a name, an email, and the list of users
 * in the team. Open copies the given team (or starts a new one), loads the candidate users and the
 * team's current members, then shows the modal. Adding and removing members only changes the
 * in-memory _usersInQueue list, which the grid pages through. Nothing is sent to the server until
 * Save or Delete is pressed. After a successful call, the caller's callback gets the edited copy
 * and the modal closes.
 */
using System.Text.Json;
using GA.Shared.UI.Blazor;
using GA.Shared.UI.Blazor.Services;
using Governance.ViewModel.Identity;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Components.Services;
using Governance.Web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
public partial class CreateNewWorkflowTeamModal : ComponentBase
{
    /// <summary>
    /// The working copy of the team being edited, set on every Open. It is a separate object from
    /// the caller's model, so unsaved edits never reach the caller's object.
    /// </summary>
    private WorkflowQueueViewModel _model = null!;

    private GaModalEdit _modal = null!;
    private EventCallback<WorkflowQueueViewModel> _onSaving;

    /// <summary>
    /// True when Open was given an existing team. It switches the title and button labels, enables
    /// Delete, and tells the server to update rather than create.
    /// </summary>
    private bool _isEditingExisting;

    /// <summary>
    /// Filled by the component reference capture after the grid first renders, so it is null before
    /// then; every use goes through ?. for that reason.
    /// </summary>
    private GaDataGrid<WorkflowQueueUserAssignmentViewModel>? _gaGrid;

    /// <summary>
    /// Holds the team's members as edited in the modal. It starts from the server list in Open, and
    /// Add/Remove change only this list until Save sends its user ids.
    /// </summary>
    private List<WorkflowQueueUserAssignmentViewModel>? _usersInQueue;

    private bool _modalLoading;

    //For adding a new item
    private Guid? _currentSelectedUserToAdd;

    [Inject] private GaNotificationService NotificationService { get; set; } = null!;
    [Inject] private UserDataService UserDataService { get; set; } = null!;
    [Inject] private WorkflowDataService WorkflowDataService { get; set; } = null!;

    /// <summary>
    /// Grid page size. It matches the fallback Take of 10 in LoadGridData.
    /// </summary>
    private int _pageSize = 10;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The integer passed with each frame is a sequence number Blazor uses to diff renders.
        // Each one is fixed to its position, so reordering or reusing numbers breaks updating.
        __builder.OpenComponent<GA.Shared.UI.Blazor.GaModalEdit>(0);
        __builder.AddAttribute(1, "Title", _isEditingExisting ? "Edit Existing Workflow Team" : "Create New Workflow Team");
        __builder.AddAttribute(2, "SaveCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new Func<Task>(CreateNewTeam)));
        __builder.AddAttribute(3, "SaveButtonName", _isEditingExisting ? "Update Team" : "Create Team");
        __builder.AddAttribute(4, "DeleteButtonName", "Delete Team");
        __builder.AddAttribute(5, "DeleteCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new Func<Task>(DeleteTeam)));
        __builder.AddAttribute(6, "DeleteDisabled", !_isEditingExisting);
        __builder.AddAttribute(7, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(8, "\r\n");
            // While _modalLoading is set, a spinner replaces the whole form.
            if (_modalLoading)
            {
                __builder2.AddContent(9, "        ");
                __builder2.OpenComponent<Governance.Web.Components.Components.Spinner>(10);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(11, "\r\n");
            }
            else
            {
                __builder2.AddContent(12, "        ");
                __builder2.OpenComponent<GA.Shared.UI.Blazor.GaTextInput>(13);
                __builder2.AddAttribute(14, "Mandatory", true);
                __builder2.AddAttribute(15, "ControlSize", GA.Shared.UI.Blazor.ControlSize.Normal);
                __builder2.AddAttribute(16, "Label", "Team Name");
                __builder2.AddAttribute(17, "Field", _model.WorkflowQueueName);
                // Two-way binding: typing writes straight into the working copy _model, not into
                // the caller's object.
                __builder2.AddAttribute(18, "FieldChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _model.WorkflowQueueName = __value, _model.WorkflowQueueName)));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(19, "\r\n        ");
                __builder2.OpenComponent<GA.Shared.UI.Blazor.GaTextInput>(20);
                __builder2.AddAttribute(21, "Mandatory", true);
                __builder2.AddAttribute(22, "ControlSize", GA.Shared.UI.Blazor.ControlSize.Normal);
                __builder2.AddAttribute(23, "Label", "Team Email");
                __builder2.AddAttribute(24, "Field", _model.WorkflowQueueEmail);
                __builder2.AddAttribute(25, "FieldChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _model.WorkflowQueueEmail = __value, _model.WorkflowQueueEmail)));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(26, "\r\n        ");
                __builder2.OpenElement(27, "div");
                __builder2.AddAttribute(28, "class", "row");
                __builder2.AddMarkupContent(29, "\r\n            ");
                __builder2.OpenComponent<GA.Shared.UI.Blazor.GaDropdownInput<UserInfo, Guid?>>(30);
                __builder2.AddAttribute(31, "ControlSize", ControlSize.Normal);
                // Typing in the dropdown filter calls UpdatePossibleUsers, which refetches
                // _possibleUsers from the server with that filter text.
                __builder2.AddAttribute(32, "LoadData", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GaLoadDataArgs>(this, UpdatePossibleUsers));
                __builder2.AddAttribute(33, "Count", _possibleUsers.Count);
                __builder2.AddAttribute(34, "AllowFiltering", true);
                __builder2.AddAttribute(35, "Label", "User to add to team");
                __builder2.AddAttribute(36, "Data", _possibleUsers);
                __builder2.AddAttribute(37, "TextProperty", "UserName");
                __builder2.AddAttribute(38, "ValueProperty", "UserId");
                __builder2.AddAttribute(39, "AllowClear", true);
                __builder2.AddAttribute(40, "Placeholder", "Select a User");
                __builder2.AddAttribute(41, "Value", _currentSelectedUserToAdd);
                __builder2.AddAttribute(42, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Guid>>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this,
                                                                                         __value => _currentSelectedUserToAdd = __value, _currentSelectedUserToAdd)));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(43, "\r\n");
                // The Add button is rendered only while a user is chosen in the dropdown.
                if (_currentSelectedUserToAdd.HasValue)
                {
                    __builder2.AddContent(44, "                ");
                    __builder2.OpenElement(45, "div");
                    __builder2.AddAttribute(46, "class", "col-md-4");
                    __builder2.AddMarkupContent(47, "\r\n                    ");
                    __builder2.OpenElement(48, "button");
                    __builder2.AddAttribute(49, "class", "btn btn-primary btn-sm float-right");
                    __builder2.AddAttribute(50, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,
                                                                                                              AddUserToQueueViewModel
                    ));
                    // Stops the browser's default click action, such as submitting an enclosing
                    // form, so the click only runs the handler.
                    Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventPreventDefaultAttribute(__builder2, 51, "onclick", true);
                    __builder2.AddMarkupContent(52, "\r\n                        Add User To Queue\r\n                    ");
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(53, "\r\n                ");
                    __builder2.CloseElement();
                    __builder2.AddMarkupContent(54, "\r\n");
                }

                __builder2.AddContent(55, "        ");
                __builder2.CloseElement();
                __builder2.AddMarkupContent(56, "\r\n        ");
                __builder2.OpenComponent<GA.Shared.UI.Blazor.GaDataGrid<Governance.ViewModel.Workflows.WorkflowQueueUserAssignmentViewModel>>(57);
                // The grid pulls its rows through LoadGridData, which pages the in-memory list
                // rather than calling the server.
                __builder2.AddAttribute(58, "LoadData", new GA.Shared.UI.Blazor.GaDataGrid<Governance.ViewModel.Workflows.WorkflowQueueUserAssignmentViewModel>.GetData(LoadGridData));
                __builder2.AddAttribute(59, "PageSize", _pageSize);
                __builder2.AddAttribute(60, "AllowFiltering", false);
                __builder2.AddAttribute(61, "AllowFilterToggle", true);
                __builder2.AddAttribute(62, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                    __builder3.AddMarkupContent(63, "\r\n            ");
                    __builder3.OpenComponent<GA.Shared.UI.Blazor.GaDataGridColumn<Governance.ViewModel.Workflows.WorkflowQueueUserAssignmentViewModel>>(64);
                    __builder3.AddAttribute(65, "Width", "30em");
                    __builder3.AddAttribute(66, "Property", "Username");
                    __builder3.AddAttribute(67, "Title", "Username");
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(68, "\r\n            ");
                    __builder3.OpenComponent<GA.Shared.UI.Blazor.GaDataGridColumn<Governance.ViewModel.Workflows.WorkflowQueueUserAssignmentViewModel>>(69);
                    __builder3.AddAttribute(70, "Width", "30em");
                    __builder3.AddAttribute(71, "Property", "TimeAddedToQueue");
                    __builder3.AddAttribute(72, "Title", "Time Added To Queue");
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(73, "\r\n            ");
                    __builder3.OpenComponent<GA.Shared.UI.Blazor.GaDataGridColumn<Governance.ViewModel.Workflows.WorkflowQueueUserAssignmentViewModel>>(74);
                    __builder3.AddAttribute(75, "Width", "10em");
                    __builder3.AddAttribute(76, "Title", "");
                    // Each row's Remove button captures that row, so a click removes by that row's
                    // own assignment id.
                    __builder3.AddAttribute(77, "StaticTemplate", (Microsoft.AspNetCore.Components.RenderFragment<Governance.ViewModel.Workflows.WorkflowQueueUserAssignmentViewModel>)((assignedUser) => (__builder4) => {
                        __builder4.AddMarkupContent(78, "\r\n                    ");
                        __builder4.OpenElement(79, "button");
                        __builder4.AddAttribute(80, "class", "btn btn-primary btn-sm float-right");
                        __builder4.AddAttribute(81, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this,
                                                                                                      () => RemoveUserFromQueueViewModel(assignedUser.WorkflowQueueUserId)
                        ));
                        Microsoft.AspNetCore.Components.Web.WebRenderTreeBuilderExtensions.AddEventPreventDefaultAttribute(__builder4, 82, "onclick", true);
                        __builder4.AddMarkupContent(83, "\r\n                        Remove\r\n                    ");
                        __builder4.CloseElement();
                        __builder4.AddMarkupContent(84, "\r\n                ");
                    }
                    ));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(85, "\r\n        ");
                }
                ));
                // This runs after render, so _gaGrid is not set on the first Open before the modal
                // has rendered.
                __builder2.AddComponentReferenceCapture(86, (__value) => {
 _gaGrid = (GA.Shared.UI.Blazor.GaDataGrid<Governance.ViewModel.Workflows.WorkflowQueueUserAssignmentViewModel>)__value;
                }
                );
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(87, "\r\n");
            }
        }
        ));
        __builder.AddComponentReferenceCapture(88, (__value) => {
                                                               _modal = (GA.Shared.UI.Blazor.GaModalEdit)__value;
        }
        );
        __builder.CloseComponent();
    }

    /// <summary>
    /// Callers await it, so they see its exceptions, and the modal opens only after both user
    /// lists have loaded.
    /// </summary>
    public async Task Open(EventCallback<WorkflowQueueViewModel> onSaving, WorkflowQueueViewModel existingViewModel)
    {
        _currentSelectedUserToAdd = null;
        _onSaving = onSaving;
        _isEditingExisting = existingViewModel != null;
        // Round-tripping through JSON gives a separate copy of the existing team. A null argument
        // serializes to "null" and deserializes back to null, so the fallback builds a new team
        // with a fresh id. The server list for that new id is then loaded the same way as for an
        // existing one.
        _model = JsonSerializer.Deserialize<WorkflowQueueViewModel>(JsonSerializer.Serialize(existingViewModel)) ??
                 new WorkflowQueueViewModel() { WorkflowQueueId = Guid.NewGuid() };
        // An empty filter asks for all users as the starting dropdown candidates.
        _possibleUsers = (await UserDataService.GetAllUserInfo("")).ToList();
        _usersInQueue =
            (await WorkflowDataService.GetWorkflowQueueUsers(_model.WorkflowQueueId)).ToList();

        // Makes an already-rendered grid re-read _usersInQueue, which was just replaced, so it
        // does not show the previous team's members.
        _gaGrid?.Reload();

        StateHasChanged();
        _modal?.Open();
    }

    private async Task CreateNewTeam()
    {
        // Only the members' user ids are sent, not their assignment rows. A null member list is
        // sent as no users. The Guid chosen in Open serves as the id for both create and update.
        var result = await WorkflowDataService.CreateUpdateNewWorkflowTeam(new WorkflowQueueCreateUpdateViewModel()
        {
            WorkflowQueueId = _model.WorkflowQueueId,
            WorkflowQueueName = _model.WorkflowQueueName,
            WorkflowQueueEmail = _model.WorkflowQueueEmail,
            IsUpdateExisting = _isEditingExisting,
            UserIdsInQueue = (_usersInQueue ?? new List<WorkflowQueueUserAssignmentViewModel>()).Select(x => x.UserId)
        });

        NotificationService.ShowNotificationsFromResult(result);

        // On failure the modal stays open with the edits kept, so the user can correct them and
        // save again.
        if (result.Success)
        {
            // The caller gets the working copy, which now holds the saved name and email.
            await _onSaving.InvokeAsync(_model);

            if (_modal != null)
            {
                await _modal.Close();
            }
        }
    }


    private async Task DeleteTeam()
    {
        // Delete is also disabled in the markup for a new team. With the flag false this does
        // nothing and sends no request.
        if (_isEditingExisting)
        {
            var result = await WorkflowDataService.DeleteWorkflowTeam(_model.WorkflowQueueId);
            NotificationService.ShowNotificationsFromResult(result);

            if (result.Success)
            {
                // The same saving callback as Save is raised after a delete, so the caller can
                // refresh its list.
                await _onSaving.InvokeAsync(_model);
                if (_modal != null)
                {
                    await _modal.Close();
                }
            }
        }
    }

    private async Task<GridViewModel<WorkflowQueueUserAssignmentViewModel>> LoadGridData(GaGridArgs args)
    {
        if (_usersInQueue == null)
        {
            // Before Open has loaded the members, the grid gets an empty page with a total of 0.
            return new GridViewModel<WorkflowQueueUserAssignmentViewModel>(0,
                new List<WorkflowQueueUserAssignmentViewModel>());
        }

        // Pages the in-memory list, with Skip 0 and Take 10 used when the grid gives none. For
        // example, 23 members with Skip 20 and Take 10 return 3 rows and a total count of 23.
        return new GridViewModel<WorkflowQueueUserAssignmentViewModel>(_usersInQueue.Count(),
            _usersInQueue.Skip(args.Skip ?? 0).Take(args.Take ?? 10));
    }

    List<UserInfo> _possibleUsers = new();

    private async Task UpdatePossibleUsers(GaLoadDataArgs args)
    {
        // The filter text comes from the dropdown. Open uses an empty filter for the full list.
        var userInfoViewModels = await UserDataService.GetAllUserInfo(args.Filter);
        _possibleUsers = userInfoViewModels.ToList();
    }

    private async Task AddUserToQueueViewModel()
    {
        if (_currentSelectedUserToAdd.HasValue)
        {
            // If _usersInQueue is still null, the whole argument, including the name lookup, is
            // skipped and nothing is added. A user who is already listed is added again as a
            // separate row with its own assignment id.
            _usersInQueue?.Add(new WorkflowQueueUserAssignmentViewModel
            {
                TimeAddedToQueue = null,
                WorkflowQueueUserId = Guid.NewGuid(),
                UserId = _currentSelectedUserToAdd.Value,
                // A filter typed after the choice may have dropped the user from the candidates.
                Username = (_possibleUsers.FirstOrDefault(u => u.UserId == _currentSelectedUserToAdd.Value)
                            ?? await UserDataService.GetUserInfoForId(_currentSelectedUserToAdd.Value))?.UserName
            });
            // Clearing the choice hides the Add button until another user is picked.
            _currentSelectedUserToAdd = null;
            _gaGrid?.Reload();
            StateHasChanged();
        }
    }

    /// <summary>
    /// Looks the row up by assignment id, not user id, so when a user appears twice only the
    /// clicked row goes. An unknown id leaves the list as it is, but the grid still reloads.
    /// </summary>
    private async Task RemoveUserFromQueueViewModel(Guid workflowAssignedUserId)
    {
        if (_usersInQueue != null)
        {
            var itemToRemove =
                _usersInQueue.FirstOrDefault(u => u.WorkflowQueueUserId == workflowAssignedUserId);
            if (itemToRemove != null)
            {
                _usersInQueue.Remove(itemToRemove);
            }
        }

        _gaGrid?.Reload();
        StateHasChanged();
    }
}
