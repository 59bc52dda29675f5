/*
 * Each test follows the same course: add users or settings to the shared store, sign in through
 * the login page, render one page and drive it, then check both the markup and the store. Most
 * input goes through markup events. The role picker is driven through its component instance
 * instead, because in the browser a script reports the ticks. Page changes are awaited with
 * WaitForAssertion, and Enter repeats a change until the element shows it. Some tests call the API
 * over HTTP to check refusals the pages never send. The last two call the view-model validators
 * directly.
 */
using System.Net;
using System.Net.Http.Json;
using AngleSharp.Dom;
using Bunit;
using Fluxor;
using Governance.Api.Store;
using Governance.Utilities.Constants;
using Governance.ViewModel.EntityPermissions;
using Governance.ViewModel.Login;
using Governance.ViewModel.User;
using Governance.Web.Client.Pages.Admin;
using Governance.Web.Client.Pages.Entities.Permissions;
using Governance.Web.Client.Pages.GAAdmin;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Pages.User;
using Governance.Web.Client.Shared;
using Governance.Web.Client.Store.Principal;
using Governance.Web.Components.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Radzen.Blazor;

namespace Governance.Tests;

/// <summary>
/// User management, entity permissions, the GA admin tools, the e-mail audit and the forgotten
/// password, through the pages over the server stand-in.
/// </summary>
public class UsersTests : ClientContext
{
    private IState<PrincipalState> Principal => Services.GetRequiredService<IState<PrincipalState>>();

    private string CurrentUri => Services.GetRequiredService<NavigationManager>().Uri;

    /// <summary>
    /// Parsed from the app settings string, so it throws if that setting is not a GUID.
    /// </summary>
    private Guid ActionsEntityId => Guid.Parse(Store.AppSettings.ActionsEntityId);

    /// <summary>
    /// Waits until the principal's name matches, so callers can render admin pages right after.
    /// </summary>
    private void SignInAsAdmin() =>
        SubmitSignIn(AdminName, AdminPassword).WaitForAssertion(() => Assert.Equal(AdminName, Principal.Value.Principal?.Name));

    /// <summary>
    /// Matches by substring over the whole row text and returns the first such row, or null when
    /// none matches.
    /// </summary>
    private static IElement Row<T>(IRenderedComponent<T> page, string text) where T : IComponent =>
        page.FindAll("tbody tr").FirstOrDefault(r => r.TextContent.Contains(text));

    /// <summary>
    /// Types into the input or picks in the select; a change can be lost when the form re-renders
    /// at that moment, so it is made again until the element shows it.
    /// </summary>
    private static void Enter<T>(IRenderedComponent<T> page, string selector, string value) where T : IComponent =>
        page.WaitForAssertion(() =>
        {
            // The change is only made while the value differs, so a retry after success fires no
            // further change event.
            if (page.Find(selector).GetAttribute("value") != value)
            {
                // Runs on the renderer's dispatcher without awaiting; the assertion below decides
                // whether the retry loop goes round again.
                page.InvokeAsync(() => page.Find(selector).Change(value));
            }

            Assert.Equal(value, page.Find(selector).GetAttribute("value"));
        });

    /// <summary>
    /// scope is a function so the element is looked up fresh after re-renders; First throws if no
    /// link or button has exactly that trimmed text.
    /// </summary>
    private static void Click<T>(IRenderedComponent<T> page, Func<IElement> scope, string linkText) where T : IComponent =>
        Act(page, () => scope().QuerySelectorAll("a, button").First(a => a.TextContent.Trim() == linkText).Click());

    private static void ChooseRoles<T>(IRenderedComponent<T> page, params string[] roles) where T : class, IComponent
    {
        // The browser's bootstrap-select calls DataChanged with the index of the ticked option.
        var picker = page.FindComponent<BootstrapSelectMulti>();
        foreach (var role in roles)
        {
            // A role not among the options gives index -1, which is passed on unchanged.
            var index = picker.Instance.Options.FindIndex(o => o.Id == role);
            // Each tick is run and waited for in turn, so roles are added in the order given.
            picker.InvokeAsync(() => picker.Instance.DataChanged(index, true)).GetAwaiter().GetResult();
        }
    }

