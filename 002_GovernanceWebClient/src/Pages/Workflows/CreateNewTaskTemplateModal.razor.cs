/*
 * Runs a modal for creating or editing a workflow task template. Open stores the parent's save and
 * delete callbacks and entity list, loads users, roles and the first 20 queues, and builds a
 * working copy of the template before rendering and opening the modal. Save and delete hand that
 * copy to the parent's callbacks and then close the modal. The UpdatePossible methods reload
 * dropdown options as the user types, and they read _model, which is set by Open. The users and
 * queues variants put the currently assigned user or queue back at the top when the filtered
 * result lacks it.
 */
#region Using Directives

using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Governance.Utilities;
using GA.Shared.UI.Blazor;
using Governance.ViewModel.Identity;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Radzen;
using Governance.Utilities.Constants;

#endregion

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
public partial class CreateNewTaskTemplateModal : ComponentBase
{
    #region Fields and Properties

    [Inject] private WorkflowDataService WorkflowDataService { get; set; }

    [Inject] private UserDataService UserDataService { get; set; }

    private List<Governance.ViewModel.Entities.EntitySummaryViewModel> _possibleEntities = new();

    private List<UserInfo> _possibleUsers = new();
    private List<RoleInfo> _possibleRoles = new();    
    private List<WorkflowQueueViewModel> _possibleQueues = new();

    private WorkflowTaskTemplateViewModel _model;
    // ReSharper disable once RedundantDefaultMemberInitializer
    private GaModalEdit _modal = null;
    private Governance.Web.Components.Components.Modals.EntityRecord.DocumentAttachmentsModal _documentAttachmentsModal;

    /// <summary>
    /// Each rule tuple maps Item1 to the display name and Item2 to the id.
    /// </summary>
    private List<WorkflowAssignmentRuleViewModel> _assignmentRules = WorkflowUserAssignmentRules.AssignmentRules.Select(rule => new WorkflowAssignmentRuleViewModel
    {
        RuleId=rule.Item2,
        RuleName=rule.Item1
    }).ToList();

    /// <summary>
    /// Nullable so the parent can leave out deletion, and DeleteTaskTemplate then only closes the
    /// modal.
    /// </summary>
    private EventCallback<WorkflowTaskTemplateViewModel>? _onDelete;
    private EventCallback<WorkflowTaskTemplateViewModel> _onSaving;

    private List<GaButtonInfo> _activeAdditionalButtons = new List<GaButtonInfo>();

    #endregion


    #region Public Methods



    /// <summary>
    /// Because the method is async void, the caller gets control back at the first await, and the
    /// modal opens only after every load below has finished.
    /// </summary>
    public async void Open(EventCallback<WorkflowTaskTemplateViewModel> onSaving,
        EventCallback<WorkflowTaskTemplateViewModel>? onDelete,
        List<Governance.ViewModel.Entities.EntitySummaryViewModel> possibleEntities,
        WorkflowTaskTemplateViewModel existingViewModel,
        Guid? preselectedFormEntityId)
    {
        _onSaving = onSaving;
        _onDelete = onDelete;
        _possibleEntities = possibleEntities;

        _possibleUsers = (await UserDataService.GetAllUserInfo("")).ToList();
        _possibleRoles = (await UserDataService.GetAllRoles()).ToList();
        // Only the first page is fetched: no filter, no ordering, skip 0, take 20.
        _possibleQueues = (await WorkflowDataService.GetWorkflowQueuesGridViewModel("", "", 0, 20)).Items.ToList();

        // Serializing and deserializing gives an independent copy, so edits made in the modal
        // don't touch the caller's object until it is saved. A null existingViewModel serializes
        // to "null", which deserializes to null, so the fallback builds a new template with a
        // fresh id, the preselected form entity and automatic assignment turned on.
        _model = JsonSerializer.Deserialize<WorkflowTaskTemplateViewModel>(JsonSerializer.Serialize(existingViewModel)) ?? new WorkflowTaskTemplateViewModel()
        {
            WorkflowTaskTemplateId = Guid.NewGuid(),
            // ReSharper disable once UseCollectionExpression
            TaskOutcomes = new List<WorkflowTaskOutcomeViewModel>(),
            SelectedEntityIdForForm = preselectedFormEntityId,
            SetAssignedUserAutomaticallyForTask = true
        };
        // The assigned user is put first so the selection can be shown, and unlike
        // UpdatePossibleUsers no presence check is made.
        if (_model.MustAssignToUserId != null)
        {
            var users = await UserDataService.GetUserInfoForId(_model.MustAssignToUserId.Value);
            if (users != null)
            {
                _possibleUsers.Insert(0, users);
            }
        }

        // The Documents button opens the attachments modal for this template's id, with empty
        // Guids for the other two ids.
        _activeAdditionalButtons = new List<GaButtonInfo>
        {
            new()
            {
                Text = "Documents",
                ClickCallBack =
                    _ => _documentAttachmentsModal?.Open(Guid.Empty, Guid.Empty, _model.WorkflowTaskTemplateId,
                        true, false)
            }
        };
        // Re-render with the loaded data before the modal is shown.
        StateHasChanged();
        _modal?.Open();
    }




