/*
 * A Blazor component, built by hand with a RenderTreeBuilder, that edits the entity permissions of
 * one role chosen from a drop-down. Choosing a role fetches that role's settings from the API into
 * PermissionsSettings, and the table then lists each permission with edit and remove links. Two
 * instances of the same edit modal are rendered: one saves through AddNewPermission and the other
 * through UpdatedPermission. A confirm modal comes before Remove. Adds, updates and removals
 * change only the in-memory list, and add and update refuse a second permission for an entity
 * already in it. The parent supplies Model, from which OnParametersSetAsync creates the
 * EditContext that Validate uses.
 */
using Fluxor;
using Governance.Utilities;
using Governance.ViewModel;
using Governance.ViewModel.EntityPermissions;
using Governance.ViewModel.PermissionSettings;
using Governance.Web.Client.Pages.Entities.Permissions;
using Governance.Web.Client.Services;
using Governance.Web.Client.Utils;
using Governance.Web.Components.Components;
using Governance.Web.Components.Validation;
using Governance.Web.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace Governance.Web.Client.Pages.Entities.Permissions
{
    /// <summary>
    /// Model comes from the parent and PermissionsSettings holds the loaded role. The modal
    /// properties are filled by reference capture during rendering, so they are null before the
    /// first render.
    /// </summary>
    [Authorize]
    public class EntityPermissionsEditForm : ComponentBase
    {

        /// <summary>
        /// Settings of the selected role as returned by the API. It is null until a role is chosen
        /// and again after the blank option is picked, and the permissions table renders only while
        /// it is set.
        /// </summary>
        public EntityPermissionsSettings PermissionsSettings { get; set; }

        /// <summary>
        /// Captured instances of the two modals: NewModal saves through AddNewPermission and
        /// EditModal through UpdatedPermission.
        /// </summary>
        private EntityPermissionEditModal? NewModal { get; set; }
        private EntityPermissionEditModal? EditModal { get; set; }

        private ConfirmModal? ConfirmModal { get; set; }
        /// <summary>
        /// Created once from the first non-null Model and not replaced afterwards.
        /// </summary>
        private EditContext? EditContext;

        [Parameter]
        public EntityPermissionsScreenEditViewModel? Model { get; set; }

        /// <summary>
        /// Renders the panel holding the EditForm, then the two edit modals and the confirm modal.
        /// Sequence numbers are fixed literals so the renderer can match frames between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing renders until the parent supplies a Model.
            if (Model == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "panel panel-default ga-overview-panel mb-2");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "panel-heading");
            builder.AddContent(4, Localization.GetString(LocalizeKeys.PermissionsTitle));
            builder.CloseElement();

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "panel-body");
            builder.OpenComponent<EditForm>(7);
            builder.AddAttribute(8, "EditContext", EditContext);
            // The form content ignores the EditContext argument and renders BuildFormContent,
            // which reads Model and PermissionsSettings directly.
            builder.AddAttribute(9, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            // Modal for new permissions; its OnSave adds a copy of the saved permission to the
            // list.
            builder.OpenComponent<EntityPermissionEditModal>(10);
            builder.AddAttribute(11, "Entities", Model.Entities);
            builder.AddAttribute(12, "ExternalEntites", Model.ExternalEntities);
            builder.AddAttribute(13, "PermissionTypes", Model.PermissionTypes);
            builder.AddAttribute(14, "PermissionConditions", Model.PermissionConditions);
            builder.AddAttribute(15, "OnSave", EventCallback.Factory.Create<EntityPermissionSetting>(this, AddNewPermission));
            // Keeps the rendered instance so OpenNewPermissionModal can call Open on it.
            builder.AddComponentReferenceCapture(16, component => NewModal = (EntityPermissionEditModal)component);
            builder.CloseComponent();

            // Same modal with the same lists, but saving goes to UpdatedPermission.
            builder.OpenComponent<EntityPermissionEditModal>(17);
            builder.AddAttribute(18, "Entities", Model.Entities);
            builder.AddAttribute(19, "ExternalEntites", Model.ExternalEntities);
            builder.AddAttribute(20, "PermissionTypes", Model.PermissionTypes);
            builder.AddAttribute(21, "PermissionConditions", Model.PermissionConditions);
            builder.AddAttribute(22, "OnSave", EventCallback.Factory.Create<EntityPermissionSetting>(this, UpdatedPermission));
            builder.AddComponentReferenceCapture(23, component => EditModal = (EntityPermissionEditModal)component);
            builder.CloseComponent();

            // Confirm dialog that OpenConfirmRemoveModal opens before anything is removed.
            builder.OpenComponent<ConfirmModal>(24);
            builder.AddComponentReferenceCapture(25, component => ConfirmModal = (ConfirmModal)component);
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders the validator, the role selector, an audit link and, once a role's settings are
        /// loaded, the permissions table. Model is non-null here because BuildRenderTree returns
        /// before the form when it is null.
        /// </summary>
        private void BuildFormContent(RenderTreeBuilder builder)
        {
            // Attaches EntityPermissionsScreenEditViewModelValidator to the cascading EditContext,
            // so Validate and the ValidationMessage below report its rules.
            builder.OpenComponent<FluentValidator<EntityPermissionsScreenEditViewModelValidator>>(0);
            builder.CloseComponent();

            // role selection row
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "row");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "col-md-6");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "form-group");
            builder.OpenElement(7, "label");
            builder.AddAttribute(8, "for", "role");
            builder.AddContent(9, Localization.GetString(LocalizeKeys.PermissionsRole));
            builder.CloseElement();
            builder.OpenElement(10, "select");
            builder.AddAttribute(11, "name", "role");
            builder.AddAttribute(12, "class", "form-control");
            // Stores the chosen value lower-cased and then loads that role's settings. Picking the
            // blank option gives an empty string, which clears PermissionsSettings.
            builder.AddAttribute(13, "value", Model.RoleId);
            builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args =>
            {
                Model.RoleId = args.Value.ToString().ToLower();
                OnRoleChange(Model.RoleId);
            }));
            // Blank first option, so no role needs to be selected.
            builder.OpenElement(15, "option");
            builder.CloseElement();
            foreach (var role in Model.AvailableRoles)
            {
                builder.OpenElement(16, "option");
                builder.AddAttribute(17, "value", role.Id);
                builder.AddContent(18, role.Text);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.OpenComponent<ValidationMessage<string>>(19);
            // Shows the validation messages reported for Model.RoleId.
            builder.AddAttribute(20, "For", (Expression<Func<string>>)(() => Model.RoleId));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            // Spacer column, then a link that opens the audit page in a new tab.
            builder.AddMarkupContent(21, "<div class=\"col-md-5\"></div>\r\n");
            builder.AddMarkupContent(22, "<div class=\"col-md-1 d-flex justify-content-end\">\r\n    <a class=\"audit-link\" href=\"/entity-permissions/audit\" target=\"_blank\">\r\n        <img src=\"data:image/gif;base64,R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7\" title=\"Audit link\">\r\n    </a>\r\n</div>");
            builder.CloseElement();

            // permissions of the selected role
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "row");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-md-6");
            // The table area stays empty until a role's settings have loaded.
            if (PermissionsSettings != null)
            {
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "row mb-2");
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "col-md-8");
                builder.OpenElement(31, "h4");
                // Fills the localized format string with the display text of the selected role.
                builder.AddContent(32, string.Format(Localization.GetString(LocalizeKeys.PermissionsForRole), ListItemHelper.GetText(Model.AvailableRoles, Model.RoleId)));
                builder.CloseElement();
                builder.CloseElement();
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "col-md-4");
                builder.OpenElement(35, "button");
                builder.AddAttribute(36, "class", "btn btn-primary btn-sm float-right");
                builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenNewPermissionModal));
                // Suppresses the browser's default click action so only the callback runs.
                builder.AddEventPreventDefaultAttribute(38, "onclick", true);
                builder.AddContent(39, Localization.GetString(LocalizeKeys.PermissionsAdd));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(40, "table");
                builder.AddAttribute(41, "class", "table");
                builder.OpenElement(42, "thead");
                builder.OpenElement(43, "tr");
                builder.OpenElement(44, "th");
                builder.AddContent(45, Localization.GetString(LocalizeKeys.PermissionsEntity));
                builder.CloseElement();
                builder.OpenElement(46, "th");
                builder.AddContent(47, Localization.GetString(LocalizeKeys.PermissionsType));
                builder.CloseElement();
                builder.AddMarkupContent(48, "<th></th>");
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(49, "tbody");
                // One row per permission. Each lambda captures its own loop variable, so the links
                // act on that row's permission.
                foreach (var permission in PermissionsSettings.Permissions)
                {
                    builder.OpenElement(50, "tr");
                    builder.OpenElement(51, "td");
                    // Looks the entity name up in the external entities first, then in the
                    // internal ones.
                    builder.AddContent(52, GetInternalOrExternalEntityName(permission.EntityId));
                    builder.CloseElement();
                    builder.OpenElement(53, "td");
                    builder.AddContent(54, ListItemHelper.GetText(Model.PermissionTypes, permission.PermissionTypeId));
                    builder.CloseElement();
                    builder.OpenElement(55, "td");
                    builder.OpenElement(56, "a");
                    // The empty href keeps the anchor looking like a link, while preventDefault
                    // stops the navigation.
                    builder.AddAttribute(57, "href", "");
                    builder.AddAttribute(58, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenEditPermissionModal(permission)));
                    builder.AddEventPreventDefaultAttribute(59, "onclick", true);
                    builder.AddContent(60, Localization.GetString(LocalizeKeys.PermissionsEdit));
                    builder.CloseElement();
                    builder.AddContent(61, "|");
                    builder.OpenElement(62, "a");
                    builder.AddAttribute(63, "href", "");
                    builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenConfirmRemoveModal(permission)));
                    builder.AddEventPreventDefaultAttribute(65, "onclick", true);
                    builder.AddContent(66, Localization.GetString(LocalizeKeys.PermissionsRemove));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();

                // An empty list gets a footer row spanning all three columns with the no-records
                // text.
                if (!PermissionsSettings.Permissions.Any())
                {
                    builder.OpenElement(67, "tfoot");
                    builder.OpenElement(68, "tr");
                    builder.OpenElement(69, "td");
                    builder.AddAttribute(70, "colspan", "3");
                    builder.OpenElement(71, "p");
                    builder.AddContent(72, Localization.GetString(LocalizeKeys.NoRecordsFound));
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Runs every validator attached to EditContext, including the FluentValidator, and returns
        /// true when no messages remain. OnParametersSetAsync must already have run with a Model.
        /// </summary>
        public bool Validate()
        {
            return EditContext.Validate();
        }

        protected override async Task OnInitializedAsync()
        {
        }

        /// <summary>
        /// Creates EditContext the first time a non-null Model arrives. Later parameter updates
        /// keep the same context, so its validation state survives re-renders.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (Model != null && EditContext == null)
            {
                EditContext = new EditContext(Model);
            }
        }

        // on role change should
        // show the current application settings
        private async void OnRoleChange(string roleId)
        {
            // A non-empty id fetches /api/entity-permissions/{roleId} through ServiceCallHelper,
            // which also receives the dispatcher; an empty id clears the table.
            if (!string.IsNullOrEmpty(roleId))
            {
                this.PermissionsSettings = await ServiceCallHelper.ServiceGet<EntityPermissionsSettings>(this.Dispatch,
                    async () => await this.Http.GetAsync($"/api/entity-permissions/{roleId}")
                );
            }
            else
            {
                this.PermissionsSettings = null;
            }

            // The onchange handler returns before the request finishes, so its automatic re-render
            // comes too early. This call shows the loaded settings.
            StateHasChanged();
        }

        private void OpenEditPermissionModal(EntityPermissionSetting permission)
        {
            // A JSON round trip gives an independent copy. Edits in the modal reach the list entry
            // only when UpdatedPermission copies them back on save.
            var clone = JsonSerializer.Deserialize<EntityPermissionSetting>(JsonSerializer.Serialize(permission));
            EditModal.Open(clone);
        }

        private void OpenNewPermissionModal()
        {
            // Passes the shared Model.NewPermission itself; AddNewPermission copies it and then
            // blanks its fields.
            NewModal.Open(Model.NewPermission);
        }

        public void AddNewPermission(EntityPermissionSetting permission)
        {

            // Copies the saved values first, then resets NewPermission so the next open of the
            // modal starts empty.
            var newPermission = JsonSerializer.Deserialize<EntityPermissionSetting>(JsonSerializer.Serialize(permission));
            Model.NewPermission.EntityId = null;
            Model.NewPermission.PermissionTypeId = null;
            Model.NewPermission.PermissionConditionId = null;
            Model.NewPermission.PermissionId = Guid.Empty;

            // Example: if the list already holds a permission with EntityId "A", saving another
            // for "A" only shows the error. Otherwise the copy gets a fresh PermissionId and a
            // null condition and is appended.
            if (!PermissionsSettings.Permissions.Any(x => x.EntityId == newPermission.EntityId))
            {
                newPermission.PermissionId = Guid.NewGuid();
                newPermission.PermissionConditionId = null;
                PermissionsSettings.Permissions.Add(newPermission);
            }
            else
            {
                MessageHelper.ErrorMessage(this.Dispatch, "Permission for entity already exists, please edit rather than add.");
            }
        }

        public void UpdatedPermission(EntityPermissionSetting permission)
        {
            // Finds the list entry by PermissionId; First throws if that id is no longer in the
            // list.
            var orig = PermissionsSettings.Permissions.First(x => x.PermissionId == permission.PermissionId);
            // Only one permission per entity is allowed, as on add.
            if (PermissionsSettings.Permissions.Any(x => x.EntityId == permission.EntityId && x != orig))
            {
                MessageHelper.ErrorMessage(this.Dispatch, "Permission for entity already exists, please edit rather than add.");
                return;
            }
            // Copies only the entity and type onto the existing entry, and the condition is always
            // cleared, as on add.
            orig.EntityId = permission.EntityId;
            orig.PermissionTypeId = permission.PermissionTypeId;
            orig.PermissionConditionId = null;
        }

        public void OpenConfirmRemoveModal(EntityPermissionSetting permission)
        {
            // Remove runs only from the confirm callback, and the object argument the modal passes
            // is ignored.
            ConfirmModal.Open(
                Localization.GetString(LocalizeKeys.PermissionsConfirmModalTitle),
                Localization.GetString(LocalizeKeys.PermissionsConfirmModalMessage),
                (object obj) =>
                {
                    this.Remove(permission);
                }
            );
        }

        public void Remove(EntityPermissionSetting permission)
        {

            // Matches by PermissionId rather than by reference, so a copy of an entry removes the
            // original. An id not in the list does nothing.
            var index = this.PermissionsSettings.Permissions.FindIndex(x => x.PermissionId == permission.PermissionId);
            if (index >= 0)
            {
                this.PermissionsSettings.Permissions.RemoveAt(index);
                // Remove is invoked from the confirm modal's plain delegate rather than an
                // EventCallback of this component, so this call triggers the re-render.
                StateHasChanged();
            }
        }

        private string GetInternalOrExternalEntityName(string entityId)
        {

            // check to see 
            // if external then get it else assume it is an internal 
            if (Model.ExternalEntities.Any(e => e.Id == entityId))
            {
                // An id present in both lists is shown with its external name.
                return ListItemHelper.GetText(Model.ExternalEntities, entityId);
            }
            else
            {
                return ListItemHelper.GetText(Model.Entities, entityId);
            }
        }


        /// <summary>
        /// Dispatcher passed to ServiceCallHelper and MessageHelper.
        /// </summary>
        [Inject]
        private IDispatcher Dispatch { get; set; }

        /// <summary>
        /// Client used to load a role's entity permissions.
        /// </summary>
        [Inject]
        private HttpClient Http { get; set; }

        /// <summary>
        /// Source of every localized label and message key on the form.
        /// </summary>
        [Inject]
        private LocalizationService Localization { get; set; }
    }
}