    [Fact]
    public void ManageUsersListsLastAccessAndUnlocksAndDeletesAfterTheConfirm()
    {
        // Users are added before sign-in so the list has them on first load; the returned object
        // is the stored user, as the IsLocked checks below rely on.
        var locked = AddUser("locked", "User");
        locked.IsLocked = true;
        var leaving = AddUser("leaving", "User");
        SignInAsAdmin();
        // The dialog host is rendered on its own; confirms opened by the page show in it, which is
        // why Yes is clicked there.
        var dialog = Render<RadzenDialog>();
        var page = Render<ManageUsers>();
        page.WaitForAssertion(() => Assert.NotNull(Row(page, "leaving")));
        // The admin row shows the last access that sign-in recorded, formatted as a short time.
        Assert.Contains(Store.FindUser(AdminName).LastAccess.Value.ToShortTimeString(), Row(page, AdminName).TextContent);
        // The signed-in admin gets no Delete link on their own row.
        Assert.DoesNotContain("Delete", Row(page, AdminName).TextContent);

        Click(page, () => Row(page, "locked"), "Unlock");
        Click(dialog, () => dialog.Find(".rz-dialog"), "Yes");
        page.WaitForAssertion(() => Assert.DoesNotContain("Unlock", Row(page, "locked").TextContent));
        Assert.False(locked.IsLocked);

        Click(page, () => Row(page, "leaving"), "Delete");
        Click(dialog, () => dialog.Find(".rz-dialog"), "Yes");
        page.WaitForAssertion(() => Assert.Null(Row(page, "leaving")));
        Assert.Null(Store.FindUser(leaving.UserId));
        // Deleting writes an audit entry tied to the deleted user and to the admin who did it.
        Assert.Contains(Store.AuditTrail, a => a.ObjectId == leaving.UserId && a.UserName == AdminName);
    }

    [Fact]
    public void ManageUsersResetsMfaWithoutAConfirm()
    {
        var user = AddUser("token", "User");
        user.MfaType = "Email";
        SignInAsAdmin();
        var page = Render<ManageUsers>();
        page.WaitForAssertion(() => Assert.Contains("Email", Row(page, "token").TextContent));

        // No dialog is rendered here because reset takes effect on the click alone.
        Click(page, () => Row(page, "token"), "Reset MFA");
        page.WaitForAssertion(() => Assert.DoesNotContain("Email", Row(page, "token").TextContent));
        Assert.Null(user.MfaType);
    }

    [Fact]
    public void AddUserCreatesAUserWhoIsMailedAndCanSignIn()
    {
        SignInAsAdmin();
        var page = Render<AddUser>();
        // Entry starts only once the form has rendered its first field.
        page.WaitForElement("#first-name");
        Enter(page, "input[name='User.UserName']", "jdoe");
        Enter(page, "input[name='User.Email']", "jane@example.org");
        Enter(page, "input[name='User.Password']", Password);
        Enter(page, "input[name='User.Password2']", Password);
        Enter(page, "input[name='User.FirstName']", "Jane");
        Enter(page, "input[name='User.LastName']", "Doe");
        ChooseRoles(page, "User", "EV");

        Click(page, () => page.Find(".list-group"), "Create");
        page.WaitForAssertion(() => Assert.EndsWith("admin/manage-users", CurrentUri));
        var user = Store.FindUser("jdoe");
        // Roles are stored in the order they were ticked.
        Assert.Equal(new[] { "User", "EV" }, user.Roles);
        Assert.Contains(Store.SentEmails, e => e.SentTo == "jane@example.org" && e.AdditionalInformation["Body"].Contains("jdoe"));

        // The new user signs in with the password from the form, and the full name joins first and
        // last names.
        SubmitSignIn("jdoe", Password).WaitForAssertion(() => Assert.Equal("Jane Doe", Principal.Value.Principal?.FullName));
    }

