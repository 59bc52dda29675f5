// Part of the stand-in for the application's API server: the linked-entities screen of a record
// (its links, the search of records to link, removing a link) and the search of the records a
// workflow task may be linked to. Adding a link is served with the records.
using System.Security.Claims;
using Governance.Api.Store;
using Governance.ViewModel;
using Governance.ViewModel.LinkedEntities;
using Governance.ViewModel.Workflows;

namespace Governance.Api.Endpoints;

public static class LinkedEntityEndpoints
{
    public static void MapLinkedEntityEndpoints(this WebApplication app)
    {
        app.MapGet("api/linked-entities", (Guid recordId, string entityIdToFilter, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var user = store.CurrentUser(principal);
                var stored = store.FindRecord(recordId);
                var entity = stored == null ? null : store.ViewableEntity(stored.EntityId, user);
                if (entity == null)
                {
                    return Results.NotFound();
                }

                var record = store.BuildRecord(entity, stored, user);
                return Results.Ok(new LinkedEntitiesEditViewModel
                {
                    EntityId = entity.EntityId.Value,
                    EntityTypes = store.Entities.Where(e => store.CanView(user, e.EntityId.Value))
                        .OrderBy(e => e.EntityName)
                        .Select(e => new ListItemString { Id = e.EntityId.ToString(), Text = e.EntityName })
                        .ToList(),
                    EntityTypeId = Filter(entityIdToFilter)?.ToString(),
                    ReadOnly = record.ReadOnly,
                    RecordName = record.RecordDisplayName,
                    LinkedEntitiesGridData = store.LinksOf(recordId, Filter(entityIdToFilter)),
                    DependingLinkedEntitiesGridData = NoDependingLinks()
                });
            }
        }).RequireAuthorization();

        app.MapGet("api/linked-entities/data", (Guid recordId, string entityIdToFilter, GovernanceStore store) =>
        {
            lock (store.Sync)
            {
                return store.FindRecord(recordId) == null
                    ? Results.NotFound()
                    : Results.Ok(new List<PagedViewModel<LinkedEntityGridRowItemViewModel>> { store.LinksOf(recordId, Filter(entityIdToFilter)), NoDependingLinks() });
            }
        }).RequireAuthorization();

        app.MapPost("api/linked-entities/search", (Guid entityId, GridOptionsViewModel options, GovernanceStore store, ClaimsPrincipal principal) =>
            RecordEndpoints.Grid(store, principal, entityId, _ => true, options)).RequireAuthorization();

        app.MapPost("api/linked-entities/search/data", (Guid entityId, GridOptionsViewModel options, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var entity = store.ViewableEntity(entityId, store.CurrentUser(principal));
                return entity == null ? Results.NotFound() : Results.Ok(RecordEndpoints.Page(store, entity, store.CurrentUser(principal), options, _ => true));
            }
        }).RequireAuthorization();

        app.MapPost("api/linked-entities/workflow-linking/search", (Guid entityId, GridOptionsViewModel options, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var entity = store.ViewableEntity(entityId, store.CurrentUser(principal));
                return entity == null
                    ? Results.Ok(new List<WorkflowLinkOptionViewModel>())
                    : Results.Ok(RecordEndpoints.Page(store, entity, store.CurrentUser(principal), options, _ => true).Items
                        .Select(r => new WorkflowLinkOptionViewModel { EntityTypeId = entityId, EntityTypeName = entity.EntityName, EntityId = r.Id, EntityName = r.RecordName })
                        .ToList());
            }
        }).RequireAuthorization();

        app.MapDelete("api/linked-entities/{linkedRecordId:guid}", (Guid linkedRecordId, Guid recordId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var user = store.CurrentUser(principal);
                if (!store.CanChangeLinks(recordId, user))
                {
                    return Results.Ok(new ActionResultViewModel { ErrorMessages = { "You may not change the links of this record." } });
                }

                if (!store.LinkedRecordIds(recordId).Contains(linkedRecordId))
                {
                    return Results.Ok(new ActionResultViewModel { ErrorMessages = { "The records are not linked." } });
                }

                store.RemoveLink(recordId, linkedRecordId);
                store.AuditLink(recordId, linkedRecordId, user.UserName, false);
                return Results.Ok(new ActionResultViewModel());
            }
        }).RequireAuthorization();
    }

    /// <summary>
    /// The page sends the filter empty when it has none.
    /// </summary>
    private static Guid? Filter(string entityIdToFilter) => Guid.TryParse(entityIdToFilter, out var entityId) ? entityId : null;

    /// <summary>
    /// The store keeps no depending forms, so no record has depending links.
    /// </summary>
    private static PagedViewModel<LinkedEntityGridRowItemViewModel> NoDependingLinks() => new() { Items = new List<LinkedEntityGridRowItemViewModel>(), TotalCount = 0 };
}
