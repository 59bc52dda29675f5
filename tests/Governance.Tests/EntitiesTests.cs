/*
 * Tests entity administration through the client: the manage-entities grid and its deletes, the
 * edit-entity page with fields, dropdown values, mandatory conditions and field groups, the
 * categories form and the server's refusals. Two validators are also checked directly, with no
 * server involved. Tests set up state either through the API (SaveThroughApi) or by changing the
 * server store's objects in place. They then render a page, drive it through Act so that each step
 * runs on the renderer's thread and is retried while the page re-renders, and read the result back
 * from the store with StoredEntity. The seeded Actions entity cannot be deleted: both the grid and
 * the server refuse, and the server's refusal text is EntityEndpoints.ActionsEntityRefused.
 */
using Bunit;
using Fluxor;
using Governance.Api.Endpoints;
using Governance.Api.Store;
using Governance.ViewModel;
using Governance.ViewModel.Constants;
using Governance.ViewModel.Entities;
using Governance.ViewModel.ManageEntities;
using Governance.Web.Client.Pages.Categories;
using Governance.Web.Client.Pages.Entities;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Shared;
using Governance.Web.Client.Store.Principal;
using Governance.Web.Components.Validation;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Radzen.Blazor;
using System.Net.Http.Json;

namespace Governance.Tests;

/// <summary>
/// Each test gets its own server and store from ClientContext, so entities saved or deleted in one
/// test are not seen by another.
/// </summary>
public class EntitiesTests : ClientContext
{
    /// <summary>
    /// A category id the server accepts. A save with a random category id is refused, as a later
    /// test shows.
    /// </summary>
    private const string GovernanceCategoryId = "c0000000-0000-4000-8000-000000000001";

    /// <summary>
    /// The navigation manager's current address, used to check where a button led.
    /// </summary>
    private string CurrentUri => Services.GetRequiredService<NavigationManager>().Uri;


    /// <summary>
    /// Finds an entity in the server's store by name. It gives null when none exists and throws if
    /// two entities share the name.
    /// </summary>
    private EntityEditViewModel StoredEntity(string name) => Store.Entities.SingleOrDefault(e => e.EntityName == name);

    /// <summary>
    /// Saves an entity through the API from the blank form at api/newentity, with the given name,
    /// the fixed category and order 1. Value throws if the save returned no id.
    /// </summary>
    private Guid SaveThroughApi(string name)
    {
        var entity = Http.GetFromJsonAsync<EntityEditViewModel>("api/newentity").Result;
        entity.EntityName = name;
        entity.CategoryId = GovernanceCategoryId;
        entity.CategoryOrder = 1;
        var result = Http.PostAsJsonAsync("api/entity", entity).Result.Content.ReadFromJsonAsync<ActionResultViewModel<Guid?>>().Result;
        return result.Result.Value;
    }

    /// <summary>
    /// Opens the field modal with Add New, sets the name and the data type, and lets fill set the
    /// inputs that belong to that type while the modal is open. It then submits and waits until the
    /// modal has closed.
    /// </summary>
    private static void AddField(IRenderedComponent<EditEntity> page, string name, Guid dataType, Action fill = null)
    {
        Act(page, () => page.FindAll("button").First(b => b.TextContent == "Add New").Click());
        page.WaitForElement(".field-edit-modal");
        Act(page, () => page.Find("#field-name").Change(name));
        Act(page, () => page.Find("#data-type").Change(dataType.ToString()));
        // fill runs outside Act; the helpers passed in make their own Act calls.
        fill?.Invoke();
        Act(page, () => page.Find(".field-edit-modal form").Submit());
        page.WaitForAssertion(() => Assert.Empty(page.FindAll(".field-edit-modal")));
    }