    [Fact]
    public void AddUserShowsTheBadEmailAndDuplicateNameMessages()
    {
        SignInAsAdmin();
        var messages = Render<Messages>();
        var page = Render<AddUser>();
        page.WaitForElement("#first-name");
        // The admin's own user name is reused so the later create hits the duplicate check.
        Enter(page, "input[name='User.UserName']", AdminName);
        Enter(page, "input[name='User.Email']", "not-an-address");
        Enter(page, "input[name='User.Password']", Password);
        Enter(page, "input[name='User.Password2']", Password);
        Enter(page, "input[name='User.FirstName']", "Second");
        Enter(page, "input[name='User.LastName']", "Admin");
        ChooseRoles(page, "User");

        Click(page, () => page.Find(".list-group"), "Create");
        // The bad address is stopped by form validation before any request is sent, so the
        // duplicate check is reached only after it is corrected.
        Assert.Contains("Email provided is not valid", page.Find(".validation-message").TextContent);

        Enter(page, "input[name='User.Email']", "second@example.org");
        Click(page, () => page.Find(".list-group"), "Create");
        messages.WaitForAssertion(() => Assert.Contains("A user with this user name already exists", messages.Markup));
        // The refused create leaves exactly one user with that name.
        Assert.Single(Store.Users, u => u.UserName == AdminName);
    }

    [Fact]
    public void AddUserWithoutTheRolesToChooseFromCreatesNothing()
    {
        AddUser("plain", "User");
        SubmitSignIn("plain", Password).WaitForAssertion(() => Assert.Equal("plain", Principal.Value.Principal?.Name));
        var messages = Render<Messages>();
        var page = Render<AddUser>();
        // A plain user's request for the roles list is refused, so the page reports an error
        // instead of showing its form.
        messages.WaitForAssertion(() => Assert.Contains("Error occurred during this operation", messages.Markup));

        Click(page, () => page.Find(".list-group"), "Create");
        // Create does nothing and the form never appears.
        Assert.Empty(page.FindAll("#first-name"));
    }

    [Fact]
    public void EditUserSavesNameEmailAndRolesThatShowAgainAfterAReload()
    {
        var user = AddUser("editme", "User");
        SignInAsAdmin();
        var page = Render<EditUser>(p => p.Add(e => e.UserId, user.UserId.ToString()));
        page.WaitForElement("#first-name");
        Enter(page, "input[name='User.FirstName']", "Annette");
        Enter(page, "input[name='User.Email']", "annette@example.org");
        // Centres is ticked next to the existing User role, giving User then Centres.
        ChooseRoles(page, "Centres");
        Click(page, () => page.Find(".list-group"), "Save");
        page.WaitForAssertion(() => Assert.EndsWith("admin/manage-users", CurrentUri));

        // A fresh render loads the user again, so the fields show saved values and not ones left
        // in the first component.
        var again = Render<EditUser>(p => p.Add(e => e.UserId, user.UserId.ToString()));
        again.WaitForAssertion(() => Assert.Equal("Annette", again.Find("#first-name").GetAttribute("value")));
        // The e-mail is read as the form's second input.
        Assert.Equal("annette@example.org", again.FindAll("input")[1].GetAttribute("value"));
        Assert.Equal(new[] { "User", "Centres" }, user.Roles);
    }

    [Fact]
    public void RolesUntickedToNoneAndTickedAgainHoldOnlyTheNewRole()
    {
        var user = AddUser("retitled", "User");
        SignInAsAdmin();
        var page = Render<EditUser>(p => p.Add(e => e.UserId, user.UserId.ToString()));
        // Waiting for the picker value makes sure the user's current role has loaded before it is
        // unticked.
        page.WaitForAssertion(() => Assert.Equal("User", page.FindComponent<BootstrapSelectMulti>().Instance.Value));
        var picker = page.FindComponent<BootstrapSelectMulti>();
        // Passing false unticks User, leaving no role selected.
        picker.InvokeAsync(() => picker.Instance.DataChanged(picker.Instance.Options.FindIndex(o => o.Id == "User"), false)).GetAwaiter().GetResult();
        ChooseRoles(page, "Centres");
        // After ticking Centres the value holds that role alone, with no trace of User.
        Assert.Equal("Centres", picker.Instance.Value);
    }

