/*
 * Tests of signing in and the start pages, run as bUnit renders whose service provider also
 * supplies the Fluxor principal state and the navigation manager. Each test drives a page through
 * its markup, then checks what the page shows, what the shared state holds or where navigation
 * went. Sign-in finishes asynchronously, so checks on the principal or location come after a
 * WaitForAssertion has passed. The two-factor test reads its token from the store's sent e-mails.
 * The new-tab test replays the localStorage write that signing in made through JS interop.
 */
using Bunit;
using Fluxor;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Shared;
using Governance.Web.Client.Store.Principal;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Governance.Tests;

public class StartTests : ClientContext
{
    /// <summary>
    /// Resolved on each read, so it gives the store's current value and not one captured when the
    /// test started.
    /// </summary>
    private IState<PrincipalState> Principal => Services.GetRequiredService<IState<PrincipalState>>();

    private string CurrentUri => Services.GetRequiredService<NavigationManager>().Uri;

    [Fact]
    public void SignInWithTheStoredPasswordSetsThePrincipalAndGoesHome()
    {
        var login = SubmitSignIn(AdminName, AdminPassword);

        // The null-conditional lets the assertion retry harmlessly while no principal has been set
        // yet.
        login.WaitForAssertion(() => Assert.Equal("Grace Admin", Principal.Value.Principal?.FullName));
        // Principal is known to be non-null here because the wait above passed.
        Assert.Contains("GA", Principal.Value.Principal.Roles);
        Assert.Equal("http://localhost/", CurrentUri);
    }

    [Fact]
    public void SignInRefusesAWrongPasswordAndAnEmptyUserName()
    {
        // Errors go to a separate Messages component, so it is rendered before the submit that
        // should produce one.
        var messages = Render<Messages>();
        SubmitSignIn(AdminName, "wrong");
        messages.WaitForAssertion(() => Assert.Contains("Invalid user name or password", messages.Markup));
        Assert.Null(Principal.Value.Principal);

        var login = SubmitSignIn("", AdminPassword);
        // This validation message is read at once, with no wait, unlike the refused password
        // above.
        Assert.Contains("must not be empty", login.Find(".validation-message").TextContent);
    }

    [Fact]
    public void SignInWithAnEmailedTokenWhenTwoFactorIsOn()
    {
        Store.FindUser(AdminName).MfaType = "Email";
        var messages = Render<Messages>();
        var login = SubmitSignIn(AdminName, AdminPassword);
        login.WaitForElement("#token");
        // Single also checks that exactly one e-mail was sent; the token is taken as the last six
        // characters of its body.
        var token = Store.SentEmails.Single().AdditionalInformation["Body"][^6..];

        Act(login, () =>
        {
            // A wrong token must differ from the real one, so whichever of two fixed values cannot
            // equal it is used.
            login.Find("#token").Change(token == "000000" ? "111111" : "000000");
            login.Find("form").Submit();
        });
        messages.WaitForAssertion(() => Assert.Contains("Incorrect token provided", messages.Markup));
        Assert.Null(Principal.Value.Principal);

        Act(login, () =>
        {
            login.Find("#token").Change(token);
            login.Find("form").Submit();
        });
        // The same form accepts the right token after a refusal, so the token step stays usable.
        login.WaitForAssertion(() => Assert.Equal(AdminName, Principal.Value.Principal?.Name));
    }

    [Fact]
    public void ANewTabOfTheBrowserStartsWithTheSignedInUser()
    {
        SignIn();
        // Signing in wrote exactly one localStorage entry; its arguments hold the key at index 0
        // and the value at index 1.
        var kept = JSInterop.Invocations["localStorage.setItem"].Single().Arguments;
        // Answering getItem for that key with that value lets the new scope read what the first
        // tab stored.
        JSInterop.Setup<string>("localStorage.getItem", kept[0]).SetResult((string)kept[1]);

        // A new tab has a principal service of its own, which reads what every tab of the browser shares.
        using var tab = Services.CreateScope();
        // Result blocks until Load completes, so the scope's own principal service is read
        // synchronously.
        Assert.Equal("Grace Admin", tab.ServiceProvider.GetRequiredService<Governance.Web.Client.Services.PrincipalService>().Load().Result.FullName);
    }

    [Fact]
    public void HomeGoesToTheSavedLandingPageOrTheActionsList()
    {
        var login = SubmitSignIn(AdminName, AdminPassword);
        login.WaitForAssertion(() => Assert.NotNull(Principal.Value.Principal));

        var home = Render<Governance.Web.Client.Pages.Index>();
        // With no landing page set, home goes to the actions entity's records with the user's list
        // and filter flags.
        home.WaitForAssertion(() => Assert.EndsWith($"entity/{Store.AppSettings.ActionsEntityId}/records?mylist=true&filter=true", CurrentUri));

        // The landing page is changed after sign-in, so going to welcome shows it is read when
        // home renders, not fixed at sign-in.
        Store.FindUser(AdminName).LandingPage = "welcome";
        home = Render<Governance.Web.Client.Pages.Index>();
        home.WaitForAssertion(() => Assert.Equal("http://localhost/welcome", CurrentUri));
    }

    [Fact]
    public void HomeSendsAnAnonymousUserToSignIn()
    {
        Render<Governance.Web.Client.Pages.Index>();
        // No wait is used: the redirect has happened by the end of the first render.
        Assert.Equal("http://localhost/login", CurrentUri);
    }

    [Fact]
    public void WelcomeShowsTheInformationTheServerHolds()
    {
        Store.Welcome.TitleText = "Board papers";
        var welcome = Render<Governance.Web.Client.Pages.Welcome>();
        welcome.WaitForAssertion(() => Assert.Equal("Board papers", welcome.Find("h3").TextContent));
    }

    [Fact]
    public void EveryStylesheetOfTheStartPageIsServed()
    {
        var index = Http.GetStringAsync("/").Result;
        // The pattern needs rel right before href, both in double quotes; each captured group is
        // one stylesheet path.
        var sheets = System.Text.RegularExpressions.Regex.Matches(index, "rel=\"stylesheet\" href=\"([^\"]+)\"").Select(m => m.Groups[1].Value).ToList();

        Assert.Contains("lib/open-iconic/font/css/open-iconic-bootstrap.min.css", sheets);
        Assert.Contains("lib/@fortawesome/fontawesome-free/css/all.min.css", sheets);
        // Each href is relative and is requested over the same client, with the href as the
        // failure message.
        Assert.All(sheets, href => Assert.True(Http.GetAsync(href).Result.IsSuccessStatusCode, href));
        // A font file is not a stylesheet link, so the loop above does not reach it and it is
        // fetched on its own.
        Assert.True(Http.GetAsync("lib/open-iconic/font/fonts/open-iconic.woff").Result.IsSuccessStatusCode);
    }
}
