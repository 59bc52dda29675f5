/*
 * Tests the records pages, forms and endpoints of the Actions entity against the test server and
 * its store. Most tests sign in as the admin, create actions through the new-record API, render a
 * page such as EntityRecords or the record page, act on it and then read the store or the markup.
 * Others drive the API directly, to check permissions, printing, export and locks, or render a
 * component without a user, to check how it reports a failed call. Pages with a chart need the
 * Radzen.createChart JS call answered with a size before they render.
 */
using System.Net.Http.Json;
using Bunit;
using Governance.ViewModel;
using Governance.ViewModel.Charts;
using Fluxor;
using Governance.Web.Client.Store.Principal;
using Governance.ViewModel.Records;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Pages.Records;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Governance.Tests;

public class RecordsTests : ClientContext
{
    /// <summary>
    /// Actions records are created without saving an entity first, so the server already knows this
    /// entity.
    /// </summary>
    private static readonly Guid Actions = Guid.Parse("a0c1d2e3-0000-4000-8000-00000000ac71");
    /// <summary>
    /// Open and Done are option ids of the Actions entity's single dropdown; the export shows
    /// Open's text as "Open".
    /// </summary>
    private const string Open = "a0c1d2e3-0000-4000-8000-0000000000a1";

    /// <summary>
    /// The current address, used to check where a page navigated after saving.
    /// </summary>
    private string CurrentUri => Services.GetRequiredService<NavigationManager>().Uri;


    private const string Done = "a0c1d2e3-0000-4000-8000-0000000000a3";

    /// <summary>
    /// Creates an action through the server as the signed-in user.
    /// </summary>
    private Guid CreateAction(string title, string status, string allocatedTo = null)
    {
        // Single expects exactly one text, one user and one dropdown field on the blank record. A
        // null allocatedTo leaves the record unallocated.
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={Actions}").Result;
        record.TextFields.Single().Value = title;
        record.UserFields.Single().Value = allocatedTo;
        record.DropDownFields.Single().Value = status;
        var result = Http.PostAsJsonAsync("api/newrecord", record).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result;
        return result.Result.Id;
    }

    /// <summary>
    /// Read from the store, not through the API, so a test sees what was saved.
    /// </summary>
    private List<RecordEditViewModel> StoredActions => Store.Records.Where(r => r.EntityId == Actions).ToList();

    /// <summary>
    /// Matches only anchors with class list-group-item, and only when their whole text equals the
    /// label.
    /// </summary>
    private static void Click<T>(IRenderedComponent<T> page, string text) where T : IComponent =>
        Act(page, () => page.FindAll("a.list-group-item").First(a => a.TextContent == text).Click());

    [Fact]
    public void NewRecordIsCreatedFromTheTypedValuesAndRefusedWhileAMandatoryFieldIsEmpty()
    {
        SignIn();
        // Sets the address to the new-record route before the page renders, as if it had been
        // opened there.
        Services.GetRequiredService<NavigationManager>().NavigateTo($"entity/{Actions}/newrecord");
        var page = Render<AddEntityRecord>(p => p.Add(x => x.EntityId, Actions.ToString()));
        page.WaitForElement("input.rz-textbox");

        Click(page, "Create");
        // Create with the mandatory title empty is refused on the page, and nothing is stored.
        page.WaitForAssertion(() => Assert.Contains("must not be empty", page.Markup));
        Assert.Empty(StoredActions);

        Act(page, () => page.Find("input.rz-textbox").Change("Publish the minutes"));
        // The status dropdown is set by invoking the FieldChanged callback of the first
        // GaDropdownInput, not through the DOM.
        var status = page.FindComponents<GA.Shared.UI.Blazor.GaDropdownInput<Governance.ViewModel.ListItemString, string>>().First();
        page.InvokeAsync(() => status.Instance.FieldChanged.InvokeAsync(Open));
        Click(page, "Create and close");

        // "Create and close" saves and then navigates to the entity's records list.
        page.WaitForAssertion(() => Assert.EndsWith($"entity/{Actions}/records", CurrentUri));
        var record = Assert.Single(StoredActions);
        Assert.Equal("Publish the minutes", record.TextFields.Single().Value);
        Assert.Equal(Open, record.DropDownFields.Single().Value);
        // The creator is AdminName, the user SignIn() signs in by default.
        Assert.Equal(AdminName, record.CreatedBy);
    }