    [Fact]
    public void EntityPermissionsSavedForARoleGiveItsUsersThatPermission()
    {
        var reader = AddUser("reader", "User");
        SignInAsAdmin();
        var messages = Render<Messages>();
        var page = Render<EditEntityPermissions>();
        var userRole = Store.FindRole("User").RoleId.ToString();
        // Choosing a role loads its permissions; the select's value is the role id.
        Act(page, () => page.Find("select[name=role]").Change(userRole));
        page.WaitForAssertion(() => Assert.Contains("Permissions for role User", page.Markup));

        // The primary button opens the modal where one permission is entered.
        Act(page, () => page.Find("button.btn-primary").Click());
        Enter(page, "#permission-entity", ActionsEntityId.ToString());
        Enter(page, "#permission-type", PermissionTypeId.Modify.ToString());
        Act(page, () => page.Find(".modal form").Submit());
        Assert.Contains("Modify", Row(page, "Actions").TextContent);
        // The new row shows in the table at once, but the store is unchanged until Save.
        Assert.False(Store.CanModify(reader, ActionsEntityId));

        Click(page, () => page.Find(".list-group"), "Save");
        messages.WaitForAssertion(() => Assert.Contains("Permissions for role User saved", messages.Markup));
        // Saving for the role gives its existing users the permission, so a user added before the
        // save can now modify.
        Assert.True(Store.CanModify(reader, ActionsEntityId));
    }

    [Fact]
    public void PermissionIsTheWidestOfTheUsersRolesAndFullForAdminsAndEveryUserViewsTheActions()
    {
        var entityId = Guid.NewGuid();
        // Builds a one-entry permission list for entityId with the given type id.
        var setting = (Guid type) => new List<EntityPermissionSetting> { new() { EntityId = entityId.ToString(), PermissionTypeId = type.ToString() } };
        Store.EntityPermissions[Store.FindRole("User").RoleId] = setting(PermissionTypeId.View);
        Store.EntityPermissions[Store.FindRole("EV").RoleId] = setting(PermissionTypeId.Modify);

        // A Learner has no setting and gets null; with View from User and Modify from EV the wider
        // Modify wins; the admin gets Modify without a setting.
        Assert.Null(Store.EntityPermission(AddUser("nobody", "Learner"), entityId));
        Assert.Equal(PermissionTypeId.View, Store.EntityPermission(AddUser("viewer", "User"), entityId));
        Assert.Equal(PermissionTypeId.Modify, Store.EntityPermission(AddUser("both", "User", "EV"), entityId));
        Assert.Equal(PermissionTypeId.Modify, Store.EntityPermission(Store.FindUser(AdminName), entityId));
        // Another entity gives null, while the actions entity is viewable even by the Learner with
        // no settings at all.
        Assert.Null(Store.EntityPermission(AddUser("viewer2", "User"), Guid.NewGuid()));
        Assert.Equal(PermissionTypeId.View, Store.EntityPermission(Store.FindUser("nobody"), ActionsEntityId));
    }

    [Fact]
    public async Task SavingPermissionsRefusesTwoForOneEntityAndUnknownTypes()
    {
        SignInAsAdmin();
        // Posts straight to the API with the role id in the route, bypassing the page.
        var route = $"api/entity-permissions/{Store.FindRole("User").RoleId}";
        var twice = new[] { PermissionTypeId.View, PermissionTypeId.Modify }
            .Select(t => new EntityPermissionSetting { EntityId = ActionsEntityId.ToString(), PermissionTypeId = t.ToString() }).ToList();
        var unknown = new List<EntityPermissionSetting> { new() { EntityId = ActionsEntityId.ToString(), PermissionTypeId = Guid.NewGuid().ToString() } };

        // Each list is refused on its own: one gives the same entity both View and Modify, the
        // other a type id that is a fresh GUID.
        foreach (var permissions in new[] { twice, unknown })
        {
            var result = await (await Http.PostAsJsonAsync(route, new { Permissions = permissions })).Content.ReadFromJsonAsync<Governance.ViewModel.ActionResultViewModel>();
            Assert.False(result.OK);
        }

        // Neither refused post stored anything for any role.
        Assert.Empty(Store.EntityPermissions);
    }

