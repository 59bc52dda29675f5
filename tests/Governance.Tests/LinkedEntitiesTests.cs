/*
 * Tests links between records of different entities, end to end through the LinkedEntities page,
 * the HTTP API and the store behind it. Helpers build a "Risks" entity through the entity API and
 * create records through the new-record API, then the page searches, links and unlinks them. The
 * tests check the link from both records, its audit entries, and that the add and remove endpoints
 * refuse duplicates and missing links. A last test checks the search form's validator on its own.
 */
using System.Net.Http.Json;
using Bunit;
using Fluxor;
using Governance.Api.Store;
using Governance.Utilities.Constants.Audit;
using Governance.ViewModel;
using Governance.ViewModel.Constants;
using Governance.ViewModel.LinkedEntities;
using Governance.ViewModel.ManageEntities;
using Governance.ViewModel.Records;
using Governance.Web.Client.Pages.LinkedEntities;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Store.Principal;
using Microsoft.Extensions.DependencyInjection;

namespace Governance.Tests;

public class LinkedEntitiesTests : ClientContext
{
    /// <summary>
    /// Records are created for this entity id without saving an entity first, so the server must
    /// already know it.
    /// </summary>
    private static readonly Guid Actions = Guid.Parse("a0c1d2e3-0000-4000-8000-00000000ac71");


    /// <summary>
    /// Saves an entity "Risks" with one text field through the server.
    /// </summary>
    private Guid SaveRisks()
    {
        // Starts from the server's blank entity template. The single field joins the single group
        // through FieldGroupId, which holds the group's id as a string. The id of the saved entity
        // is read from the Value of the save response's Result.
        var entity = Http.GetFromJsonAsync<EntityEditViewModel>("api/newentity").Result;
        var group = Guid.NewGuid();
        entity.EntityName = "Risks";
        entity.CategoryId = "c0000000-0000-4000-8000-000000000001";
        entity.CategoryOrder = 2;
        entity.FieldGroups = new() { new() { FieldGroupId = group, FieldGroupName = "Main", FieldGroupOrder = 1 } };
        entity.Fields = new() { new() { FieldName = "Risk", DataTypeId = DataTypes.Text.ToString(), Order = 1, Mandatory = true, ShowInList = true, IsEntityDescription = true, FieldGroupId = group.ToString() } };
        return Http.PostAsJsonAsync("api/entity", entity).Result.Content.ReadFromJsonAsync<ActionResultViewModel<Guid?>>().Result.Result.Value;
    }

    /// <summary>
    /// Fills the first text field and, through the null-conditional assignment, the first dropdown
    /// only when the entity has one, so the same helper serves Actions and Risks. Returns the new
    /// record's id from the response.
    /// </summary>
    private Guid CreateRecord(Guid entityId, string text)
    {
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={entityId}").Result;
        record.TextFields.First().Value = text;
        record.DropDownFields.FirstOrDefault()?.Value = "a0c1d2e3-0000-4000-8000-0000000000a1";
        return Http.PostAsJsonAsync("api/newrecord", record).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result.Result.Id;
    }

    /// <summary>
    /// Matches an anchor only when its whole text equals the given text; First throws if no anchor
    /// matches.
    /// </summary>
    private static void ClickLink<T>(IRenderedComponent<T> page, string text) where T : Microsoft.AspNetCore.Components.IComponent =>
        Act(page, () => page.FindAll("a").First(a => a.TextContent == text).Click());

