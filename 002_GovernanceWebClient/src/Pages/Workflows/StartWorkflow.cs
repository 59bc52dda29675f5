/*
 * Shows a workflow template's first task, lets the user choose an assignee and, when that task
 * requires one, a record of a set entity type, and then starts the workflow. OnParametersSetAsync
 * loads the template from the route id and takes the task with the lowest DisplayOrder as the
 * first task. When that task names a required entity type, it also preloads the records of that
 * type. _loading keeps a spinner on screen until this has finished. StartWorkflowButton sends the
 * template and task ids, the assignee in _assignedUser and the chosen record, and moves to the
 * task list when the call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GA.Shared.UI.Blazor;
using Governance.ViewModel.Records;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages.Workflows
{
    [Authorize]
    [Route("/Workflows/StartWorkflow/{WorkflowTemplateId:guid}")]
    public class StartWorkflow : ComponentBase
    {
        /// <summary>
        /// Bound from the route; the guid constraint means a path segment that is not a Guid does
        /// not match this page.
        /// </summary>
        [Parameter] public Guid WorkflowTemplateId { get; set; }

        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private EntityRecordDataService EntityRecordDataService { get; set; }
        [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
        [Inject] private WorkflowDataService WorkflowDataService { get; set; }

        private WorkflowTemplateViewModel _workflowTemplate;
        private WorkflowTaskTemplateViewModel _firstTask;
        /// <summary>
        /// A single instance lives for the whole component and is handed to UserAssignmentSelector;
        /// its AssignedUserId is what StartWorkflowButton sends.
        /// </summary>
        private readonly AssignedUserViewModel _assignedUser = new ();

        /// <summary>
        /// Guid.Empty means no record has been chosen; StartWorkflowButton turns it into null.
        /// </summary>
        private Guid _selectedAssignedItem;
        /// <summary>
        /// Starts as an empty list, so the dropdown's Count is 0 and not a null dereference before
        /// any records have loaded.
        /// </summary>
        private List<EntityRecordViewModel> _possibleAssignableItems = new List<EntityRecordViewModel>();
        /// <summary>
        /// True from construction, so the render that happens before OnParametersSetAsync finishes
        /// shows the spinner and no half-loaded fields.
        /// </summary>
        private bool _loading = true;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GaPageLayout>(0);
            builder.AddAttribute(1, "PageTitle", "Start new Workflow");
            builder.AddAttribute(2, "MainPageArea", (RenderFragment)(main =>
            {
                if (_loading)
                {
                    main.OpenComponent<GaEntityDetails>(5);
                    main.AddAttribute(6, "Heading", "Loading");
                    main.AddAttribute(7, "ChildContent", (RenderFragment)(details =>
                    {
                        details.AddMarkupContent(9, "<div class=\"col-sm-12\"><div class=\"spinner-border m-auto\"></div></div>");
                    }));
                    main.CloseComponent();
                }
                else
                {
                    main.OpenComponent<GaEntityDetails>(12);
                    // If the template was not found, the null concatenates as an empty string and
                    // the heading reads "Start new Workflow - ".
                    main.AddAttribute(13, "Heading", "Start new Workflow - " + _workflowTemplate?.WorkflowTitle);
                    main.AddAttribute(14, "ChildContent", (RenderFragment)(details =>
                    {
                        details.OpenComponent<GaEntityField>(16);
                        details.AddAttribute(17, "Label", "Initial task");
                        details.AddAttribute(18, "ControlSize", ControlSize.Full);
                        details.AddAttribute(19, "Field", _firstTask?.TaskTitle);
                        details.CloseComponent();

                        details.OpenComponent<UserAssignmentSelector>(21);
                        // A template that was not found gives no first task, and so no id.
                        details.AddAttribute(22, "ResultingTaskTemplateId", _firstTask?.WorkflowTaskTemplateId);
                        details.AddAttribute(23, "AssignedUser", _assignedUser);
                        details.CloseComponent();

                        // The record dropdown appears only when the first task names an entity
                        // type that it must be linked to.
                        if (_firstTask?.SelectedMustAssociatedWithEntityId != null)
                        {
                            details.OpenComponent<GaDropdownInput<EntityRecordViewModel, Guid>>(26);
                            details.AddAttribute(27, "Label", "Please select a '" + _firstTask.SelectedMustAssociateWithEntityName + "'");
                            details.AddAttribute(28, "AllowFiltering", true);
                            details.AddAttribute(29, "Values", _possibleAssignableItems);
                            // Each load request refetches the whole record list for the entity
                            // type; the filter arguments in GaLoadDataArgs are not used.
                            details.AddAttribute(30, "LoadData", EventCallback.Factory.Create<GaLoadDataArgs>(this, GetEntityRecordChoicesForEntityType));
                            details.AddAttribute(31, "Count", _possibleAssignableItems.Count);
                            details.AddAttribute(32, "TextProperty", "EntityRecordName");
                            details.AddAttribute(33, "ValueProperty", "EntityRecordId");
                            details.AddAttribute(34, "Field", _selectedAssignedItem);
                            // Writes the dropdown choice back into _selectedAssignedItem, which is
                            // the value StartWorkflowButton later reads.
                            details.AddAttribute(35, "FieldChanged", EventCallback.Factory.Create<Guid>(this, value => _selectedAssignedItem = value));
                            details.CloseComponent();
                        }
                    }));
                    main.CloseComponent();
                }
            }));
            // The actions sit outside the loading branch, so both buttons show during loading;
            // StartWorkflowButton checks for missing data itself.
            builder.AddAttribute(40, "Actions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<GaActionLink>(42);
                actions.AddAttribute(43, "ActionCallBack", EventCallback.Factory.Create(this, StartWorkflowButton));
                actions.AddAttribute(44, "ChildContent", (RenderFragment)(link => link.AddContent(45, "Start Workflow")));
                actions.CloseComponent();

                actions.OpenComponent<GaActionLink>(47);
                actions.AddAttribute(48, "ActionCallBack", EventCallback.Factory.Create(this, CancelButton));
                actions.AddAttribute(49, "ChildContent", (RenderFragment)(link => link.AddContent(50, "Cancel")));
                actions.CloseComponent();
            }));
            builder.CloseComponent();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Reset on every parameter change, so moving to another template id shows the spinner
            // again once this method first awaits.
            _loading = true;
            _workflowTemplate = await WorkflowDataService.GetWorkflowTemplate(WorkflowTemplateId);

            // The null-conditional covers a template that was not found. Otherwise tasks are
            // ordered by DisplayOrder and the first is taken: for orders 3, 1 and 2, the task with
            // order 1 is chosen.
            _firstTask = _workflowTemplate?.WorkflowTaskTemplates
                .OrderBy(t => t.DisplayOrder)
                .First();

            // Preloads the records up front, so the dropdown already has choices on its first
            // render.
            if (_firstTask?.SelectedMustAssociatedWithEntityId != null)
            {
                var records = await EntityRecordDataService.GetRecordsForEntityType(_firstTask.SelectedMustAssociatedWithEntityId.Value);
                _possibleAssignableItems = records.ToList();
            }

            // Blazor re-renders once this method completes, so clearing the flag here replaces the
            // spinner with the form.
            _loading = false;
        }


        private async Task GetEntityRecordChoicesForEntityType(GaLoadDataArgs args)
        {
            // Without a first task or a required entity type there is nothing to look up, so the
            // current list stays as it is.
            if (_firstTask == null) return;
            if (_firstTask.SelectedMustAssociatedWithEntityId == null) return;

            var records = await EntityRecordDataService.GetRecordsForEntityType(_firstTask.SelectedMustAssociatedWithEntityId.Value);
            _possibleAssignableItems = records.ToList();
        }

        private async Task StartWorkflowButton()
        {
            // If the template or first task failed to load, the button does nothing.
            if (_workflowTemplate == null || _firstTask == null)
            {
                return;
            }

            // The record chosen in the dropdown goes with the template, assignee and first task
            // ids, so the first task starts linked to it.
            var result = await WorkflowDataService.StartWorkflow(
                new StartWorkflowViewModel()
                {
                    WorkflowTemplateId = _workflowTemplate.WorkflowTemplateId,
                    AssignedUserId = _assignedUser.AssignedUserId,
                    FirstTaskId = _firstTask.WorkflowTaskTemplateId,
                    AssociatedEntityTypeId = _firstTask.SelectedMustAssociatedWithEntityId,
                    AssociatedEntityId = _selectedAssignedItem == Guid.Empty ? null : _selectedAssignedItem
            });

            // When the call fails, the user stays on this page and no message is shown.
            if (result.Success)
            {
                NavigationManager.NavigateTo($"/Workflows/Tasks");
            }
        }

        private async Task CancelButton()
        {
            // Returns to the template selector page.
            NavigationManager.NavigateTo($"Workflows/StartNewWorkflow");
        }

    }
}