    [Fact]
    public void RecordsListShowsTheRecordsFiltersThemByAChartSliceAndDeletesOneOnConfirm()
    {
        SignIn();
        CreateAction("Publish the minutes", Open);
        var done = CreateAction("Book the room", Done);

        // The chart measures itself through the browser.
        JSInterop.Setup<Radzen.Blazor.Rendering.Rect>("Radzen.createChart", _ => true).SetResult(new Radzen.Blazor.Rendering.Rect { Width = 300, Height = 200 });
        // Two actions, one per status, so the chart has a slice for each.
        var page = Render<EntityRecords>(p => p.Add(x => x.EntityId, Actions.ToString()));
        page.WaitForAssertion(() => Assert.Contains("Book the room", page.Markup));
        Assert.Contains("Publish the minutes", page.Markup);

        var chart = page.WaitForComponent<Governance.Web.Client.Pages.GaPieChart>();
        // The chart counts records per option of the Status field; the Done slice counts the one
        // action created with Done.
        Assert.Equal("Status", chart.Instance.ChartTitle);
        var doneSlice = chart.Instance.DataPoints.Single(p => p.FilterValue == Done);
        Assert.Equal(1, doneSlice.PointValue);
        // Clicking a slice filters the list to that option, so only the Done action remains.
        page.InvokeAsync(() => chart.Instance.OnSeriesClick.InvokeAsync(new Radzen.SeriesClickEventArgs { Data = doneSlice }));
        page.WaitForAssertion(() =>
        {
            Assert.DoesNotContain("Publish the minutes", page.Markup);
            Assert.Contains("Book the room", page.Markup);
        });

        // The first Delete in the filtered list belongs to the one Done action, and only Confirm
        // carries out the delete.
        Act(page, () => page.FindAll("a").First(a => a.TextContent == "Delete").Click());
        Act(page, () => page.FindAll("button").First(b => b.TextContent == "Confirm").Click());
        page.WaitForAssertion(() => Assert.DoesNotContain(StoredActions, r => r.RecordId == done));
        Assert.Single(StoredActions);
        // The deletion is audited under the deleted record's id.
        Assert.Contains(Store.AuditTrail, a => a.ObjectId == done && a.ChangeType == Governance.Utilities.Constants.Audit.AuditChangeType.Deleted);
    }

    [Fact]
    public void TheRecordsGridShowsAPageOfRowsAndThePagerMovesToTheNext()
    {
        SignIn();
        // Eleven records, so a page size of 10 leaves exactly one row for page 2.
        for (var i = 1; i <= 11; i++)
        {
            CreateAction($"Action {i}", Open);
        }

        JSInterop.Setup<Radzen.Blazor.Rendering.Rect>("Radzen.createChart", _ => true).SetResult(new Radzen.Blazor.Rendering.Rect { Width = 300, Height = 200 });
        var page = Render<EntityRecords>(p => p.Add(x => x.EntityId, Actions.ToString()));
        // With the default page size all eleven rows fit on one page.
        page.WaitForAssertion(() => Assert.Equal(11, page.FindAll(".grid tbody tr").Count));
        Act(page, () => page.Find("select[name=page-size]").Change("10"));
        page.WaitForAssertion(() => Assert.Equal(10, page.FindAll(".grid tbody tr").Count));
        Act(page, () => page.FindAll(".page-link").First(a => a.TextContent == "2").Click());
        page.WaitForAssertion(() => Assert.Single(page.FindAll(".grid tbody tr")));
        // int.MaxValue as the page size brings all eleven rows back on one page.
        Act(page, () => page.Find("select[name=page-size]").Change(int.MaxValue.ToString()));
        page.WaitForAssertion(() => Assert.Equal(11, page.FindAll(".grid tbody tr").Count));
    }