    [Fact]
    public void ManageEntitiesListsTheStoredEntitiesAndDeletesTheTickedOnesButTheActionsEntity()
    {
        SignIn();
        SaveThroughApi("Risks");
        // Messages is rendered so that the server's refusal text can be read after the delete.
        var messages = Render<Messages>();
        var page = Render<ManageEntities>();
        // Two rows: the seeded Actions entity and the newly saved Risks.
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".rz-data-row").Count));
        Assert.Contains("Governance", page.Find(".rz-data-row").TextContent);

        // The grid may still be rendering its rows; a click on a row that is gone is tried again.
        Act(page, () => page.FindAll(".rz-data-row .rz-chkbox-box")[0].Click());
        Act(page, () => page.FindAll(".rz-data-row .rz-chkbox-box")[1].Click());
        // Waits until both ticks have registered before Delete is pressed.
        page.WaitForAssertion(() => Assert.Contains("2 selected", page.Find(".ga-selected-count").TextContent));
        Act(page, () => page.FindAll("button").First(b => b.TextContent == "Delete").Click());
        Act(page, () => page.FindAll(".modal-footer button").First(b => b.TextContent == "Confirm").Click());

        // Risks is deleted while Actions stays and the refusal appears, so one refused entity does
        // not stop the rest of the batch.
        page.WaitForAssertion(() => Assert.Null(StoredEntity("Risks")));
        Assert.NotNull(StoredEntity("Actions"));
        messages.WaitForAssertion(() => Assert.Contains(EntityEndpoints.ActionsEntityRefused, messages.Markup));
    }

    [Fact]
    public void ARowMenuOpensTheRecordsAndRefusesToDeleteTheActionsEntity()
    {
        SignIn();
        // The dialog and notification hosts are rendered first so that the row menu and the
        // refusal can appear.
        var dialogs = Render<RadzenDialog>();
        var notifications = Render<RadzenNotification>();
        var page = Render<ManageEntities>();
        Act(page, () => page.Find(".rz-data-row button").Click());
        dialogs.WaitForElement(".rz-dialog");
        Act(dialogs, () => dialogs.FindAll("button").First(b => b.TextContent.Contains("Delete")).Click());
        // The delete is refused on the client with a notification, and no confirmation modal
        // opens.
        notifications.WaitForAssertion(() => Assert.Contains("You cannot delete the actions entity.", notifications.Markup));
        Assert.Empty(page.FindAll(".modal-footer"));

        Act(page, () => page.Find(".rz-data-row button").Click());
        dialogs.WaitForElement(".rz-dialog");
        Act(dialogs, () => dialogs.FindAll("button").First(b => b.TextContent.Contains("Records")).Click());
        // The Records choice navigates to that entity's records route.
        Assert.EndsWith($"entity/{Store.AppSettings.ActionsEntityId}/records", CurrentUri);
    }

    [Fact]
    public void ANewEntityWithFieldsAndAFieldGroupIsSavedAndOpensAgain()
    {
        SignIn();
        var page = Render<EditEntity>();
        // Saving with no name first shows the validation message, and nothing is stored.
        Act(page, () => page.Find("button.save-entity").Click());
        page.WaitForAssertion(() => Assert.Contains("'Entity Name' must not be empty.", page.Markup));

        Act(page, () => page.Find("input[name=entity-name]").Change("Risks"));
        Act(page, () => page.Find("select[name=category]").Change(GovernanceCategoryId));
        Act(page, () => page.Find("input[name=category-order]").Change("2"));
        AddField(page, "Severity", DataTypes.Dropdown, () =>
        {
            // The new dropdown value's input row appears only after Add, which is what the wait
            // checks.
            Act(page, () => page.Find("#dropdown-new-value").Change("High"));
            Act(page, () => page.FindAll(".field-edit-modal button").First(b => b.TextContent == "Add").Click());
            page.WaitForElement(".dropdown-values input");
        });
        AddField(page, "Notes", DataTypes.RichText, () =>
        {
            // Notes becomes mandatory on a value of Severity. The condition field is chosen
            // through its option's value, which FieldOption finds from the option's text.
            Act(page, () => page.Find("#mandatory-condition-field").Change(FieldOption(page, "Severity")));
            // Waits until the value list has a second option before picking its last one.
            page.WaitForElement("#mandatory-condition-value option:nth-child(2)");
            Act(page, () => page.Find("#mandatory-condition-value").Change(page.Find("#mandatory-condition-value option:last-child").GetAttribute("value")));
            Act(page, () => page.FindAll(".mandatory-conditions button").Single().Click());
            page.WaitForElement(".mandatory-conditions tbody tr");
        });
        Act(page, () => page.FindAll("button").First(b => b.TextContent == "Add New Field Group").Click());
        Act(page, () => page.Find("#field-group-name").Change("Assessment"));
        // The new field group gets View permission for the store's second role.
        Act(page, () => page.Find("#new-permission-role").Change(Store.Roles[1].RoleId.ToString()));
        Act(page, () => page.Find("#new-permission-type").Change(FieldGroupPermissionTypes.View));
        Act(page, () => page.Find(".field-group-edit-modal .input-group button").Click());
        page.WaitForElement(".field-group-permissions tbody tr");
        Act(page, () => page.Find(".field-group-edit-modal form").Submit());
        page.WaitForAssertion(() => Assert.Empty(page.FindAll(".field-group-edit-modal")));

        Act(page, () => page.Find("button.save-entity").Click());
        // After the first save, the page moves to the saved entity's route.
        page.WaitForAssertion(() => Assert.Contains("/Entity/", CurrentUri));
        var stored = StoredEntity("Risks");
        Assert.Equal(new[] { "Severity", "Notes" }, stored.Fields.Select(f => f.FieldName));
        Assert.Equal("High", stored.Fields[0].DropDownValues.Single().Value);
        // The mandatory condition stores the dropdown value's id as a string, not its text High.
        Assert.Equal(stored.Fields[0].DropDownValues.Single().Id.ToString(), stored.Fields[1].MandatoryConditions.Single().ConditionValue);
        // The new group is at index 1; index 0 is the group the entity already had.
        Assert.Equal(FieldGroupPermissionTypes.View, stored.FieldGroups[1].Permissions.Single().PermissionTypeId);
        // Each added field is audited as a Field whose ParentId is the entity.
        Assert.Contains(Store.AuditTrail, a => a.ObjectType == "Field" && a.Title == "Notes" && a.ParentId == stored.EntityId);

        // Renders the page again for the saved entity to check that the name, the group and the
        // fields load back.
        var edit = Render<EditEntity>(p => p.Add(x => x.EntityId, stored.EntityId));
        edit.WaitForAssertion(() => Assert.Equal("Risks", edit.Find("input[name=entity-name]").GetAttribute("value")));
        Assert.Contains("Assessment", edit.Markup);
        Assert.Contains("Notes", edit.Markup);
    }

    /// <summary>
    /// Gives the value attribute of the mandatory-condition field option whose text is the given
    /// name.
    /// </summary>
    private static string FieldOption(IRenderedComponent<EditEntity> page, string name) =>
        page.FindAll("#mandatory-condition-field option").First(o => o.TextContent == name).GetAttribute("value");

    [Fact]
    public void EditingAFieldIntoAnotherGroupReordersAndTheSaveKeepsTheOrder()
    {
        SignIn();
        var id = SaveThroughApi("Risks");
        var stored = StoredEntity("Risks");
        // The group that a new entity starts with.
        var general = stored.FieldGroups[0].FieldGroupId.ToString();
        var other = new EntityFieldGroupEditViewModel { FieldGroupId = Guid.NewGuid(), FieldGroupName = "Other", Permissions = new() };
        stored.FieldGroups.Add(other);
        // Replaces the stored fields outright: A in the first group, B and C in Other.
        stored.Fields = new[] { "A", "B", "C" }.Select(n => new EntityFieldEditViewModel
        {
            FieldId = Guid.NewGuid(), FieldName = n, DataTypeId = DataTypes.Text.ToString(), FieldGroupId = n == "A" ? general : other.FieldGroupId.ToString(),
            MandatoryConditions = new(), DisplayConditions = new()
        }).ToList();

        var page = Render<EditEntity>(p => p.Add(x => x.EntityId, id));
        page.WaitForElement("input[name=entity-name]");
        Act(page, () => page.FindAll("tr").First(r => r.TextContent.StartsWith("A")).QuerySelectorAll("a").First(a => a.TextContent == "Edit").Click());
        // Moves A into Other at position 2.
        Act(page, () => page.Find("#field-group").Change(other.FieldGroupId.ToString()));
        Act(page, () => page.Find("#position").Change("2"));
        Act(page, () => page.Find(".field-edit-modal form").Submit());
        Act(page, () => page.Find("button.save-entity").Click());

        // Position 2 places A second among Other's fields, giving B, A, C.
        page.WaitForAssertion(() => Assert.Equal(new[] { "B", "A", "C" }, StoredEntity("Risks").Fields.Select(f => f.FieldName)));
        Assert.All(StoredEntity("Risks").Fields, f => Assert.Equal(other.FieldGroupId.ToString(), f.FieldGroupId));
        // The saved Order values are renumbered in sequence from 0.
        Assert.Equal(new[] { 0, 1, 2 }, StoredEntity("Risks").Fields.Select(f => f.Order));
    }

    [Fact]
    public void ANewFieldGoesToTheGroupLeftAfterTheFirstGroupIsDeleted()
    {
        SignIn();
        var id = SaveThroughApi("Risks");
        var other = new EntityFieldGroupEditViewModel { FieldGroupId = Guid.NewGuid(), FieldGroupName = "Other", Permissions = new() };
        // A second group is added in the store, so deleting the first leaves exactly one.
        StoredEntity("Risks").FieldGroups.Add(other);

        var page = Render<EditEntity>(p => p.Add(x => x.EntityId, id));
        page.WaitForElement("input[name=entity-name]");
        // The first Delete link is clicked and confirmed; the assertions show that it removed the
        // first group.
        Act(page, () => page.FindAll("a").First(a => a.TextContent == "Delete").Click());
        Act(page, () => page.FindAll(".modal-footer button").First(b => b.TextContent == "Confirm").Click());
        // Waits until no Delete link remains, which shows the page has re-rendered after the
        // deletion.
        page.WaitForAssertion(() => Assert.DoesNotContain(page.FindAll("a"), a => a.TextContent == "Delete"));
        AddField(page, "Severity", DataTypes.Text);
        Act(page, () => page.Find("button.save-entity").Click());

        // The new field goes to Other, the only group left.
        page.WaitForAssertion(() => Assert.Equal(other.FieldGroupId.ToString(), StoredEntity("Risks").Fields.Single().FieldGroupId));
        Assert.Equal(new[] { "Other" }, StoredEntity("Risks").FieldGroups.Select(g => g.FieldGroupName));
    }

    [Fact]
    public void ThePermissionsFormRendersNothingUntilItIsGivenAModel()
    {
        SignIn();
        var form = Render<Governance.Web.Client.Pages.Entities.Permissions.EntityPermissionsEditForm>();
        // With no model, the form renders no markup at all.
        Assert.Empty(form.Markup.Trim());

        var model = Http.GetFromJsonAsync<Governance.ViewModel.EntityPermissions.EntityPermissionsScreenEditViewModel>("api/entity-permissions").Result;
        // Rendering again with the model from the API fills the role select with the available
        // roles.
        form.Render(p => p.Add(x => x.Model, model));
        form.WaitForAssertion(() => Assert.Contains(model.AvailableRoles.First().Text, form.Find("select[name=role]").TextContent));
    }

    [Fact]
    public void TheSeededActionsEntityOpensWithItsFieldsInAGroupAndSaves()
    {
        SignIn();
        // AppSettings holds the Actions entity id as a string, which is parsed for the parameter.
        var page = Render<EditEntity>(p => p.Add(x => x.EntityId, Guid.Parse(Store.AppSettings.ActionsEntityId)));
        page.WaitForAssertion(() => Assert.Contains("Currently Allocated To", page.Markup));

        Act(page, () => page.Find("button.save-entity").Click());
        // Saving the seeded entity unchanged leaves one group, with every field in it.
        page.WaitForAssertion(() => Assert.Single(StoredEntity("Actions").FieldGroups));
        Assert.All(StoredEntity("Actions").Fields, f => Assert.Equal(StoredEntity("Actions").FieldGroups[0].FieldGroupId.ToString(), f.FieldGroupId));
    }

    [Fact]
    public void CategoriesAreAddedAndRenamedThroughTheForm()
    {
        SignIn();
        var form = Render<CategoryEditForm>();
        form.WaitForElements("input.category-name");
        // The last name input is the blank one that a new category is typed into.
        Act(form, () => form.FindAll("input.category-name").Last().Change("Operations"));
        Act(form, () => form.FindAll("form").Last().Submit());
        form.WaitForAssertion(() => Assert.Contains(Store.Categories, c => c.CategoryName == "Operations"));

        // Three inputs after the save: the category the store started with, Operations, and a new
        // blank one.
        form.WaitForAssertion(() => Assert.Equal(3, form.FindAll("input.category-name").Count));
        Act(form, () => form.FindAll("input.category-name")[0].Change(""));
        Act(form, () => form.FindAll("form")[0].Submit());
        // An empty name is refused with a validation message, and the store keeps the old name.
        form.WaitForAssertion(() => Assert.Contains("must not be empty", form.Markup));
        Act(form, () => form.FindAll("input.category-name")[0].Change("Board"));
        Act(form, () => form.FindAll("form")[0].Submit());
        // The sorted names show that the rename replaced the first category instead of adding one.
        form.WaitForAssertion(() => Assert.Equal(new[] { "Board", "Operations" }, Store.Categories.Select(c => c.CategoryName).OrderBy(n => n)));
    }

    [Fact]
    public void TheServerRefusesTheActionsEntityAndAnUnknownCategory()
    {
        SignIn();
        // The server refuses to delete the Actions entity and returns the same text the grid
        // shows.
        var refused = Http.DeleteAsync($"api/entity/{Store.AppSettings.ActionsEntityId}").Result.Content.ReadFromJsonAsync<ActionResultViewModel>().Result;
        Assert.Equal(EntityEndpoints.ActionsEntityRefused, refused.ErrorMessages.Single());

        var entity = Http.GetFromJsonAsync<EntityEditViewModel>("api/newentity").Result;
        entity.EntityName = "Risks";
        entity.CategoryId = Guid.NewGuid().ToString();
        var result = Http.PostAsJsonAsync("api/entity", entity).Result.Content.ReadFromJsonAsync<ActionResultViewModel<Guid?>>().Result;
        // A category id the server does not know makes the save fail, and nothing is stored.
        Assert.False(result.OK);
        Assert.Null(StoredEntity("Risks"));
    }

    [Fact]
    public void DropdownColoursAreKeyedByFieldAndValue()
    {
        SignIn();
        var id = SaveThroughApi("Risks");
        var value = new DropDownValueViewModel { Id = Guid.NewGuid(), Value = "High", HexColor = "rgb(255, 0, 0)" };
        var field = new EntityFieldEditViewModel { FieldId = Guid.NewGuid(), FieldName = "Severity", DataTypeId = DataTypes.Dropdown.ToString(), DropDownValues = new() { value } };
        // The dropdown field is added to the stored entity directly, with no save.
        StoredEntity("Risks").Fields.Add(field);

        var colours = Http.GetFromJsonAsync<Dictionary<string, string>>($"api/entities/{id}/dropdownColors").Result;
        // The key is the field id string followed directly by the value id, with no separator
        // between them.
        Assert.Equal("rgb(255, 0, 0)", colours[field.FieldId.ToString() + value.Id]);
    }

    [Fact]
    public void EntityRulesAskForEmailsOnlyWithATriggerAndDifferentCodeAndDescriptionFields()
    {
        var entity = new EntityEditViewModel
        {
            EntityName = "Risks", CategoryId = GovernanceCategoryId, CategoryOrder = 1, ActiveStatus = "Active",
            EmailTo = "not an email", TriggerEmailTypes = new() { new ListItemString { Id = "RecordAdded" } }
        };
        var validator = new EntityEditViewModelValidator();
        // EmailTo is checked only when a trigger is ticked, so with none ticked an invalid address
        // passes.
        Assert.True(validator.Validate(entity).IsValid);

        entity.TriggerEmailTypes[0].IsSelected = true;
        Assert.False(validator.Validate(entity).IsValid);
        // Two addresses separated by a semicolon pass.
        entity.EmailTo = "a@example.org; b@example.org";
        Assert.True(validator.Validate(entity).IsValid);

        entity.IsEntityLinkable = true;
        entity.EntityCodeField = entity.EntityDescriptionField = Guid.NewGuid().ToString();
        // Once the entity is linkable, using one field for both code and description yields two
        // errors.
        Assert.Equal(2, validator.Validate(entity).Errors.Count);
    }

    [Fact]
    public void FieldRulesApplyByDataType()
    {
        var validator = new FieldEditViewModelValidator();
        var field = new EntityFieldEditViewModel
        {
            FieldName = "Severity", FieldGroupId = Guid.NewGuid().ToString(), DataTypeId = DataTypes.Text.ToString(),
            DropDownValues = new() { new DropDownValueViewModel() }, NumericNumDecimalPlaces = 7
        };
        // A Text field ignores the blank dropdown value and the decimal places.
        Assert.True(validator.Validate(field).IsValid);

        field.DataTypeId = DataTypes.Dropdown.ToString();
        // As a Dropdown, the blank value's Value is the only error, reported at its indexed
        // property path.
        Assert.Equal("DropDownValues[0].Value", validator.Validate(field).Errors.Single().PropertyName);

        field.DataTypeId = DataTypes.Numeric.ToString();
        // As Numeric, a NumericNumDecimalPlaces of 7 is the only error, and the blank dropdown
        // value no longer counts.
        Assert.Equal("NumericNumDecimalPlaces", validator.Validate(field).Errors.Single().PropertyName);
    }
}
