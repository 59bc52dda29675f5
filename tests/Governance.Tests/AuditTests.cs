/*
 * Tests the client's audit pages (entity, record, linked entities, entity permissions, note and
 * object) and the audit API's refusals, each against the fresh in-process server that
 * ClientContext gives every test. Each test signs in first, then makes audit entries in one of two
 * ways: through real API calls (saving an entity, a record or permissions, or unlocking a user),
 * or by adding AuditRecord items straight to the server store's AuditTrail. It then renders one
 * audit page and reads its table.grid elements by index. Grid flattens one table's cells into a
 * string joined by bars, so an assertion such as "Actions|Tasks" checks that two cells sit next to
 * each other.
 */
using System.Net;
using System.Net.Http.Json;
using Bunit;
using Fluxor;
using Governance.Api.Endpoints;
using Governance.Api.Store;
using Governance.Utilities.Constants;
using Governance.Utilities.Constants.Audit;
using Governance.ViewModel;
using Governance.ViewModel.AuditTrail;
using Governance.ViewModel.Constants;
using Governance.ViewModel.Entities;
using Governance.ViewModel.EntityPermissions;
using Governance.ViewModel.ManageEntities;
using Governance.ViewModel.PermissionSettings;
using Governance.ViewModel.Records;
using Governance.ViewModel.User;
using Governance.Web.Client;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Pages.Records.Audit;
using Governance.Web.Client.Store.Principal;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Governance.Tests;

/// <summary>
/// xUnit makes a new instance for each test, and ClientContext builds its server in a field
/// initializer, so every test starts with its own store.
/// </summary>
public class AuditTests : ClientContext
{
    /// <summary>
    /// The entity audit's first grid shows this entity's name changing from "Actions" to "Tasks",
    /// so this id is the entity stored under the name Actions.
    /// </summary>
    private static readonly Guid Actions = Guid.Parse("a0c1d2e3-0000-4000-8000-00000000ac71");

    /// <summary>
    /// The grid's cells, each trimmed, joined by "|".
    /// </summary>
    private static string Grid<T>(IRenderedComponent<T> page, int index) where T : IComponent =>
        string.Join("|", page.FindAll("table.grid")[index].QuerySelectorAll("td").Select(td => td.TextContent.Trim()));

    /// <summary>
    /// Creates an Actions record through the API: it fetches the blank form, fills its one text
    /// field and its one dropdown, posts the form and returns the new id. Single() throws if the
    /// entity has more or fewer than one text field or one dropdown field.
    /// </summary>
    private Guid CreateAction(string title)
    {
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={Actions}").Result;
        record.TextFields.Single().Value = title;
        record.DropDownFields.Single().Value = "a0c1d2e3-0000-4000-8000-0000000000a1";
        // The response body is an ActionResultViewModel whose Result is an ItemId, hence
        // Result.Result.Id after blocking on the read.
        return Http.PostAsJsonAsync("api/newrecord", record).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result.Result.Id;
    }

    /// <summary>
    /// Writes an audit entry straight into the server store, bypassing the API. Each entry gets a
    /// new AuditId and ObjectId and is marked Created by the admin at the current UTC time. It
    /// carries one modified value row, and parentId ties it to the record or note that a page is
    /// asked about.
    /// </summary>
    private void AddAudit(string objectType, Guid parentId, string title, string name, string value) => Store.AuditTrail.Add(new AuditRecord
    {
        AuditId = Guid.NewGuid(), ObjectType = objectType, ObjectId = Guid.NewGuid(), ParentId = parentId, Title = title,
        ChangeType = AuditChangeType.Created, UserName = AdminName, AuditDate = DateTime.UtcNow,
        Values = { new AuditEntityRowItemViewModel { Name = name, Value = value, Modified = true } }
    });