    [Fact]
    public void ARecordIsLinkedFromASearchOfAnotherEntityShownOnBothRecordsAndUnlinkedOnConfirm()
    {
        SignIn();
        var risks = SaveRisks();
        // Two Risks records, only one containing "flood", so the search results can be shown to
        // filter.
        var flooding = CreateRecord(risks, "Flooding of the archive");
        CreateRecord(risks, "Fire in the server room");
        var action = CreateRecord(Actions, "Check the insurance");

        var page = Render<LinkedEntities>(p => p.Add(x => x.RecordId, action.ToString()));
        page.WaitForElement("#search-value");
        // Searching with no value shows the validator's message and never reaches the results
        // heading.
        ClickLink(page, "Search");
        page.WaitForAssertion(() => Assert.Contains("'Search Value' must not be empty.", page.Markup));
        Assert.DoesNotContain(page.FindAll("h4"), h => h.TextContent == "Search results");

        // The entity type select takes the Risks entity id as its value.
        Act(page, () => page.Find("#entity-type").Change(risks.ToString()));
        Act(page, () => page.Find("#search-value").Change("flood"));
        ClickLink(page, "Search");
        page.WaitForAssertion(() => Assert.Contains("Flooding of the archive", page.Markup));
        Assert.DoesNotContain("Fire in the server room", page.Markup);
        // Adding the link turns the result's action into "Delete", stores exactly one linked id
        // for the action record, and audits a Created entry with ParentId the found record and
        // ObjectId the record the page was opened for.
        ClickLink(page, "Add link");
        page.WaitForAssertion(() => Assert.Contains("Delete", page.Markup));
        Assert.Equal(new[] { flooding }, Store.LinkedRecordIds(action));
        Assert.Contains(Store.AuditTrail, a => a.ObjectType == GovernanceStore.InternalLinkAuditType && a.ParentId == flooding && a.ObjectId == action && a.ChangeType == AuditChangeType.Created);

        // The link shows on the found record's page too, and can be removed there.
        var other = Render<LinkedEntities>(p => p.Add(x => x.RecordId, flooding.ToString()));
        other.WaitForAssertion(() => Assert.Contains("Check the insurance", other.Find("table").TextContent));
        // Delete asks first; only the Confirm button removes the link.
        ClickLink(other, "Delete");
        Act(other, () => other.FindAll("button").First(b => b.TextContent == "Confirm").Click());
        other.WaitForAssertion(() => Assert.DoesNotContain("Check the insurance", other.Find("table").TextContent));
        Assert.Empty(Store.LinkedRecordIds(action));
        // The Deleted entry has ParentId and ObjectId the other way round from the Created entry,
        // as the link is removed from the found record's page.
        Assert.Contains(Store.AuditTrail, a => a.ObjectType == GovernanceStore.InternalLinkAuditType && a.ParentId == action && a.ObjectId == flooding && a.ChangeType == AuditChangeType.Deleted);
    }

    [Fact]
    public void ALinkIsAddedOnceAndOnlyALinkThatExistsIsRemoved()
    {
        SignIn();
        var first = CreateRecord(Actions, "Check the insurance");
        var second = CreateRecord(Actions, "Book the room");
        // Add links second to first; Remove names first in the path and second as recordId, so
        // both helpers act on the same link.
        ActionResultViewModel Add() => Http.PostAsJsonAsync($"api/linked-entities/add?recordId={first}", new AddLinkedEntityViewModel { Id = second, EntityTypeId = Actions })
            .Result.Content.ReadFromJsonAsync<ActionResultViewModel>().Result;
        ActionResultViewModel Remove() => Http.DeleteAsync($"api/linked-entities/{first}?recordId={second}")
            .Result.Content.ReadFromJsonAsync<ActionResultViewModel>().Result;

        Assert.True(Add().OK);
        // A second add of the same link is refused.
        Assert.False(Add().OK);
        Assert.True(Remove().OK);
        // Once the link is gone, a second remove is refused.
        Assert.False(Remove().OK);
        // Only the two calls that succeeded are audited: one entry for the add and one for the
        // remove, both with ParentId second.
        Assert.Equal(2, Store.AuditTrail.Count(a => a.ObjectType == GovernanceStore.InternalLinkAuditType && a.ParentId == second));
    }

    [Fact]
    public void TheSearchNeedsAnEntityTypeAndASearchTextOfAtMost255Characters()
    {
        var validator = new LinkedEntitiesSearchViewModelValidator();

        // An entity type and a short search text pass.
        Assert.True(validator.Validate(new LinkedEntitiesEditViewModel { EntityTypeId = Actions.ToString(), SearchValue = "flood" }).IsValid);
        // A search text of only a space counts as empty; the errors come in the order SearchValue,
        // then EntityTypeId.
        var empty = validator.Validate(new LinkedEntitiesEditViewModel { SearchValue = " " });
        Assert.Equal(new[] { "SearchValue", "EntityTypeId" }, empty.Errors.Select(e => e.PropertyName));
        // 256 characters is one over the limit and gives the only error.
        var tooLong = validator.Validate(new LinkedEntitiesEditViewModel { EntityTypeId = Actions.ToString(), SearchValue = new string('a', 256) });
        Assert.Equal("SearchValue", Assert.Single(tooLong.Errors).PropertyName);
    }
}
