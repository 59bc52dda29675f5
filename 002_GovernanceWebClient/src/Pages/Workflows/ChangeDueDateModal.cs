/*
 * Shows a modal with one date field that changes the due date of a workflow task. Open stores the
 * task id and completion callback and fills the field with the current due date. The extra modal
 * button sends the chosen date through the workflow service, then runs the callback.
 */
using Governance.Web.Client.Services;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Workflows;

[Authorize]
public class ChangeDueDateModal : ComponentBase
{
    [Inject]
    private WorkflowDataService WorkflowDataService { get; set; } = null!;

    /// <summary>
    /// Captured during rendering; before the first render it is null and Open or ChangeDueDate skip
    /// opening or closing.
    /// </summary>
    private GA.Shared.UI.Blazor.GaModalEdit _modal = null!;    
    private DateTime? _selectedDateTime = null;
    private Guid? _workflowTaskId = null;
    private EventCallback _onComplete;

    private List<GA.Shared.UI.Blazor.GaButtonInfo> ActiveAdditionalButtons
    {
        get
        {
            return new List<GA.Shared.UI.Blazor.GaButtonInfo>() { new GA.Shared.UI.Blazor.GaButtonInfo { Text = "Change Due Date", ClickCallBack = async _ => { await ChangeDueDate(); } } };
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GA.Shared.UI.Blazor.GaModalEdit>(0);
        builder.AddAttribute(1, "Title", "Extend Due Date");
        builder.AddAttribute(2, "AdditonalModalButtons", ActiveAdditionalButtons);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<GA.Shared.UI.Blazor.GaDateInput>(5);
            content.AddAttribute(6, "Label", "Enter new date");
            content.AddAttribute(7, "Field", _selectedDateTime);
            // The date input's changes are written straight into _selectedDateTime, which
            // ChangeDueDate later reads.
            content.AddAttribute(8, "FieldChanged", EventCallback.Factory.Create<DateTime?>(this, value => _selectedDateTime = value));
            content.CloseComponent();
        }));
        builder.AddComponentReferenceCapture(10, component => _modal = (GA.Shared.UI.Blazor.GaModalEdit)component);
        builder.CloseComponent();
    }

    /// <summary>
    /// A null currentDueDate leaves the field empty; until a date is picked, the button only closes
    /// the modal.
    /// </summary>
    public async void Open(Guid workflowTaskId, DateTime? currentDueDate, EventCallback onComplete)
    {
        _workflowTaskId = workflowTaskId;
        _selectedDateTime = currentDueDate;
        _onComplete = onComplete;
        _modal?.Open();
    }

    private async Task ChangeDueDate()
    {
        if (_workflowTaskId.HasValue && _selectedDateTime.HasValue)
        {
            // The update call's result is not checked, so the callback runs whenever both values
            // are present.
            await WorkflowDataService.UpdateDueDate(_workflowTaskId.Value, _selectedDateTime.Value);
            await _onComplete.InvokeAsync();
        }
        _modal?.Close();
    }
}