    /// <summary>
    /// A single save of the Actions entity produces changes of several kinds, and the assertions
    /// expect each kind in its own grid, in a fixed order.
    /// </summary>
    [Fact]
    public void EntityAuditShowsEachKindOfChangeInItsOwnGridAndPagesIt()
    {
        SignIn();
        // The first field's group is reused so that the two added fields go into a group that
        // already exists.
        var entity = Http.GetFromJsonAsync<EntityEditViewModel>($"api/entity/{Actions}").Result;
        var group = entity.Fields.First().FieldGroupId;
        entity.EntityName = "Tasks";
        entity.Fields.Single(f => f.FieldName == "Status").DropDownValues.Add(new DropDownValueViewModel { Value = "Blocked" });
        entity.Fields.Single(f => f.FieldName == "Description").RichTextNumRows = 7;
        entity.Fields.Add(new EntityFieldEditViewModel { FieldName = "Tags", DataTypeId = DataTypes.CheckboxList.ToString(), FieldGroupId = group, CheckboxListValues = { new ListItem { Text = "Urgent" } } });
        entity.Fields.Add(new EntityFieldEditViewModel { FieldName = "Reference", DataTypeId = DataTypes.UniqueId.ToString(), FieldGroupId = group, UniqueIdStartValue = 100 });
        // FirstOrDefault gives null only when the save returned no error messages; a failed save
        // puts its first message into the assertion's output.
        Assert.Null(Http.PostAsJsonAsync("api/entity", entity).Result.Content.ReadFromJsonAsync<ActionResultViewModel<Guid?>>().Result.ErrorMessages.FirstOrDefault());

        var page = Render<EntityAudit>(p => p.Add(x => x.EntityId, Actions.ToString()));
        // The page loads its data asynchronously, so the test waits until all six grids have
        // rendered.
        page.WaitForAssertion(() => Assert.Equal(6, page.FindAll("table.grid").Count));
        Assert.Contains("Actions|Tasks", Grid(page, 0));
        Assert.Contains("Reference", Grid(page, 1));
        Assert.Contains("Blocked", Grid(page, 2));
        Assert.Contains("Urgent", Grid(page, 3));
        Assert.Contains("RichTextNumRows", Grid(page, 4));
        // The empty cell between the property name and 100 is the old value of a field that did
        // not exist before; 100 is the new value.
        Assert.Contains("UniqueIdStartValue||100", Grid(page, 5));
        // RichTextNumRows shows up only in the fifth grid, so changes to field properties stay out
        // of the fields grid.
        Assert.DoesNotContain("RichTextNumRows", Grid(page, 1));
        Assert.NotEmpty(page.FindAll(".audit-modified"));

        // The fields grid must start with more than ten rows, or the switch to a page size of 10
        // would show no change.
        var fieldRows = page.FindAll("table.grid")[1].QuerySelectorAll("tbody tr").Length;
        Assert.True(fieldRows > 10);
        // The second page-size select belongs to the second grid. Act runs the change on the
        // renderer's thread and retries until the select exists.
        Act(page, () => page.FindAll("select[name=page-size]")[1].Change("10"));
        page.WaitForAssertion(() => Assert.Equal(10, page.FindAll("table.grid")[1].QuerySelectorAll("tbody tr").Length));
    }