    [Fact]
    public void AStatusInTheAddressFiltersTheListByTheColumnGiven()
    {
        SignIn();
        CreateAction("Publish the minutes", Open);
        CreateAction("Book the room", Done);
        // The Status field's id, read from the stored entity, is what the address's columnId
        // names.
        var status = Store.FindEntity(Actions).Fields.Single(f => f.FieldName == "Status").FieldId;
        JSInterop.Setup<Radzen.Blazor.Rendering.Rect>("Radzen.createChart", _ => true).SetResult(new Radzen.Blazor.Rendering.Rect { Width = 300, Height = 200 });

        // With columnId naming the Status column and status the Done option id, the list opens
        // filtered to the one Done action.
        Services.GetRequiredService<NavigationManager>().NavigateTo($"entity/{Actions}/records?columnId={status}&status={Done}");
        var page = Render<EntityRecords>(p => p.Add(x => x.EntityId, Actions.ToString()));
        page.WaitForAssertion(() => Assert.Single(page.FindAll(".grid tbody tr")));
        Assert.Contains("Book the room", page.Find(".grid tbody").TextContent);
    }

    [Fact]
    public void RecordIsLoadedChangedAndSavedAndAnActionIsAddedLinkedToIt()
    {
        SignIn();
        var id = CreateAction("Publish the minutes", Open);

        var page = RecordPage(id);
        // The record page shows the stored title in its text box.
        page.WaitForAssertion(() => Assert.Equal("Publish the minutes", page.Find("input.rz-textbox").GetAttribute("value")));

        Act(page, () => page.Find("input.rz-textbox").Change("Publish the approved minutes"));
        Click(page, "Save");
        // Save writes the new title to the store.
        page.WaitForAssertion(() => Assert.Equal("Publish the approved minutes", Store.FindRecord(id).TextFields.Single().Value));
        // The audit entry keeps both the previous and the new value of the changed field.
        page.WaitForAssertion(() => Assert.Contains(Store.AuditTrail, a => a.ObjectId == id && a.Values.Any(v => v.PreviousValue == "Publish the minutes" && v.Value == "Publish the approved minutes")));

        // Records calls to the JS function "open" so the address it is given can be checked.
        var open = JSInterop.SetupVoid("open", _ => true);
        Click(page, "Add action");
        // "Add action" opens the new-record route of Actions with PrePopLinks set to the current
        // record's id.
        page.WaitForAssertion(() => Assert.Equal($"/entity/{Actions}/newrecord?PrePopLinks={id}", open.Invocations.Single().Arguments[0]));

        // The new action's page links the new record to the one it came from.
        Services.GetRequiredService<NavigationManager>().NavigateTo($"entity/{Actions}/newrecord?PrePopLinks={id}");
        // A new-record page opened at that address.
        var add = Render<AddEntityRecord>(p => p.Add(x => x.EntityId, Actions.ToString()));
        Act(add, () => add.Find("input.rz-textbox").Change("Send the minutes to the board"));
        var status = add.FindComponents<GA.Shared.UI.Blazor.GaDropdownInput<Governance.ViewModel.ListItemString, string>>().First();
        add.InvokeAsync(() => status.Instance.FieldChanged.InvokeAsync(Open));
        Click(add, "Create");
        add.WaitForAssertion(() => Assert.Equal(2, StoredActions.Count));
        // The new action is the stored action whose id differs from the first record's.
        var action = StoredActions.Single(r => r.RecordId != id).RecordId.Value;
        // The first record ends up linked to the new action alone.
        add.WaitForAssertion(() => Assert.Equal(new[] { action }, Store.LinkedRecordIds(id)));
    }

    [Fact]
    public void TheFieldsOfAReadOnlyGroupCannotBeChangedWhenItIsTheOnlyGroup()
    {
        SignIn();
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={Actions}").Result;
        // The blank record's only field group is made read-only before the form renders.
        record.FieldGroups.Single().Readonly = true;

        var form = Render<Governance.Web.Components.EntityRecordEditForm>(p => p.Add(x => x.Record, record));
        // The group's text input is rendered disabled.
        form.WaitForAssertion(() => Assert.True(form.Find("input.rz-textbox").HasAttribute("disabled")));
    }

    [Fact]
    public void AFailedParentRecordSearchIsShownAsAnError()
    {
        // Without a signed-in user the server answers 401.
        var messages = Render<Governance.Web.Client.Shared.Messages>();
        // The record is built by the store with neither a stored record nor a user.
        var form = Render<Governance.Web.Components.EntityRecordEditForm>(p => p.Add(x => x.Record, Store.BuildRecord(Store.FindEntity(Actions), null, null)));
        form.InvokeAsync(() => form.Instance.OnSearchParentRecords("minutes"));
        // The failed search of parent records is shown as the generic error message.
        messages.WaitForAssertion(() => Assert.Contains("Error occurred during this operation", messages.Markup));
    }

