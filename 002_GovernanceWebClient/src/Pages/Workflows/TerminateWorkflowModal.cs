/*
 * A modal asks for a termination reason and then terminates a workflow. A parent calls Open with
 * the workflow id and a callback; both are stored and the modal is shown. The modal's save button
 * runs TerminateWorkflow, which sends the id and reason to the data service, runs the stored
 * callback so the parent can react, and then closes the modal.
 */
using System;
using System.Threading.Tasks;
using GA.Shared.UI.Blazor;
using Governance.Web.Client.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;



namespace Governance.Web.Client.Pages.Workflows
{
    [Authorize]
    public class TerminateWorkflowModal : ComponentBase
    {
        [Inject] WorkflowDataService WorkflowDataService { get; set; }

        /// <summary>
        /// Filled in by the reference capture once the modal has rendered; Open and
        /// TerminateWorkflow both tolerate it still being null.
        /// </summary>
        private GaModalEdit _modal;

        /// <summary>
        /// Null until Open has been called; TerminateWorkflow skips the service call while it is
        /// null.
        /// </summary>
        private Guid? _workflowId;
        private string _terminationReason;

        private EventCallback _onSave;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaModalEdit>(0);
            builder.AddAttribute(1, "Title", "Termination Reason");
            builder.AddAttribute(2, "SaveCallback", EventCallback.Factory.Create(this, TerminateWorkflow));
            builder.AddAttribute(3, "SaveButtonName", "Terminate Workflow");
            builder.AddAttribute(4, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<GaTextArea>(6);
                content.AddAttribute(7, "ControlSize", ControlSize.Full);
                content.AddAttribute(8, "Label", "Reason for Termination");
                // The text area is marked as mandatory.
                content.AddAttribute(9, "Mandatory", true);
                content.AddAttribute(10, "Field", _terminationReason);
                content.AddAttribute(11, "FieldChanged", EventCallback.Factory.Create<string>(this, value => _terminationReason = value));
                content.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(13, value => _modal = (GaModalEdit)value);
            builder.CloseComponent();
        }

        public async void Open(Guid workflowId, EventCallback onSave)
        {
            _workflowId = workflowId;
            _onSave = onSave;
            // If the modal has not rendered yet, the id and callback are still stored, but nothing
            // opens.
            _modal?.Open();
        }

        private async Task TerminateWorkflow()
        {
            if (_workflowId != null)
                {
                await WorkflowDataService.TerminateWorkflow(_workflowId.Value, _terminationReason);
            }

            // Runs even when no workflow id was set; if Open never ran, the default callback does
            // nothing.
            await _onSave.InvokeAsync();
            _modal?.Close();
        }
    }
}
