/*
 * Lays out every page: a spinner, an optional navigation menu, a breadcrumb bar for authorized
 * users, the message area and page body, and the Radzen dialog and notification hosts. On
 * initialization, if the Fluxor principal state already holds a principal, it requests
 * api/user/info through ServiceCallHelper. On success, it turns the returned user into a principal
 * via PrincipalService and dispatches SetPrincipalAction so the store holds the refreshed
 * principal. The IxratraModuleIntegration setting switches between integrated and standalone mode,
 * which decides the menu, the breadcrumb offset and the content class.
 */
using Fluxor;
using Governance.Interfaces.Client;
using Governance.Web.Client.Services;
using Governance.Web.Client.Store.Principal;
using Governance.Web.Client.Store.Principal.Actions;
using Governance.Web.Client.Utils;
using Governance.Web.Services;
using Governance.ViewModel.Login;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Radzen.Blazor;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Governance.Web.Client.Shared
{
  [Authorize]
  public class MainLayout : LayoutComponentBase
  {
    [Inject]
    private IState<PrincipalState> State { get; set; }
    [Inject]
    private IAppSettingsService AppSettings { get; set; }
    [Inject]
    IDispatcher Dispatcher { get; set; }
    [Inject]
    PrincipalService Principal { get; set; }
    [Inject]
    HttpClient Http { get; set; }

    protected override async Task OnInitializedAsync()
    {

      // With no principal in state, no request is made and the layout renders with the state as it
      // is.
      if (State.Value.Principal != null) 
      { 
        var req = new HttpRequestMessage(HttpMethod.Get, $"api/user/info");          
        var rc = await ServiceCallHelper.ServiceAction<UserLoginOutputViewModel>(Dispatcher, async () => await Http.SendAsync(req), true);

        // When the call does not report OK, nothing is dispatched and the existing principal stays
        // in the store.
        if (rc.OK) {
          var user = rc.Result;
          var principal = await Principal.Login(user);
          Dispatcher.Dispatch(new SetPrincipalAction(principal));
        }

      }

    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
      __builder.OpenElement(0, "div");
      __builder.AddAttribute(1, "class", "main");
      __builder.AddMarkupContent(2, "\r\n    ");
      __builder.OpenComponent<MainSpinner>(3);
      __builder.CloseComponent();
      __builder.AddMarkupContent(4, "\r\n");

      // In standalone mode (setting false) the NavMenu is rendered; in integrated mode it is left
      // out.
      if (!AppSettings.Settings.IxratraModuleIntegration)
      {
        __builder.AddContent(5, "        ");
        __builder.OpenComponent<NavMenu>(6);
        __builder.CloseComponent();
        __builder.AddMarkupContent(7, "\r\n");
      }

      __builder.AddContent(8, "    ");

      // The fragment ignores the authentication state it receives, and AuthorizeView renders it
      // only for authorized users.
      RenderFragment<AuthenticationState> authorizedContent = context => content =>
      {
        content.AddMarkupContent(11, "\r\n        ");
        content.OpenElement(12, "div");
        content.AddAttribute(13, "class", "ga-area-breadcrumb");
        // The 60px top offset applies only in standalone mode, where the NavMenu is rendered;
        // integrated mode adds no inline offset.
        content.AddAttribute(14, "style", AppSettings.Settings.IxratraModuleIntegration ? "" : "top: 60px;");
        content.AddMarkupContent(15, "\r\n            ");
        content.OpenComponent<BreadcrumbMenu>(16);
        content.CloseComponent();
        content.AddMarkupContent(17, "\r\n        ");
        content.CloseElement();
        content.AddMarkupContent(18, "\r\n    ");
      };

      __builder.OpenComponent<AuthorizeView>(9);
      __builder.AddAttribute(10, "ChildContent", authorizedContent);
      __builder.CloseComponent();
      __builder.AddMarkupContent(19, "\r\n\r\n\r\n    ");

      var contentClass = AppSettings.Settings.IxratraModuleIntegration ? "content" : "content-standalone";
      __builder.OpenElement(20, "div");
      __builder.AddAttribute(21, "class", contentClass + " px-4");
      __builder.AddMarkupContent(22, "\r\n        ");
      __builder.OpenComponent<Messages>(23);
      __builder.CloseComponent();
      __builder.AddMarkupContent(24, "\r\n        ");
      __builder.AddContent(25, Body);
      __builder.AddMarkupContent(26, "\r\n    ");
      __builder.CloseElement();
      __builder.AddMarkupContent(27, "\r\n");
      __builder.CloseElement();
      __builder.AddMarkupContent(28, "\r\n\r\n");

      __builder.OpenComponent<RadzenDialog>(29);
      __builder.CloseComponent();
      __builder.AddMarkupContent(30, "\r\n");
      // Dialog wrappers sit at z-index 3000 and notifications at 3001, so a notification shows
      // above an open dialog.
      __builder.AddMarkupContent(31, "<style>\r\n  .rz-dialog-wrapper {\r\n    z-index: 3000;\r\n  }\r\n</style>\r\n");

      __builder.OpenComponent<RadzenNotification>(32);
      __builder.AddAttribute(33, "Style", "z-index: 3001");
      __builder.CloseComponent();
    }
  }



}