    [Fact]
    public void AFailedFieldListForTheExportIsShownAsAnErrorAndHidesTheSpinner()
    {
        // Without a signed-in user the server answers 401.
        var messages = Render<Governance.Web.Client.Shared.Messages>();
        var export = Render<Governance.Web.Components.Components.Modals.AdvancedExportOptionsModal>();
        export.InvokeAsync(() => export.Instance.Open(Actions));
        messages.WaitForAssertion(() => Assert.Contains("Error occurred during this operation", messages.Markup));
        // After the failed request the spinner state is left hidden.
        Assert.False(Services.GetRequiredService<IState<Governance.Web.Components.Store.Spinner.SpinnerState>>().Value.Show);
    }

    [Fact]
    public void AnImageFieldsPictureIsUploadedOnTheRecordPageSavedAndCleared()
    {
        SignIn();
        // The Actions entity gets an image field, "Photo", saved through the entity API into the
        // group of its first field.
        var entity = Http.GetFromJsonAsync<Governance.ViewModel.ManageEntities.EntityEditViewModel>($"api/entity/{Actions}").Result;
        entity.Fields.Add(new Governance.ViewModel.ManageEntities.EntityFieldEditViewModel { FieldName = "Photo", DataTypeId = Governance.ViewModel.Constants.DataTypes.Image.ToString(), FieldGroupId = entity.Fields.First().FieldGroupId });
        Http.PostAsJsonAsync("api/entity", entity).Result.EnsureSuccessStatusCode();
        // The action is created after the entity change, so it has the image field.
        var id = CreateAction("Fit new signs", Open);

        var page = RecordPage(id);
        // Uploads four bytes as a PNG file through the page's InputFile component.
        page.WaitForComponent<Microsoft.AspNetCore.Components.Forms.InputFile>().UploadFiles(InputFileContent.CreateFromBinary(new byte[] { 137, 80, 78, 71 }, "sign.png", contentType: "image/png"));
        // A preview image appears before anything is saved.
        page.WaitForElement(".record-file-upload img");
        Click(page, "Save");
        // Save stores the bytes under a Guid, and the record's image field holds that Guid as a
        // string.
        page.WaitForAssertion(() => Assert.Equal(new byte[] { 137, 80, 78, 71 }, Store.RecordImages[Guid.Parse(Store.FindRecord(id).ImageFields.Single().Value)].Bytes));

        // The upload's button clears the picture; after Save the image field's value is null.
        Act(page, () => page.Find(".record-file-upload button").Click());
        Click(page, "Save");
        page.WaitForAssertion(() => Assert.Null(Store.FindRecord(id).ImageFields.Single().Value));
    }

    [Fact]
    public void TheRecordFormShowsTheRecordsLinks()
    {
        SignIn();
        var id = CreateAction("Approve the budget", Open);
        // Each loop step creates an action and links it to the first through the add-link
        // endpoint.
        foreach (var title in new[] { "Order the chairs", "Book the hall" })
        {
            Http.PostAsJsonAsync($"api/linked-entities/add?recordId={id}", new Governance.ViewModel.LinkedEntities.AddLinkedEntityViewModel { Id = CreateAction(title, Open), EntityTypeId = Actions }).Result.EnsureSuccessStatusCode();
        }

        var page = RecordPage(id);
        // The form shows each linked record's title in an anchor right after a field-name label.
        // Order() sorts the titles, so the check does not depend on the order they are shown in.
        page.WaitForAssertion(() => Assert.Equal(new[] { "Book the hall", "Order the chairs" }, page.FindAll("label.field-name + a").Select(a => a.TextContent).Order()));
    }