    [Fact]
    public void RecordAuditShowsTheRecordsChangesAndEachValuesOldAndNewValue()
    {
        SignIn();
        var id = CreateAction("Publish the minutes");
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/record/{id}").Result;
        record.TextFields.Single().Value = "Publish the agenda";
        Http.PostAsJsonAsync("api/record", record).Result.EnsureSuccessStatusCode();

        // The record audit has two grids: the record's changes and, below them, each changed
        // value.
        var page = Render<EntityRecordAudit>(p => p.Add(x => x.RecordId, id.ToString()));
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll("table.grid").Count));
        Assert.Contains("Created", Grid(page, 0));
        // The user name and the change type are adjacent cells in the update row.
        Assert.Contains($"{AdminName}|Updated", Grid(page, 0));
        // Takes the first value row of the update: its text includes the old title, while its
        // .audit-modified cell holds only the new one.
        var changed = page.FindAll("table.grid")[1].QuerySelectorAll("tbody tr").First(r => r.TextContent.Contains("Updated"));
        Assert.Contains("Publish the minutes", changed.TextContent);
        Assert.Equal("Publish the agenda", changed.QuerySelector(".audit-modified").TextContent.Trim());
    }

    [Fact]
    public void LinkedEntitiesAuditShowsInternalAndExternalLinksApart()
    {
        SignIn();
        var id = CreateAction("Publish the minutes");
        // The internal-link type comes from the store and the external-link type from the
        // endpoints. Both entries hang off the record through ParentId.
        AddAudit(GovernanceStore.InternalLinkAuditType, id, "Minutes", "LinkedRecord", "Board minutes");
        AddAudit(AuditEndpoints.ExternalLinkType, id, "Centre", "LinkedItem", "North centre");

        var page = Render<LinkedEntitiesAudit>(p => p.Add(x => x.RecordId, id.ToString()));
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll("table.grid").Count));
        // External links fill the first grid and internal links the second; each value appears in
        // only one of them.
        Assert.Contains("North centre", Grid(page, 0));
        Assert.DoesNotContain("Board minutes", Grid(page, 0));
        Assert.Contains("Board minutes", Grid(page, 1));
    }

    [Fact]
    public void EntityPermissionsAuditShowsTheRolesPermissionsBeforeAndAfter()
    {
        SignIn();
        var role = Store.FindRole("User").RoleId;
        // Gives the User role View permission on the Actions entity.
        var settings = new EntityPermissionsSettings { Permissions = new() { new() { EntityId = Actions.ToString(), PermissionTypeId = PermissionTypeId.View.ToString() } } };
        Http.PostAsJsonAsync($"api/entity-permissions/{role}", settings).Result.EnsureSuccessStatusCode();

        // The page takes no parameter; the role's row is found by its name.
        var page = Render<EntityPermissionsAudit>();
        page.WaitForAssertion(() => Assert.Contains("User|Permissions", Grid(page, 0)));
        // The new permissions value starts with the entity name followed by a colon.
        Assert.Contains("Actions:", page.Find(".audit-modified").TextContent);
    }

    [Fact]
    public void NoteAuditShowsTheNoteAndItsAttachments()
    {
        SignIn();
        var record = CreateAction("Publish the minutes");
        var note = Guid.NewGuid();
        AddAudit("Note", record, "Call the printer", "Content", "Asked for a quote");
        // AddAudit gives every entry a new ObjectId. The note entry's ObjectId is overwritten with
        // the id that the attachment entry names as its parent and that the page is asked about.
        Store.AuditTrail.Last().ObjectId = note;
        AddAudit("NoteAttachment", note, "quote.pdf", "FileName", "quote.pdf");

        var page = Render<NoteAudit>(p => p.Add(x => x.NoteId, note.ToString()));
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll("table.grid").Count));
        Assert.Contains("Asked for a quote", Grid(page, 0));
        Assert.Contains("quote.pdf", Grid(page, 1));
    }

    [Fact]
    public void ObjectAuditShowsTheChangesOfAnotherObjectType()
    {
        SignIn();
        var admin = Store.FindUser(AdminName);
        // The admin is marked locked directly in the store, then unlocked through the admin
        // endpoint. The grid checks IsLocked going from True to False.
        admin.IsLocked = true;
        Http.PostAsJsonAsync("api/admin/users/unlock", new UserGridRowItemViewModel { Id = admin.UserId }).Result.EnsureSuccessStatusCode();

        // EntityType "user" together with the user's id picks the object whose changes this
        // general page lists.
        var page = Render<ObjectAudit>(p => p.Add(x => x.EntityType, "user").Add(x => x.EntityId, admin.UserId.ToString()));
        page.WaitForAssertion(() => Assert.Contains("IsLocked|True|False", Grid(page, 0)));
    }

    [Fact]
    public void AnAuditIsRefusedToWhomMayNotSeeItAndTheSignedOutAreSentToSignIn()
    {
        // A reader with only the User role is added straight to the store, with a password it can
        // sign in with.
        var reader = new StoredUser { UserId = Guid.NewGuid(), UserName = "reader", FirstName = "Ann", LastName = "Reader", Email = "r@example.org", Roles = { "User" } };
        Store.SetPassword(reader, "Secret!23");
        Store.Users.Add(reader);
        // The route is set before App renders, so the router starts on the entity permissions
        // audit while nobody is signed in.
        Services.GetRequiredService<NavigationManager>().NavigateTo("entity-permissions/audit");
        // A signed-out visitor to that page ends up on the login route.
        Render<App>().WaitForAssertion(() => Assert.EndsWith("/login", Services.GetRequiredService<NavigationManager>().Uri));
        // The rendered App is disposed before SignIn renders its own login page.
        DisposeComponentsAsync().GetAwaiter().GetResult();

        SignIn();
        var id = CreateAction("Publish the minutes");
        // Every user reads the Actions; this record moves to an entity that no role of the reader gives.
        Store.FindRecord(id).EntityId = Guid.NewGuid();
        // From here on, API calls run as the reader.
        SignIn("reader", "Secret!23");
        // An audit of a record the reader cannot see answers NotFound, not Forbidden.
        Assert.Equal(HttpStatusCode.NotFound, Http.GetAsync($"api/audit/record/{id}").Result.StatusCode);
        // The entity audit answers Forbidden to the reader, even though the reader can read
        // Actions records.
        Assert.Equal(HttpStatusCode.Forbidden, Http.GetAsync($"api/audit/entity/{Actions}").Result.StatusCode);
    }
}
