using Bunit;
using Fluxor;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Pages.Records;
using Governance.Web.Client.Store.Principal;
using Governance.Api.Store;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

// Each test serves its own in-process server; one at a time, so that the waits hold on a small machine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Governance.Tests;

/// <summary>
/// Renders the client's components as the program joins them, their HttpClient served in-process
/// by the API server stand-in with its own fresh store.
/// </summary>
public abstract class ClientContext : BunitContext
{
    protected const string AdminName = "admin";
    protected const string AdminPassword = "Governance!1";
    protected const string Password = "Secret!23";

    private readonly WebApplicationFactory<GovernanceStore> _server = new();

    static ClientContext()
    {
        // The first calls through the in-process server take a while to warm up.
        DefaultWaitTimeout = TimeSpan.FromSeconds(15);
    }

    protected ClientContext()
    {
        Http = _server.CreateClient();
        JSInterop.Mode = JSRuntimeMode.Loose;
        Services.AddSingleton(Http);
        Services.AddSingleton<IConfiguration>(new ConfigurationBuilder().Build());
        // The client's own authorization (its roles and policies) decides, not bunit's placeholder.
        Services.RemoveAll<Microsoft.AspNetCore.Authorization.IAuthorizationService>();
        Services.AddGovernanceClient();
        // bUnit stands a refusing placeholder in for the authorization service; the client's own
        // policies decide instead, as in the program.
        Services.AddTransient<IAuthorizationService, DefaultAuthorizationService>();
        Services.GetRequiredService<IServiceProvider>().StartGovernanceClient().GetAwaiter().GetResult();
    }

    protected HttpClient Http { get; }

    /// <summary>
    /// A user of the given roles in the server's store, who signs in with Password.
    /// </summary>
    protected StoredUser AddUser(string userName, params string[] roles)
    {
        var user = new StoredUser
        {
            UserId = Guid.NewGuid(), UserName = userName, FirstName = "Ann", LastName = userName,
            Email = $"{userName}@example.org", Roles = roles.ToList()
        };
        Store.SetPassword(user, Password);
        Store.Users.Add(user);
        return user;
    }

    /// <summary>
    /// Finds and acts (a click, a change, a submit) on the renderer's thread, so that no render
    /// between the find and the act replaces the handler; tried again until what it finds shows.
    /// </summary>
    protected static void Act<T>(IRenderedComponent<T> page, Action findAndAct) where T : IComponent
    {
        var until = DateTime.UtcNow + DefaultWaitTimeout;
        while (true)
        {
            try
            {
                page.InvokeAsync(findAndAct).GetAwaiter().GetResult();
                return;
            }
            catch (Exception) when (DateTime.UtcNow < until)
            {
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// Fills in and submits the sign-in page, as a user does, on the renderer's thread.
    /// </summary>
    protected IRenderedComponent<Login> SubmitSignIn(string userName, string password)
    {
        var login = Render<Login>();
        Act(login, () =>
        {
            login.Find("#username").Change(userName);
            login.Find("#password").Change(password);
            login.Find("form").Submit();
        });
        return login;
    }

    /// <summary>
    /// Signs in through the sign-in page and waits until the principal is set.
    /// </summary>
    protected void SignIn(string userName = AdminName, string password = AdminPassword)
    {
        var login = SubmitSignIn(userName, password);
        login.WaitForAssertion(() => Assert.Equal(userName, Services.GetRequiredService<IState<PrincipalState>>().Value.Principal?.Name));
    }

    /// <summary>
    /// The page of a saved record, under the authentication state that the program cascades.
    /// </summary>
    protected IRenderedComponent<EditEntityRecord> RecordPage(Guid recordId) =>
        Render<CascadingAuthenticationState>(p => p.AddChildContent<EditEntityRecord>(c => c.Add(x => x.RecordId, recordId.ToString())))
            .FindComponent<EditEntityRecord>();

    protected GovernanceStore Store => _server.Services.GetRequiredService<GovernanceStore>();

    protected override async ValueTask DisposeAsyncCore()
    {
        await base.DisposeAsyncCore();
        await _server.DisposeAsync();
    }
}