    [Fact]
    public void AnonymousVisitorFillsTheOpenFieldsAndSubmitsANewRecord()
    {
        // Rendered with no signed-in user.
        var page = Render<AnonymousRecordComponent>(p => p.Add(x => x.EntityId, Actions));
        page.WaitForElement("input.rz-textbox");
        // No dropdown input is rendered on the anonymous form.
        Assert.Empty(page.FindComponents<GA.Shared.UI.Blazor.GaDropdownInput<Governance.ViewModel.ListItemString, string>>());

        Act(page, () => page.Find("button.btn-primary").Click());
        // Submitting the empty form is refused on the page.
        page.WaitForAssertion(() => Assert.Contains("must not be empty", page.Markup));

        Act(page, () => page.Find("input.rz-textbox").Change("The car park lights are out"));
        Act(page, () => page.Find("button.btn-primary").Click());
        page.WaitForAssertion(() => Assert.Contains("Your Form has been submitted successfully!", page.Markup));
        var record = Assert.Single(StoredActions);
        Assert.Equal("The car park lights are out", record.TextFields.Single().Value);
        // The record is stored with "Anonymous" as its creator.
        Assert.Equal("Anonymous", record.CreatedBy);
    }

    [Fact]
    public void PrintShowsOnlyTheFieldGroupsTheUserMaySeeAndExportGivesTheChosenFieldsInOrder()
    {
        SignIn();
        var entity = Store.FindEntity(Actions);
        // A group whose only permission gives the Admin role Modify; the entity's Description
        // field is moved into it below.
        var restricted = new Governance.ViewModel.ManageEntities.EntityFieldGroupEditViewModel
        {
            FieldGroupId = Guid.NewGuid(),
            FieldGroupName = "Board only",
            Permissions = new() { new() { RoleId = Store.Roles.Single(r => r.RoleName == "Admin").RoleId.ToString(), PermissionTypeId = Governance.Utilities.Constants.PermissionTypeId.Modify.ToString() } }
        };
        // The stored entity is changed in the store, not through the API.
        entity.FieldGroups.Add(restricted);
        entity.Fields.Single(f => f.FieldName == "Description").FieldGroupId = restricted.FieldGroupId.ToString();
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={Actions}").Result;
        record.TextFields.Single().Value = "Review the budget";
        record.DropDownFields.Single().Value = Open;
        record.RichTextFields.Single().Value = "<p>Confidential figures</p>";
        // The saved record's description, in the restricted group, holds the confidential text.
        var id = Http.PostAsJsonAsync("api/newrecord", record).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result.Result.Id;
        // A user with the User role only, so the restricted group's permission does not apply to
        // them.
        var clerk = new Governance.Api.Store.StoredUser { UserId = Guid.NewGuid(), UserName = "clerk", FirstName = "Carl", LastName = "Clerk", Roles = { "User" } };
        Store.Users.Add(clerk);

        // The print endpoint answers with a PDF read as a string; the admin's copy contains the
        // restricted group's text.
        var asAdmin = Http.GetStringAsync($"api/records/print?recordId={id}").Result;
        Assert.StartsWith("%PDF", asAdmin);
        Assert.Contains("Confidential figures", asAdmin);
        // Printed as the User-role user, the record keeps its title but loses both the restricted
        // group's name and its content.
        var asClerk = Http.GetStringAsync($"api/records/print?recordId={id}&printAsUserId={clerk.UserId}").Result;
        Assert.Contains("Review the budget", asClerk);
        Assert.DoesNotContain("Confidential figures", asClerk);
        Assert.DoesNotContain("Board only", asClerk);

        // Sorting the names descending puts Title before Status, so the ids are passed as Title,
        // then Status.
        var fields = entity.Fields.Where(f => f.FieldName is "Status" or "Title").OrderByDescending(f => f.FieldName).Select(f => f.FieldId);
        var csv = Http.GetStringAsync($"api/records/export?entityId={Actions}&fieldIds={string.Join(",", fields)}").Result;
        // The CSV keeps that order in its header and values. Any leading byte-order mark and
        // surrounding white space are trimmed before the split into lines.
        Assert.Equal(new[] { "Title,Status", "Review the budget,Open" }, csv.TrimStart('\uFEFF').Trim().Split('\n'));
    }

