/*
 * Loads one workflow template by the id in the route and shows it in a WorkflowTemplateEditPanel
 * inside the page layout. The page offers action links to save, save and close, save as a new
 * version, or cancel. The loaded view model is handed to the panel, so each action sends the same
 * object the panel edits back through WorkflowDataService. Validation runs through the panel
 * reference captured at render time, and until that reference exists each save path stops without
 * calling the service.
 */
using Fluxor;
using GA.Shared.UI.Blazor;
using GA.Shared.UI.Blazor.Services;
using Governance.ViewModel;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Components.Services;
using Governance.Web.Components.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Workflows
{
    [Authorize]
    [Route("/EditWorkflowTemplate/{WorkflowTemplateId:guid}")] 
    public class EditWorkflowTemplate : ComponentBase
    {
        [Inject] private IDispatcher Dispatcher { get; set; }
        [Inject] private GaNotificationService NotificationService { get; set; }
        [Inject] private NavigationManager NavigationManager { get; set; }

        [Inject]
        private WorkflowDataService WorkflowDataService { get; set; }

        [Parameter]
        [EditorRequired]
        public Guid WorkflowTemplateId { get; set; }

        /// <summary>
        /// Stays null if the service finds no template, and can still be null on a render that
        /// happens before the fetch in OnParametersSetAsync completes.
        /// </summary>
        private WorkflowTemplateViewModel _workflowTemplateViewModel;

        /// <summary>
        /// Set by the reference capture in BuildRenderTree after the panel renders, and null before
        /// then.
        /// </summary>
        private WorkflowTemplateEditPanel _workflowTemplateEditPanel;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaPageLayout>(0);
            builder.AddAttribute(1, "MainPageArea", (RenderFragment)(mainArea =>
            {
                mainArea.OpenComponent<WorkflowTemplateEditPanel>(2);
                mainArea.AddAttribute(3, "WorkflowTemplateViewModel", _workflowTemplateViewModel);
                mainArea.AddAttribute(4, "NewTemplate", false);
                // Keeps the panel instance so the save actions can call its Validate method.
                mainArea.AddComponentReferenceCapture(5,
                    panel => _workflowTemplateEditPanel = (WorkflowTemplateEditPanel)panel);
                mainArea.CloseComponent();
            }));
            builder.AddAttribute(6, "Actions", (RenderFragment)(actions =>
            {
                // Bases 10, 20, 30 and 40 leave room for the four sequence numbers (base to
                // base+3) that each AddActionLink call uses, so no two links collide.
                AddActionLink(actions, 10, SaveWorkflowTemplate, "Save");
                AddActionLink(actions, 20, SaveAndCloseWorkflowTemplate, "Save and Close");
                AddActionLink(actions, 30, CreateWorkflowTemplateVersion, "Save As New Version");
                AddActionLink(actions, 40, CancelAction, "Cancel");
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders one GaActionLink whose callback has this component as receiver, so the page
        /// re-renders after the action's task finishes. The text becomes the link's child content.
        /// It uses sequence numbers from sequence through sequence+3.
        /// </summary>
        private void AddActionLink(RenderTreeBuilder builder, int sequence, Func<Task> action, string text)
        {
            builder.OpenComponent<GaActionLink>(sequence);
            builder.AddAttribute(sequence + 1, "ActionCallBack", EventCallback.Factory.Create(this, action));
            builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(content =>
            {
                content.AddContent(sequence + 3, text);
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Runs on every parameter change, so moving to another template id reloads the view model,
        /// as after creating a version. A null result sends the user to the workflow management
        /// route instead of editing nothing.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            _workflowTemplateViewModel =
                await WorkflowDataService.GetWorkflowTemplate(WorkflowTemplateId);

            if (_workflowTemplateViewModel == null)
            {
                NavigationManager.NavigateTo("workflows/manage");
            }
        }


        private async Task SaveWorkflowTemplate()
        {
            await SaveWorkflowTemplateInternal(false);
        }

        private async Task SaveAndCloseWorkflowTemplate()
        {
            await SaveWorkflowTemplateInternal(true);
        }

        /// <summary>
        /// Shows the spinner first and hides it on both exits. Only a successful save with
        /// shouldClose true leaves the page, so a plain Save keeps the user editing after the
        /// notifications appear.
        /// </summary>
        private async Task SaveWorkflowTemplateInternal(bool shouldClose)
        {
            SpinnerHelper.ShowSpinner(Dispatcher);

            // A missing panel gives null, which ?? false turns into a failed validation, so
            // nothing is saved.
            if (!(_workflowTemplateEditPanel?.Validate() ?? false))
            {
                SpinnerHelper.HideSpinner(Dispatcher);
                return;
            }

            var saveResult = await WorkflowDataService.SaveWorkflowTemplate(_workflowTemplateViewModel);
            SpinnerHelper.HideSpinner(Dispatcher);
            NotificationService.ShowNotificationsFromResult(saveResult);
            if (saveResult.Success && shouldClose)
            {
                NavigationManager.NavigateTo("Workflows/ManageTemplates");
            }
        }

        /// <summary>
        /// On success the result's ReturnValue is used as the new template's id. Navigating to its
        /// edit route makes OnParametersSetAsync load that version.
        /// </summary>
        private async Task CreateWorkflowTemplateVersion()
        {
            _workflowTemplateEditPanel?.Validate();
            if (!(_workflowTemplateEditPanel?.Validate() ?? false))
            {
                return;
            }

            var result =
                await WorkflowDataService
                    .CreateNewWorkflowTemplateVersion(_workflowTemplateViewModel);

            NotificationService.ShowNotificationsFromResult(result);

            if (result.Success)
            {
                NavigationManager.NavigateTo($"/EditWorkflowTemplate/{result.ReturnValue}");
            }
        }

        /// <summary>
        /// Leaves for the template list without calling the service, so edits that were not saved
        /// are not sent.
        /// </summary>
        private async Task CancelAction()
        {
            NavigationManager.NavigateTo("/Workflows/ManageTemplates");
        }
    }
}