    #endregion

    #region Private Methods

    private async Task SaveTaskTemplate()
    {
        // The awaited parent callback runs first, so an exception thrown there propagates and the
        // modal stays open.
        await _onSaving.InvokeAsync(_model);
        if (_modal != null)
        {
            await _modal.Close();
        }
    }

    private async Task DeleteTaskTemplate()
    {
        if (_onDelete!=null)
        {
            await _onDelete.Value.InvokeAsync(_model);
        }
        if (_modal != null)
        {
            await _modal.Close();
        }
    }

    private async Task UpdatePossibleUsers(GaLoadDataArgs args)
    {
        // The typed filter goes to the service, and a narrow filter can leave out the assigned
        // user, which the check below restores.
        _possibleUsers = (await UserDataService.GetAllUserInfo(args.Filter)).ToList();
        if (_model.MustAssignToUserId != null && !_possibleUsers.Any(u => u.UserId == _model.MustAssignToUserId))
        {
            var users = await UserDataService.GetUserInfoForId(_model.MustAssignToUserId.Value);
            if (users != null)
            {
                _possibleUsers.Insert(0, users);
            }
        }
    }

    private async Task UpdatePossibleRoles(GaLoadDataArgs args)
    {
        // All roles are fetched and filtered on the client with an ordinal, case-sensitive
        // Contains, so "Adm" matches "Admin" but not "admin".
        _possibleRoles = (await UserDataService.GetAllRoles()).ToList()
            .Where(r => r.RoleName.Contains(args.Filter)).ToList();
    }

    private async Task UpdatePossibleQueues(GaLoadDataArgs args)
    {
        // The route takes a grid's filter expression, so the typed text becomes a name search.
        var where = string.IsNullOrEmpty(args.Filter) ? "" : $"x => x.WorkflowQueueName.ToLower().Contains(\"{args.Filter.ToLower()}\")";
        // Paging and ordering come from the dropdown's load arguments.
        _possibleQueues = (await WorkflowDataService.GetWorkflowQueuesGridViewModel(where, args.OrderBy, args.Skip, args.Top)).Items.ToList();
        // As for users, the selected queue is inserted unless the page already contains it.
        if (_model.MustAssignToQueueId != null && !_possibleQueues.Any(q => q.WorkflowQueueId == _model.MustAssignToQueueId))
        {
            var queue = await WorkflowDataService.GetWorkflowQueue(_model.MustAssignToQueueId.Value);
            if (queue != null)
            {
                _possibleQueues.Insert(0, queue);
            }
        }
    }

    /// <summary>
    /// Re-renders the component after the Documents modal changes its attachments.
    /// </summary>
    private async Task RefreshAttachedDocuments()
    {
        StateHasChanged();
    }

    #endregion
}
