/*
 * Defines FluentValidation rules for the password edit and password reset view models, plus an
 * authorized Blazor page at /admin/user/new for creating a user. OnInitializedAsync starts an
 * empty UserEditViewModel and fetches the role list. Once the roles have arrived, the hand-built
 * render tree shows a UserEditForm and captures it into Form. Create validates through that
 * captured form, posts the model, and then either returns to the user management list or stores
 * the joined error messages in Error. Cancel returns to the list without saving.
 */
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using FluentValidation;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Fluxor;
using Fluxor.Blazor.Web.Components;
using Governance.ViewModel;
using Governance.ViewModel.Identity;
using Governance.ViewModel.User;
using Governance.Web.Client.Services;
using Governance.Web.Client.Shared;
using Governance.Web.Client.Utils;
using Governance.Utilities;

namespace Governance.Web.Client.Pages.User
{
    public class UserPasswordEditViewModelValidator : AbstractValidator<UserPasswordEditViewModel>
    {
        public UserPasswordEditViewModelValidator()
        {

            RuleFor(user => user.OldPassword).NotEmpty().WithMessage("Please enter your current password");

            RuleFor(user => user.NewPassword).NotEmpty().WithMessage("Please enter a password");

            // Equal alone passes when both fields are empty, so the NotEmpty rule on NewPassword
            // is what rejects blank input. For example, "abc" against "abd" fails with this
            // message.
            RuleFor(user => user.ConfirmPassword).Equal(user => user.NewPassword).WithMessage("Passwords must match");

        }
        
    }
    
    public class UserPasswordResetRequestViewModelValidator : AbstractValidator<UserPasswordResetRequestViewModel>
    {
        public UserPasswordResetRequestViewModelValidator()
        {
            RuleFor(vm => vm.NewPassword).NotEmpty().WithMessage("Please supply a new password");
            // Same pairing as the edit validator: NotEmpty on NewPassword covers the case where
            // both fields are blank and therefore still equal.
            RuleFor(vm => vm.ConfirmPassword).Equal(vm => vm.NewPassword).WithMessage("Passwords must match");
        }
        
    }
    
    /// <summary>
    /// Only authenticated users reach this page; the route is matched because the class is a
    /// routable component.
    /// </summary>
    [Authorize]
    [Route("/admin/user/new")]
    public class AddUser : FluxorComponent
    {
        /// <summary>
        /// Assigned only by the reference capture in BuildRenderTree, so it stays null until the
        /// roles load and the form renders.
        /// </summary>
        private UserEditForm Form { get; set; }
        private UserEditViewModel User { get; set; }
        private string Error { get; set; }
        
        private RoleInfo[] Roles { get; set; }
        
        [Inject] private NavigationManager Navigation { get; set; }
        
        [Inject] private IDispatcher Dispatcher { get; set; }
        [Inject] private HttpClient Http { get; set; }
        
        [Inject] private LocalizationService Localization { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals, so Blazor's diffing can match each frame to the
        /// same frame across renders; editing the markup means keeping each number unique within
        /// this method.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md-9");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "panel panel-default ga-overview-panel mb-2");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "panel-heading");
            builder.AddContent(8, Localization.GetString(LocalizeKeys.NewUser));
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "panel-body");
            // Roles is null while loading, or when the service call yields null; in both cases the
            // panel body stays empty and no form exists.
            if (Roles != null)
            {
                builder.OpenComponent<UserEditForm>(11);
                builder.AddAttribute(12, "User", User);
                // Each role name serves as both display text and id, so the value the form selects
                // is the role name itself.
                builder.AddAttribute(13, "Roles", Roles.Select(x => new ListItemString { Text = x.RoleName, Id = x.RoleName }).ToList());
                builder.AddAttribute(14, "IsUserManagement", true);
                builder.AddComponentReferenceCapture(15, value => Form = (UserEditForm)value);
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col-md-3");
            builder.OpenComponent<Actions>(18);
            builder.AddAttribute(19, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenElement(20, "div");
                content.AddAttribute(21, "class", "list-group");

                content.OpenElement(22, "a");
                content.AddAttribute(23, "class", "list-group-item");
                content.AddAttribute(24, "href", "#");
                // Binds the click to Create on this component, so the component re-renders after
                // the async call finishes.
                content.AddAttribute(25, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Create));
                // Stops the browser from following href "#", which would otherwise navigate
                // instead of just running the handler.
                content.AddEventPreventDefaultAttribute(26, "onclick", true);
                content.AddContent(27, Localization.GetString(LocalizeKeys.Create));
                content.CloseElement();

                content.OpenElement(28, "a");
                content.AddAttribute(29, "class", "list-group-item");
                content.AddAttribute(30, "href", "#");
                content.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Cancel));
                content.AddEventPreventDefaultAttribute(32, "onclick", true);
                content.AddContent(33, Localization.GetString(LocalizeKeys.Cancel));
                content.CloseElement();

                content.CloseElement();
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            User = new UserEditViewModel();

            // The result may be null, which is why the next step uses a null-conditional.
            var roles = await ServiceCallHelper.ServiceGet<RoleInfo[]>(Dispatcher, async () =>
            {
                var result = await Http.GetAsync("api/admin/users/roles");
                return result;
            });

            // Drops roles without a name, because the name becomes both the list text and the id.
            Roles = roles?.Where(r => r.RoleName != null).ToArray();
        }

        public async Task Create()
        {
            // Form is set by the reference capture, which exists only once roles have loaded and
            // the form has rendered; until then there is nothing to create.
            if (Form?.Validate() == true)
            {
                var result = await ServiceCallHelper.ServiceAction(Dispatcher, async () =>
                {
                    return await Http.PostAsJsonAsync("api/users/new", User);
                });
                
                // Only a successful result leaves the page; on failure the user stays on the form
                // with the entered data kept.
                if (result.OK)
                {
                    Navigation.NavigateTo("admin/manage-users");
                }
                else
                {
                    // Messages are joined with a br tag, so ["Name taken", "Bad email"] becomes
                    // "Name taken<br>Bad email".
                    Error = string.Join("<br>",result.ErrorMessages);
                }

            }
        }
        
        /// <summary>
        /// Discards the edited model and returns to the user list without calling the server.
        /// </summary>
        public async Task Cancel()
        {
            Navigation.NavigateTo("admin/manage-users");
        }

    }
}