    [Fact]
    public void AnAdminLocksAFieldGroupOfOneRecordForARoleWhichThenOnlyReadsIt()
    {
        SignIn();
        var entity = Store.FindEntity(Actions);
        // A second group, "Minutes", takes the entity's Description field.
        var minutes = new Governance.ViewModel.ManageEntities.EntityFieldGroupEditViewModel { FieldGroupId = Guid.NewGuid(), FieldGroupName = "Minutes", FieldGroupOrder = 1 };
        entity.FieldGroups.Add(minutes);
        entity.Fields.Single(f => f.FieldName == "Description").FieldGroupId = minutes.FieldGroupId.ToString();
        var id = CreateAction("Publish the minutes", Open);
        // A user with the User role only.
        var clerk = new Governance.Api.Store.StoredUser { UserId = Guid.NewGuid(), UserName = "clerk", Roles = { "User" } };
        Store.Users.Add(clerk);

        var page = RecordPage(id);
        // The group's element id is the lowercase form of its Guid; its action icon opens the
        // group's lock settings.
        Act(page, () => page.Find($"[id='{minutes.FieldGroupId.ToString().ToLower()}'] .action-icon").Click());
        var userLock = page.WaitForComponents<GA.Shared.UI.Blazor.GaCheckboxInput>().Single(c => c.Instance.Label == "User: locked");
        // The "User: locked" checkbox locks the group for the User role, set through its
        // FieldChanged callback.
        page.InvokeAsync(() => userLock.Instance.FieldChanged.InvokeAsync(true));
        Act(page, () => page.FindAll("button").First(b => b.TextContent == "Save").Click());

        // Save stores the permissions on the one record.
        page.WaitForAssertion(() => Assert.NotEmpty(Store.FindRecord(id).RecordFieldGroupPermissions));
        // Built for the User-role user, only the locked group is read-only; the Default group
        // stays editable.
        var asClerk = Store.BuildRecord(entity, Store.FindRecord(id), clerk);
        Assert.True(asClerk.FieldGroups.Single(g => g.Name == "Minutes").Readonly);
        Assert.False(asClerk.FieldGroups.Single(g => g.Name == "Default").Readonly);
        // For the admin the locked group stays editable.
        Assert.False(Store.BuildRecord(entity, Store.FindRecord(id), Store.FindUser(AdminName)).FieldGroups.Single(g => g.Name == "Minutes").Readonly);
    }

    [Fact]
    public void MyListShowsOnlyTheRecordsAllocatedToTheSignedInUser()
    {
        SignIn();
        // Only the first action is allocated to the signed-in admin.
        CreateAction("Chase the auditors", Open, AdminName);
        CreateAction("Book the room", Open);
        JSInterop.Setup<Radzen.Blazor.Rendering.Rect>("Radzen.createChart", _ => true).SetResult(new Radzen.Blazor.Rendering.Rect { Width = 300, Height = 200 });

        // mylist=true with filter=true opens the list filtered to the records allocated to the
        // signed-in user.
        Services.GetRequiredService<NavigationManager>().NavigateTo($"entity/{Actions}/records?mylist=true&filter=true");
        var page = Render<EntityRecords>(p => p.Add(x => x.EntityId, Actions.ToString()));
        page.WaitForAssertion(() => Assert.Contains("Chase the auditors", page.Markup));
        Assert.DoesNotContain("Book the room", page.Markup);
        // The allocation column's filter select is preset to the admin: the option whose value
        // equals the select's value shows AdminName.
        var filter = page.FindAll("thead th").First(th => th.TextContent.StartsWith("Currently Allocated To")).QuerySelector("select");
        Assert.Equal(AdminName, filter.QuerySelector($"option[value='{filter.GetAttribute("value")}']").TextContent);

        // A sort reloads the list through the kept filter.
        Act(page, () => page.FindAll("thead th").First(th => th.TextContent == "Title").QuerySelector("span.oi").Click());
        // The caret-top icon marks the Title column as sorted.
        page.WaitForAssertion(() => Assert.NotNull(page.Find("thead span.oi-caret-top")));
        // After the sort the list still holds only the allocated action, so the filter was kept.
        page.WaitForAssertion(() => Assert.Single(page.FindAll(".grid tbody tr")));
        Assert.Contains("Chase the auditors", page.Find(".grid tbody").TextContent);
    }

