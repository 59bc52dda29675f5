/*
 * Shows a modal that completes a workflow task with a chosen outcome and assigns a user to the
 * task that outcome leads to. A caller invokes Open with a task id, an outcome id and a callback.
 * Open loads the task, its template and the outcome's resulting task template, then re-renders and
 * opens the modal. Until a resulting task is known, the modal shows a spinner; after that, it
 * shows a user selector given the shared _assignedUser. Saving calls CompleteTask and, on success,
 * runs the callback and closes the modal.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Governance.ViewModel;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using GA.Shared.UI.Blazor;
using GA.Shared.UI.Blazor.Services;
using Governance.Web.Components.Services;
using Governance.Web.Components;
using Governance.Web.Components.Components;

namespace Governance.Web.Client.Pages.Workflows
{
    [Authorize]
    public class OnRecordTaskCompleteUserSelectionModal : ComponentBase
    {
        [Inject] private GaNotificationService NotificationService { get; set; }
        [Inject] private WorkflowDataService WorkflowDataService { get; set; }
        /// <summary>
        /// Captured only after the first render, so an Open call before then loads data but cannot
        /// show the modal.
        /// </summary>
        private GaModalEdit? _modal;
        /// <summary>
        /// The same instance goes to the selector on every render and is never reset by Open, so a
        /// user chosen during an earlier opening is still present in the next one.
        /// </summary>
        private readonly AssignedUserViewModel _assignedUser = new AssignedUserViewModel();
        private Guid? _workflowTaskId;
        private Guid? _selectedOutcomeId;
        private WorkflowTaskTemplateViewModel? _resultingTask;
        private EventCallback _onSave;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaModalEdit>(0);
            builder.AddAttribute(1, "Title", "Complete Task");
            builder.AddAttribute(2, "SaveCallback", EventCallback.Factory.Create(this, ConfirmTaskCompletion));
            builder.AddAttribute(3, "SaveButtonName", "Complete Task");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)BuildModalContent);
            builder.AddComponentReferenceCapture(5, value => _modal = (GaModalEdit)value);
            builder.CloseComponent();
        }

        private void BuildModalContent(RenderTreeBuilder builder)
        {
            // The selector needs both values; a missing task, a missing template, or an outcome
            // with no resulting task all leave the spinner showing.
            if (_resultingTask != null && _workflowTaskId.HasValue)
            {
                builder.OpenComponent<UserAssignmentSelector>(0);
                builder.AddAttribute(1, "ResultingTaskTemplateId", _resultingTask?.WorkflowTaskTemplateId);
                builder.AddAttribute(2, "WorkflowTaskId", _workflowTaskId);
                builder.AddAttribute(3, "AssignedUser", _assignedUser);
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<Spinner>(4);
            builder.CloseComponent();
        }

        /// <summary>
        /// Declared async void, so the caller cannot await it, and the modal only appears after all
        /// lookups finish.
        /// </summary>
        public async void Open(Guid workflowTaskId, Guid selectedOutcomeId, EventCallback onSave)
        {
            WorkflowTaskViewModel? workflowTaskViewModel
                = await WorkflowDataService.GetWorkflowTask(workflowTaskId);

            _workflowTaskId = workflowTaskId;
            _selectedOutcomeId = selectedOutcomeId;
            _onSave = onSave;
            // Cleared on each opening, so an outcome without a next task never keeps the one found
            // for an earlier opening.
            _resultingTask = null;

            if (workflowTaskViewModel != null)
            {
                var templateForTask
                    = await WorkflowDataService.GetWorkflowTaskTemplate(workflowTaskViewModel.WorkflowTaskTemplateId);

                // First throws InvalidOperationException when no outcome of the template matches
                // selectedOutcomeId, while a null template gives a null id and skips the next
                // lookup.
                var nextTaskId
                    = templateForTask?.TaskOutcomes.First(to
                        => to.WorkflowTaskOutcomeId == selectedOutcomeId).ResultingTaskId;

                if (nextTaskId != null)
                {
                    WorkflowTaskTemplateViewModel? resultingTask
                        = await WorkflowDataService.GetWorkflowTaskTemplate(nextTaskId.Value);

                    _resultingTask = resultingTask;
                }
            }

            // Re-renders first, so the modal opens with the content that matches the newly loaded
            // task.
            StateHasChanged();
            _modal?.Open();
        }

        private async Task ConfirmTaskCompletion()
        {
            // If any check fails, the method does nothing at all: no service call, no
            // notification, and the modal stays open.
            if (_workflowTaskId.HasValue
                && _selectedOutcomeId.HasValue
                && _assignedUser != null
                && _assignedUser.AssignedUserId != Guid.Empty)
            {
                ResultViewModel resultViewModel
                    = await WorkflowDataService.CompleteTask(_workflowTaskId.Value, _selectedOutcomeId.Value, _assignedUser.AssignedUserId);

                // Notifications from the result are shown whether or not the completion succeeded.
                NotificationService.ShowNotificationsFromResult(resultViewModel);

                if (resultViewModel.Success)
                {
                    // The caller's callback runs before the modal closes, and neither runs on
                    // failure.
                    await _onSave.InvokeAsync();
                    if (_modal != null)
                    {
                        await _modal.Close();
                    }
                }
            }
        }
    }
}
