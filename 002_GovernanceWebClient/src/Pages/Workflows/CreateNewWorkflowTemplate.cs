/*
 * Shows a page for creating a new workflow template. OnInitialized seeds a template model, which
 * the edit panel shows; the panel is captured by reference so its validation can run before
 * saving. Both create actions validate through the panel and send the model to
 * WorkflowDataService. They then show the result's notifications and, on success, go to the
 * template management page. Cancel leaves for that page without saving.
 */
using System.Text.Json;
using GA.Shared.UI.Blazor.Services;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Components.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
[Route("/Workflows/CreateNewWorkflowTemplate")]
public partial class CreateNewWorkflowTemplate : ComponentBase
{
    /// <summary>
    /// Created in OnInitialized, before the first render, so the panel is never given null.
    /// </summary>
    private WorkflowTemplateViewModel _workflowTemplateViewModel = null!;
    /// <summary>
    /// Set by the reference capture during rendering. It stays null until the panel has rendered,
    /// which CreateWorkflowTemplate checks.
    /// </summary>
    private WorkflowTemplateEditPanel? _workflowTemplateEditPanel;
    [Inject] private GaNotificationService NotificationService { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;
    [Inject] private WorkflowDataService WorkflowDataService { get; set; } = null!;

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<GA.Shared.UI.Blazor.GaPageLayout>(0);
        __builder.AddAttribute(1, "MainPageArea", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(2, "\r\n        ");
            __builder2.OpenComponent<WorkflowTemplateEditPanel>(3);
            // The panel gets this same instance, and CreateWorkflowTemplate sends this instance to
            // the server.
            __builder2.AddAttribute(4, "WorkflowTemplateViewModel", _workflowTemplateViewModel);
            __builder2.AddAttribute(5, "NewTemplate", true);
            __builder2.AddComponentReferenceCapture(6, (__value) => {
                                                                                          _workflowTemplateEditPanel = (WorkflowTemplateEditPanel)__value;
            }
            );
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(7, "\r\n    ");
        }
        ));
        __builder.AddAttribute(8, "Actions", (Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
            __builder2.AddMarkupContent(9, "\r\n        ");
            __builder2.OpenComponent<GA.Shared.UI.Blazor.GaActionLink>(10);
            // Both create links call the same method and differ only in the closeEdit flag they
            // pass.
            __builder2.AddAttribute(11, "ActionCallBack", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => CreateWorkflowTemplate(false)));
            __builder2.AddAttribute(12, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.AddContent(13, "Create");
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(14, "\r\n        ");
            __builder2.OpenComponent<GA.Shared.UI.Blazor.GaActionLink>(15);
            __builder2.AddAttribute(16, "ActionCallBack", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, () => CreateWorkflowTemplate(true)));
            __builder2.AddAttribute(17, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.AddContent(18, "Create and Close");
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(19, "\r\n        ");
            __builder2.OpenComponent<GA.Shared.UI.Blazor.GaActionLink>(20);
            __builder2.AddAttribute(21, "ActionCallBack", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, CancelAction));
            __builder2.AddAttribute(22, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.AddContent(23, "Cancel");
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(24, "\r\n    ");
        }
        ));
        __builder.CloseComponent();
    }

    protected override void OnInitialized()
    {
        // A new template starts at version 1 with an empty list of roles allowed to start it,
        // rather than a null list.
        _workflowTemplateViewModel = new WorkflowTemplateViewModel()
        {
            Version = 1,
            RolesThatCanStartWorkflow = new List<Guid>()
        };
    }


    private async Task CreateWorkflowTemplate(bool closeEdit)
    {
        // No save is attempted while the panel reference is unset or the panel reports invalid
        // input; the method just returns.
        if (_workflowTemplateEditPanel == null || !_workflowTemplateEditPanel.Validate())
        {
            return;
        }

        var saveResult = await WorkflowDataService.CreateNewWorkflowTemplate(_workflowTemplateViewModel);

        // The notifications are shown whether the save succeeded or not. On failure the page
        // stays, with the model unchanged.
        NotificationService.ShowNotificationsFromResult(saveResult);

        if (saveResult.Success)
        {
            if (closeEdit)
            {
                NavigationManager.NavigateTo("/Workflows/ManageTemplates");
            }
            else
            {
                NavigationManager.NavigateTo("/Workflows/ManageTemplates");
            }
        }
    }

    private async Task CancelAction()
    {
        // Navigates away without saving; the unsaved model is dropped with the page.
        NavigationManager.NavigateTo("/Workflows/ManageTemplates");
    }
}