    [Fact]
    public void UserReportListsEachUserWithRolesAndLastAccess()
    {
        AddUser("never", "Learner");
        SignInAsAdmin();
        var page = Render<UserReport>();
        // Exactly two rows: the added user and the admin.
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".rz-data-row").Count));
        var admin = page.FindAll(".rz-data-row").Single(r => r.TextContent.Contains(AdminName));
        // Roles are listed comma-separated, and last access is shown as a short date.
        Assert.Contains("GA, Admin", admin.TextContent);
        Assert.Contains(Store.FindUser(AdminName).LastAccess.Value.ToString("d"), admin.TextContent);
    }

    [Fact]
    public void GaSupportToolsSetsMfaForAllUsersSoTheNextSignInAsksForAToken()
    {
        AddUser("plain", "User");
        SignInAsAdmin();
        var page = Render<Governance.Web.Client.Pages.GAAdmin.GaSupportTools>();
        Click(page, () => page.Find(".ga-actions-panel"), "Set MFA Enabled for all users");
        // Every user, the admin included, ends up with Email as MFA type.
        page.WaitForAssertion(() => Assert.All(Store.Users, u => Assert.Equal("Email", u.MfaType)));

        // The next sign-in stops at the token step and a token mail is sent to that user.
        SubmitSignIn("plain", Password).WaitForElement("#token");
        Assert.Contains(Store.SentEmails, e => e.SentTo == "plain@example.org" && e.Template == "MfaToken");
    }

    [Fact]
    public void EmailAuditShowsTheSentEmailsAndItsBodyAndRecordsAResend()
    {
        // Two recipients joined by a semicolon are shown in the audit row joined by a comma and
        // space.
        Store.SendEmail("ann@example.org;bob@example.org", "NewUser", "Welcome", "<p>Hello <b>Ann</b></p>");
        SignInAsAdmin();
        var page = Render<EmailAudit>();
        page.WaitForAssertion(() => Assert.Contains("ann@example.org, bob@example.org", page.Find(".rz-data-row").TextContent));

        // Clicking a row opens the modal with the body rendered as HTML.
        Act(page, () => page.Find(".rz-data-row").Click());
        page.WaitForAssertion(() => Assert.Contains("<b>Ann</b>", page.Find(".modal").InnerHtml));
        // The last input in the modal is taken as the recipient field.
        Act(page, () => page.FindAll(".modal input").Last().Change("carol@example.org"));
        Act(page, () => page.FindAll(".modal button").Single(b => b.TextContent == "Resend Email").Click());

        // The resend is recorded as a second e-mail with the new recipient but the first subject
        // and body.
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".rz-data-row").Count));
        var resent = Store.SentEmails.Last();
        Assert.Equal(("carol@example.org", "Welcome", "<p>Hello <b>Ann</b></p>"), (resent.SentTo, resent.Subject, resent.AdditionalInformation["Body"]));
    }

    [Fact]
    public void AForgottenPasswordIsResetOnceThroughTheMailedLink()
    {
        var messages = Render<Messages>();
        var login = Render<Login>();
        Act(login, () => login.Find("#forgot-password").Click());
        Act(login, () => login.Find("#forgot-username").Change(AdminName));
        Act(login, () => login.Find("form").Submit());
        messages.WaitForAssertion(() => Assert.Contains("link to reset the password has been sent", messages.Markup));
        var link = Store.SentEmails.Single(e => e.Template == "PasswordReset").AdditionalInformation["Body"];
        // The token is the 32 characters right after resetToken= in the mailed body.
        var token = link.Split("resetToken=")[1][..32];

        // The same link is used twice: the first reset succeeds and returns to /login, the second
        // must be refused.
        for (var i = 0; i < 2; i++)
        {
            // Login reads the token from the current URI, so navigation comes before each render.
            Services.GetRequiredService<NavigationManager>().NavigateTo($"login?resetToken={token}");
            var reset = Render<Login>();
            Enter(reset, "#new-password", "Another!9");
            Enter(reset, "#confirm-password", "Another!9");
            Act(reset, () => reset.Find("form").Submit());
            if (i == 0)
            {
                reset.WaitForAssertion(() => Assert.EndsWith("/login", CurrentUri));
            }
        }

        messages.WaitForAssertion(() => Assert.Contains("The reset link is not valid or has already been used", messages.Markup));
        // Navigating to login without a token gives an ordinary sign-in form for the new password.
        Services.GetRequiredService<NavigationManager>().NavigateTo("login");
        SubmitSignIn(AdminName, "Another!9").WaitForAssertion(() => Assert.Equal(AdminName, Principal.Value.Principal?.Name));
    }

    [Fact]
    public void FiveWrongPasswordsLockTheUserOutAndMailTheUser()
    {
        var user = AddUser("guesser", "User");
        var messages = Render<Messages>();
        // Four failures do not lock the user, and a correct sign-in still succeeds.
        for (var i = 0; i < 4; i++)
        {
            SubmitSignIn("guesser", "wrong");
        }

        SubmitSignIn("guesser", Password).WaitForAssertion(() => Assert.NotNull(Principal.Value.Principal));
        Assert.False(user.IsLocked);
        // Five failures in a row lock the user.
        for (var i = 0; i < 5; i++)
        {
            SubmitSignIn("guesser", "wrong");
        }

        messages.WaitForAssertion(() => Assert.True(user.IsLocked));
        // Once the user is locked, even the right password is refused.
        SubmitSignIn("guesser", Password);
        messages.WaitForAssertion(() => Assert.Contains("This user is locked out", messages.Markup));
        Assert.Contains(Store.SentEmails, e => e.SentTo == user.Email && e.Template == "UserLocked");
    }

    [Fact]
    public async Task AdminRoutesRefuseOtherUsersAndNoAdminDeletesThemself()
    {
        AddUser("plain", "User");
        SubmitSignIn("plain", Password).WaitForAssertion(() => Assert.NotNull(Principal.Value.Principal));
        // A plain user gets 403 from both the admin and the GA admin API routes.
        Assert.Equal(HttpStatusCode.Forbidden, (await Http.GetAsync("api/admin/users/roles")).StatusCode);
        Assert.Equal(HttpStatusCode.Forbidden, (await Http.PostAsync("api/gaadmin/setmfaforallusers", null)).StatusCode);

        SignInAsAdmin();
        // An admin's request to delete their own account returns OK false, and the user remains.
        var result = await (await Http.DeleteAsync($"api/admin/users/delete/{Store.FindUser(AdminName).UserId}")).Content.ReadFromJsonAsync<Governance.ViewModel.ActionResultViewModel>();
        Assert.False(result.OK);
        Assert.NotNull(Store.FindUser(AdminName));
    }

    [Fact]
    public void UserFormRulesAskForMatchingPasswordsOnlyForANewUserAValidEmailAndARole()
    {
        var validator = new UserEditViewModelValidator();
        var user = new UserEditViewModel
        {
            FirstName = "Ann", LastName = "Lee", Email = "ann@example.org, ann@example.com", RoleId = new() { "User" },
            Password = "a", Password2 = "A"
        };
        // Without a UserId the user counts as new, and passwords differing only in case fail the
        // match; two addresses joined by a comma pass the e-mail rule.
        Assert.Equal(new[] { "Passwords must match" }, validator.Validate(user).Errors.Select(e => e.ErrorMessage));

        // Setting a UserId makes the user existing, so the password match no longer applies and
        // the same model is valid.
        user.UserId = Guid.NewGuid();
        Assert.True(validator.Validate(user).IsValid);

        user.Email = "ann@example.org;bad";
        user.RoleId.Clear();
        // A semicolon list with one bad part fails the e-mail rule, and an empty role list fails
        // the role rule, in that order.
        Assert.Equal(new[] { "Email provided is not valid", "Specify at least one role" }, validator.Validate(user).Errors.Select(e => e.ErrorMessage));
    }

    [Fact]
    public void ResetAndPermissionRulesNeedEveryValue()
    {
        // A 256-character user name is refused.
        Assert.False(new ForgotPasswordViewModelValidator().Validate(new ForgotPasswordViewModel { UserName = new string('a', 256) }).IsValid);
        Assert.False(new UserPasswordResetRequestViewModelValidator().Validate(new UserPasswordResetRequestViewModel { NewPassword = "a", ConfirmPassword = "b" }).IsValid);
        // A setting with no PermissionTypeId is invalid.
        Assert.False(new EntityPermissionSettingValidator().Validate(new EntityPermissionSetting { EntityId = ActionsEntityId.ToString() }).IsValid);
    }
}
