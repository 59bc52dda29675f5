/*
 * Authorized page for editing one user: on initialization it loads the role list and the user's
 * edit model from the admin API through ServiceCallHelper with the Fluxor dispatcher. Save
 * validates the form, posts the edited model, and then either shows the server's error messages or
 * returns to the user management page, while Cancel returns without posting.
 */
using Fluxor;
using Fluxor.Blazor.Web.Components;
using Governance.ViewModel;
using Governance.ViewModel.Identity;
using Governance.ViewModel.User;
using Governance.Web.Client.Services;
using Governance.Web.Client.Shared;
using Governance.Web.Client.Utils;
using Governance.Web.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace Governance.Web.Client.Pages.User
{
    [Authorize]
    [Route("/admin/user/edit/{UserId}")]
    public partial class EditUser : FluxorComponent
    {
        /// <summary>
        /// Taken from the route and placed directly into the request path for loading the user.
        /// </summary>
        [Parameter]
        public string UserId { get; set; }

        [Inject]
        private NavigationManager Navigation { get; set; }

        [Inject]
        private IDispatcher Dispatcher { get; set; }

        [Inject]
        private HttpClient Http { get; set; }

        UserEditForm Form { get; set; }
        UserEditViewModel User { get; set; }
        RoleInfo[] Roles { get; set; }
        /// <summary>
        /// Stays null until a save fails.
        /// </summary>
        string Error { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Roles is assigned before User: the markup renders once User is non-null and calls
            // Roles.Select, so a render between the two awaits must not meet a null Roles.
            Roles = await ServiceCallHelper.ServiceGet<RoleInfo[]>(Dispatcher, async () => await Http.GetAsync($"api/admin/users/roles"));
            User = await ServiceCallHelper.ServiceGet<UserEditViewModel>(Dispatcher, async () => await Http.GetAsync($"api/admin/users/{UserId}"));
        }

        [Inject]
        private LocalizationService Localization { get; set; }


        public async Task Save()
        {
            // When validation fails nothing is posted and the page stays as it is.
            if (Form.Validate())
            {
               var actionResult = await ServiceCallHelper.ServiceAction(Dispatcher, async () => await Http.PostAsJsonAsync("api/admin/users/save", User));

                // A failed save keeps the user on this page with their edits, so they can correct
                // them and retry.
                if (actionResult.OK == false)
                {
                    // Two messages "A" and "B" become "A<br>B".
                    Error = String.Join("<br>", actionResult.ErrorMessages);
                }
                else
                {
                    Navigation.NavigateTo("admin/manage-users");
                }
            }
        }

        public async Task Cancel()
        {
            // Nothing is awaited here, and the edits in User are dropped because nothing is
            // posted.
            Navigation.NavigateTo("admin/manage-users");
        }
    }
}