    [Fact]
    public void ARoleSeesAndChangesOnlyTheEntitiesItsPermissionsAllowAndEveryUserReadsTheActions()
    {
        // The reader has the User role, which no entity permission covers yet.
        AddUser("reader", "User");
        var risks = Guid.NewGuid();
        // A second entity, added to the store without any permissions.
        Store.Entities.Add(new Governance.ViewModel.ManageEntities.EntityEditViewModel { EntityId = risks, EntityName = "Risks", Fields = new(), FieldGroups = new() });
        SignIn("reader", Password);

        // The landing page: the Actions list of a user that no role gives any entity.
        JSInterop.Setup<Radzen.Blazor.Rendering.Rect>("Radzen.createChart", _ => true).SetResult(new Radzen.Blazor.Rendering.Rect { Width = 300, Height = 200 });
        Services.GetRequiredService<NavigationManager>().NavigateTo($"entity/{Actions}/records?mylist=true&filter=true");
        var page = Render<EntityRecords>(p => p.Add(x => x.EntityId, Actions.ToString()));
        // The reader's list is empty, as no actions exist yet.
        page.WaitForAssertion(() => Assert.Contains("No records found", page.Markup));

        // The dashboard of the Risks entity is not found for this role.
        Assert.Equal(System.Net.HttpStatusCode.NotFound, Http.GetAsync($"api/records/dash?entityId={risks}").Result.StatusCode);
        // The workflow-linking search offers nothing from Risks.
        Assert.Empty(Http.PostAsJsonAsync($"api/linked-entities/workflow-linking/search?entityId={risks}", new GridOptionsViewModel()).Result.Content.ReadFromJsonAsync<List<Governance.ViewModel.Workflows.WorkflowLinkOptionViewModel>>().Result);
        // The Actions grid is read-only for the reader.
        Assert.True(Http.GetFromJsonAsync<RecordGridViewModel>($"api/records?entityId={Actions}").Result.ReadOnly);
        // A blank record comes back read-only, and saving it is refused with nothing stored.
        var blank = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={Actions}").Result;
        Assert.True(blank.ReadOnly);
        var saved = Http.PostAsJsonAsync("api/newrecord", blank).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result;
        Assert.False(saved.OK);
        Assert.DoesNotContain(Store.Records, r => r.EntityId == Actions);

        // Giving the User role View on Risks makes its dashboard reachable.
        Store.EntityPermissions[Store.FindRole("User").RoleId] = new() { new() { PermissionId = Guid.NewGuid(), EntityId = risks.ToString(), PermissionTypeId = Governance.Utilities.Constants.PermissionTypeId.View.ToString() } };
        Assert.True(Http.GetAsync($"api/records/dash?entityId={risks}").Result.IsSuccessStatusCode);
    }

    [Fact]
    public void AnonymousVisitorKeepsTheEntriesOfARefusedSubmitAndGetsTheFormBackAfterTheThanks()
    {
        // Rendered with no signed-in user.
        var page = Render<AnonymousRecordComponent>(p => p.Add(x => x.EntityId, Actions));
        page.WaitForElement("input.rz-textbox");
        // The description became mandatory after the visitor opened the form.
        var description = Store.FindEntity(Actions).Fields.Single(f => f.FieldName == "Description");
        // Changed in the store after the form was loaded, so the form itself still lets the field
        // be empty.
        description.Mandatory = true;
        Act(page, () => page.Find("input.rz-textbox").Change("The car park lights are out"));
        Act(page, () => page.Find("button.btn-primary").Click());
        // The refusal is shown in the danger alert as the field name and "a value is required".
        page.WaitForAssertion(() => Assert.Contains("Description: a value is required", page.Find(".alert-danger").TextContent));
        // The typed title stays in the box after the refusal.
        Assert.Equal("The car park lights are out", page.Find("input.rz-textbox").GetAttribute("value"));

        // With the field optional again, the same entries are accepted.
        description.Mandatory = false;
        Act(page, () => page.Find("button.btn-primary").Click());
        page.WaitForAssertion(() => Assert.Contains("Your Form has been submitted successfully!", page.Markup));
        // After the thanks the form comes back empty; a missing value attribute counts as empty.
        page.WaitForAssertion(() => Assert.Empty(page.Find("input.rz-textbox").GetAttribute("value") ?? ""));
        // Only the accepted submit stored a record.
        Assert.Single(StoredActions);
    }

    [Fact]
    public void DashboardOfAnEntityThatIsGoneShowsAnError()
    {
        SignIn();
        var messages = Render<Governance.Web.Client.Shared.Messages>();
        // A new random Guid matches no stored entity.
        Render<Dashboard>(p => p.Add(x => x.EntityId, Guid.NewGuid().ToString()));
        // The dashboard reports the failed load as the generic error message.
        messages.WaitForAssertion(() => Assert.Contains("Error occurred during this operation", messages.Markup));
    }
}
