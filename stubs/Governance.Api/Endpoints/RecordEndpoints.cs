// Part of the stand-in for the application's API server: the records of an entity (list, dashboard,
// new, read, save, delete, search, export and print), the anonymous form, the per-record locks of
// field groups and the user search of the record form.
using System.Globalization;
using System.Security.Claims;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Governance.Api.Store;
using Governance.ViewModel;
using Governance.ViewModel.Attachment;
using Governance.ViewModel.Charts;
using Governance.ViewModel.Constants;
using Governance.ViewModel.Grid;
using Governance.ViewModel.LinkedEntities;
using Governance.ViewModel.ManageEntities;
using Governance.ViewModel.Records;
using Governance.ViewModel.User;

namespace Governance.Api.Endpoints;

public static class RecordEndpoints
{
    public static void MapRecordEndpoints(this WebApplication app)
    {
        app.MapGet("api/records", (Guid entityId, GovernanceStore store, ClaimsPrincipal principal) =>
            Grid(store, principal, entityId, _ => true)).RequireAuthorization();

        app.MapGet("api/records/getusertasks", (Guid entityId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            var userName = principal.FindFirstValue(ClaimTypes.Name);
            return Grid(store, principal, entityId, r => r.UserFields?.Any(f => string.Equals(f.Value, userName, StringComparison.OrdinalIgnoreCase)) == true);
        }).RequireAuthorization();

        app.MapGet("api/records/getlinks", (Guid entityId, Guid linkedRecordId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var linked = store.LinkedRecordIds(linkedRecordId);
                return Grid(store, principal, entityId, r => linked.Contains(r.RecordId.Value));
            }
        }).RequireAuthorization();

        app.MapPost("api/records/data", (Guid entityId, GridOptionsViewModel options, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var entity = store.ViewableEntity(entityId, store.CurrentUser(principal));
                return entity == null ? Results.NotFound() : Results.Ok(Page(store, entity, store.CurrentUser(principal), options, _ => true));
            }
        }).RequireAuthorization();

        app.MapGet("api/records/dash", (Guid entityId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var entity = store.ViewableEntity(entityId, store.CurrentUser(principal));
                return entity == null ? Results.NotFound() : Results.Ok(Dashboard(store, entity, store.CurrentUser(principal)));
            }
        }).RequireAuthorization();

        app.MapGet("api/records/search", (Guid entityId, string search, Guid? recordId, GovernanceStore store) =>
        {
            lock (store.Sync)
            {
                return store.Records.Where(r => r.EntityId == entityId && r.RecordId != recordId)
                    .Select(r => new ListItemString { Id = r.RecordId.ToString(), Text = store.RecordName(r) })
                    .Where(i => string.IsNullOrEmpty(search) || i.Text.Contains(search, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(i => i.Text)
                    .Take(20)
                    .ToList();
            }
        }).RequireAuthorization();

        app.MapGet("api/newrecord", (Guid entityId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var entity = store.FindEntity(entityId);
                return entity == null ? Results.NotFound() : Results.Ok(store.BuildRecord(entity, null, store.CurrentUser(principal)));
            }
        }).RequireAuthorization();

        app.MapPost("api/newrecord", (RecordEditViewModel posted, GovernanceStore store, ClaimsPrincipal principal) =>
            Save(store, store.CurrentUser(principal), posted, true, false)).RequireAuthorization();

        app.MapGet("api/record/{recordId:guid}", (Guid recordId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var stored = store.FindRecord(recordId);
                var entity = stored == null ? null : store.ViewableEntity(stored.EntityId, store.CurrentUser(principal));
                return entity == null ? Results.NotFound() : Results.Ok(store.WithWorkflowTask(store.BuildRecord(entity, stored, store.CurrentUser(principal))));
            }
        }).RequireAuthorization();

        app.MapPost("api/record", (RecordEditViewModel posted, GovernanceStore store, ClaimsPrincipal principal) =>
            Save(store, store.CurrentUser(principal), posted, false, false)).RequireAuthorization();

        app.MapDelete("api/record/{recordId:guid}", (Guid recordId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var stored = store.FindRecord(recordId);
                var entity = stored == null ? null : store.FindEntity(stored.EntityId);
                if (entity == null)
                {
                    return Results.Ok(Refused("The record does not exist."));
                }

                if (store.BuildRecord(entity, stored, store.CurrentUser(principal)).ReadOnly)
                {
                    return Results.Ok(Refused("You may not delete this record."));
                }

                store.RemoveRecord(stored, store.CurrentUser(principal).UserName);
                return Results.Ok(new ActionResultViewModel { SuccessMessages = { "The record was deleted." } });
            }
        }).RequireAuthorization();

        app.MapPost("api/record-field-group-permissions/{recordId:guid}/{fieldGroupId:guid}",
            (Guid recordId, Guid fieldGroupId, List<RecordFieldGroupPermissionSetting> permissions, GovernanceStore store, ClaimsPrincipal principal) =>
            {
                lock (store.Sync)
                {
                    var stored = store.FindRecord(recordId);
                    if (stored == null || !GovernanceStore.IsAdmin(store.CurrentUser(principal)))
                    {
                        return Results.Ok(Refused("Only an administrator may lock the fields of a record."));
                    }

                    var groupId = fieldGroupId.ToString().ToLower();
                    var locks = (stored.RecordFieldGroupPermissions ?? new()).Where(p => p.FieldGroupId != groupId).ToList();
                    locks.AddRange(permissions.Select(p => new RecordFieldGroupPermissionSetting
                    {
                        PermissionId = p.PermissionId == Guid.Empty ? Guid.NewGuid() : p.PermissionId,
                        RoleId = p.RoleId,
                        PermissionTypeId = p.PermissionTypeId,
                        PermissionConditionId = p.PermissionConditionId,
                        FieldGroupId = groupId
                    }));
                    var record = store.BuildRecord(store.FindEntity(stored.EntityId), stored, null);
                    record.RecordFieldGroupPermissions = locks;
                    store.StoreRecord(record, store.CurrentUser(principal).UserName);
                    return Results.Ok(new ActionResultViewModel());
                }
            }).RequireAuthorization();

        app.MapGet("api/public/newrecord", (Guid entityId, GovernanceStore store) =>
        {
            lock (store.Sync)
            {
                var entity = store.FindEntity(entityId);
                return entity is not { AllowAnonymousSubmissions: true } ? Results.NotFound() : Results.Ok(AnonymousForm(store, entity));
            }
        });

        app.MapPost("api/public/newrecord", (RecordEditViewModel posted, GovernanceStore store) =>
        {
            var entity = store.FindEntity(posted.EntityId);
            return entity is not { AllowAnonymousSubmissions: true }
                ? Results.Ok(Refused("This form does not take anonymous submissions."))
                : Save(store, null, posted, true, true);
        });

        app.MapPost("api/linked-entities/add", (Guid recordId, AddLinkedEntityViewModel link, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                if (store.FindRecord(recordId) == null || store.FindRecord(link.Id) == null)
                {
                    return Results.Ok(Refused("The record does not exist."));
                }

                if (!store.CanChangeLinks(recordId, store.CurrentUser(principal)))
                {
                    return Results.Ok(Refused("You may not change the links of this record."));
                }

                if (!store.AddLink(recordId, link.Id))
                {
                    return Results.Ok(Refused("The records are linked already."));
                }

                store.AuditLink(recordId, link.Id, store.CurrentUser(principal).UserName, true);
                return Results.Ok(new ActionResultViewModel());
            }
        }).RequireAuthorization();

        app.MapPost("api/record-image", (AttachmentLoadViewModel image, GovernanceStore store) =>
        {
            if (image.Bytes == null || image.ContentType?.StartsWith("image/") != true)
            {
                return Results.BadRequest();
            }

            lock (store.Sync)
            {
                var id = Guid.NewGuid();
                store.RecordImages[id] = image;
                return Results.Ok(new AttachmentItemViewModel { AttachmentId = id, FileName = image.FileName, ContentType = image.ContentType });
            }
        }).RequireAuthorization();

        app.MapGet("api/record-image/{imageId:guid}", (Guid imageId, GovernanceStore store) =>
        {
            lock (store.Sync)
            {
                return store.RecordImages.TryGetValue(imageId, out var image) ? Results.File(image.Bytes, image.ContentType) : Results.NotFound();
            }
        }).RequireAuthorization();

        app.MapPost("api/users/search", (UserSearchRequestViewModel request, GovernanceStore store) =>
        {
            lock (store.Sync)
            {
                var role = store.Roles.FirstOrDefault(r => r.RoleId == request.RoleId)?.RoleName;
                return store.Users
                    .Where(u => string.IsNullOrEmpty(request.SearchText)
                                || u.UserName.Contains(request.SearchText, StringComparison.OrdinalIgnoreCase)
                                || u.FullName.Contains(request.SearchText, StringComparison.OrdinalIgnoreCase))
                    .Where(u => role == null || u.Roles.Contains(role))
                    .OrderBy(u => u.UserName)
                    .Skip(request.Skip)
                    .Take(request.Take > 0 ? request.Take : 20)
                    .Select(GovernanceStore.Info)
                    .ToList();
            }
        }).RequireAuthorization();

        app.MapGet("api/records/export", (Guid entityId, string fieldIds, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var entity = store.FindEntity(entityId);
                if (entity == null)
                {
                    return Results.NotFound();
                }

                var user = store.CurrentUser(principal);
                var chosen = (fieldIds ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(Guid.Parse).ToList();
                var fields = chosen.Any()
                    ? chosen.Select(id => entity.Fields.FirstOrDefault(f => f.FieldId == id)).Where(f => f != null).ToList()
                    : ListFields(entity);
                var csv = new StringBuilder();
                csv.AppendLine(string.Join(",", fields.Select(f => Csv(f.FieldName))));
                foreach (var stored in store.Records.Where(r => r.EntityId == entityId).OrderBy(r => r.CreatedOn))
                {
                    var record = store.BuildRecord(entity, stored, user);
                    var values = GovernanceStore.AllFields(record).ToList();
                    csv.AppendLine(string.Join(",", fields.Select(f => Csv(values.FirstOrDefault(v => v.FieldId == f.FieldId) is { } v ? store.DisplayText(record, v) : string.Empty))));
                }

                return Results.File(Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(csv.ToString())).ToArray(),
                    "text/csv", $"{entity.EntityName} {DateTime.UtcNow:yyyy-MM-dd}.csv");
            }
        }).RequireAuthorization();

        app.MapGet("api/records/print", (Guid recordId, Guid? printAsUserId, GovernanceStore store, ClaimsPrincipal principal) =>
        {
            lock (store.Sync)
            {
                var user = store.CurrentUser(principal);
                if (printAsUserId.HasValue)
                {
                    if (!GovernanceStore.IsAdmin(user))
                    {
                        return Results.Forbid();
                    }

                    user = store.FindUser(printAsUserId.Value);
                }

                var stored = store.FindRecord(recordId);
                var entity = stored == null ? null : store.FindEntity(stored.EntityId);
                if (entity == null || user == null)
                {
                    return Results.NotFound();
                }

                return Results.File(PrintPdf(store, store.BuildRecord(entity, stored, user), entity, user), "application/pdf");
            }
        }).RequireAuthorization();
    }

    private static IResult Save(GovernanceStore store, StoredUser user, RecordEditViewModel posted, bool isNew, bool anonymous)
    {
        lock (store.Sync)
        {
            var entity = store.FindEntity(posted.EntityId);
            var stored = isNew || posted.RecordId == null ? null : store.FindRecord(posted.RecordId.Value);
            if (entity == null || (!isNew && stored?.EntityId != entity.EntityId))
            {
                return Results.Ok(Refused("The record does not exist."));
            }

            if ((!anonymous && !store.CanModify(user, entity.EntityId.Value)) || (stored != null && store.BuildRecord(entity, stored, user).ReadOnly))
            {
                return Results.Ok(Refused("You may not change this record."));
            }

            var errors = store.SaveRecord(entity, stored, posted, user, anonymous, out var saved);
            var result = new ActionResultViewModel<ItemId> { ErrorMessages = errors };
            if (saved != null)
            {
                result.Result = new ItemId { Id = saved.RecordId.Value };
                result.SuccessMessages.Add(isNew ? "The record was created." : "The record was saved.");
                if (isNew)
                {
                    store.StartWorkflowsFromRecord(saved, user);
                }
            }

            return Results.Ok(result);
        }
    }

    private static ActionResultViewModel Refused(string message) => new() { ErrorMessages = { message } };

    /// <summary>
    /// An anonymous visitor fills only the fields open to anonymous forms.
    /// </summary>
    private static RecordEditViewModel AnonymousForm(GovernanceStore store, EntityEditViewModel entity)
    {
        var record = store.BuildRecord(entity, null, null);
        var groups = (entity.FieldGroups ?? new()).Where(g => g.CanBeFilledAnonymously).Select(g => g.FieldGroupId.Value).ToList();
        foreach (var list in new System.Collections.IList[]
                 {
                     record.TextFields, record.NumericFields, record.RichTextFields, record.DateTimeFields, record.LabelFields, record.ComplianceStatusFields,
                     record.ProcessingStatusFields, record.RiskRatingFields, record.ImpactFields, record.LikelihoodFields, record.DropDownFields,
                     record.CheckboxListFields, record.UniqueIdFields, record.EmailFields, record.ImageFields, record.URLFields, record.PhoneNumberFields,
                     record.DropDownMultiFields, record.UserFields, record.LinksFields
                 })
        {
            foreach (var field in list.Cast<RecordFieldEditViewModel>().Where(f => !f.IsExternallyAccessible && !groups.Contains(f.FieldGroupId)).ToList())
            {
                list.Remove(field);
            }
        }

        record.ShowParentRecord = false;
        record.ShowSystemFields = false;
        return record;
    }

    private static List<EntityFieldEditViewModel> ListFields(EntityEditViewModel entity)
    {
        var fields = (entity.Fields ?? new()).Where(f => Guid.Parse(f.DataTypeId) != DataTypes.Label).OrderBy(f => f.Order).ToList();
        return fields.Any(f => f.ShowInList) ? fields.Where(f => f.ShowInList).ToList() : fields;
    }

    internal static IResult Grid(GovernanceStore store, ClaimsPrincipal principal, Guid entityId, Func<RecordEditViewModel, bool> which, GridOptionsViewModel options = null)
    {
        lock (store.Sync)
        {
            var entity = store.ViewableEntity(entityId, store.CurrentUser(principal));
            if (entity == null)
            {
                return Results.NotFound();
            }

            options ??= new GridOptionsViewModel { PageIndex = 0, PageSize = 20, SortingField = string.Empty, ShowSearch = true };
            var blank = store.BuildRecord(entity, null, null);
            var fields = GovernanceStore.AllFields(blank).ToList();
            var user = store.CurrentUser(principal);
            return Results.Ok(new RecordGridViewModel
            {
                EntityName = entity.EntityName,
                ReadOnly = store.BuildRecord(entity, null, user).FieldGroups.All(g => g.Readonly) || !store.CanModify(user, entity.EntityId.Value),
                ShowSystemFields = entity.ShowSystemFields,
                Columns = ListFields(entity).Select(f => new RecordGridColumnViewModel
                {
                    FieldId = f.FieldId.ToString().ToLower(),
                    DataTypeId = Guid.Parse(f.DataTypeId),
                    ColumnName = f.FieldName,
                    HelpText = f.HelpText,
                    SelectOptions = (fields.FirstOrDefault(x => x.FieldId == f.FieldId) switch
                    {
                        RecordFieldDropDownEditViewModel dropDown => dropDown.Items,
                        RecordFieldDropDownMultiEditViewModel multi => multi.Items,
                        RecordFieldCheckboxListEditViewModel checkboxList => checkboxList.Items.Select(i => new ListItemString { Id = i.Id, Text = i.Text }).ToList(),
                        RecordFieldUserFieldEditViewModel => store.Users.OrderBy(u => u.UserName).Select(u => new ListItemString { Id = u.UserId.ToString(), Text = u.UserName }).ToList(),
                        _ => new List<ListItemString>()
                    }).Select(i => new ListItem { Id = Guid.Parse(i.Id), Text = i.Text }).ToList()
                }).ToList(),
                GridData = Page(store, entity, user, options, which),
                GridOptions = options
            });
        }
    }

    /// <summary>
    /// One page of the entity's records as the user sees them, after the search, the column
    /// filters and the sort of the grid's options.
    /// </summary>
    internal static PagedViewModel<RecordGridRowItemViewModel> Page(GovernanceStore store, EntityEditViewModel entity, StoredUser user, GridOptionsViewModel options, Func<RecordEditViewModel, bool> which)
    {
        var columns = ListFields(entity);
        var rows = store.Records.Where(r => r.EntityId == entity.EntityId && which(r))
            .Select(stored => store.BuildRecord(entity, stored, user))
            .Select(record => (Record: record, Fields: GovernanceStore.AllFields(record).ToList()))
            .ToList();

        RecordFieldEditViewModel FieldOf((RecordEditViewModel Record, List<RecordFieldEditViewModel> Fields) row, string columnId) =>
            row.Fields.FirstOrDefault(f => string.Equals(f.FieldId.ToString(), columnId, StringComparison.OrdinalIgnoreCase));

        if (!string.IsNullOrWhiteSpace(options.Search))
        {
            rows = rows.Where(row => row.Fields.Any(f => store.DisplayText(row.Record, f)?.Contains(options.Search.Trim(), StringComparison.OrdinalIgnoreCase) == true)).ToList();
        }

        foreach (var search in (options.SearchOptions ?? new()).Where(s => !string.IsNullOrEmpty(s.ColumnId) && !string.IsNullOrEmpty(s.SearchValue)))
        {
            rows = rows.Where(row => Matches(store, row.Record, FieldOf(row, search.ColumnId), search)).ToList();
        }

        if (!string.IsNullOrEmpty(options.SortingField))
        {
            Func<(RecordEditViewModel Record, List<RecordFieldEditViewModel> Fields), IComparable> key = row =>
                SystemValue(row.Record, options.SortingField) is { } system ? system.Sort
                : FieldOf(row, options.SortingField) switch
                {
                    RecordFieldNumericEditViewModel numeric => numeric.Value,
                    RecordFieldUniqueIdEditViewModel uniqueId => uniqueId.Value,
                    RecordFieldDateTimeEditViewModel date => date.Value ?? DateTimeOffset.MinValue,
                    { } field => store.DisplayText(row.Record, field) ?? string.Empty,
                    _ => string.Empty
                };
            rows = (options.IsDesc ? rows.OrderByDescending(key) : rows.OrderBy(key)).ToList();
        }
        else
        {
            rows = rows.OrderByDescending(row => row.Record.CreatedOn).ToList();
        }

        var pageSize = options.PageSize > 0 ? options.PageSize : 20;
        return new PagedViewModel<RecordGridRowItemViewModel>
        {
            TotalCount = rows.Count,
            Username = user?.UserName,
            Items = rows.Skip(Math.Max(options.PageIndex, 0) * pageSize).Take(pageSize).Select(row => new RecordGridRowItemViewModel
            {
                Id = row.Record.RecordId.Value,
                EntityTypeId = entity.EntityId.Value,
                RecordName = row.Record.RecordDisplayName,
                NumLinks = row.Record.LinkedEntities.Count,
                ReadOnly = row.Record.ReadOnly,
                CreatedBy = row.Record.CreatedBy,
                CreatedOn = row.Record.CreatedOn,
                UpdatedBy = row.Record.UpdatedBy,
                UpdatedOn = row.Record.UpdatedOn,
                Values = columns.Select(column => FieldOf(row, column.FieldId.ToString()) is { } field
                    ? new RecordGridItemValueViewModel
                    {
                        DataTypeId = field.DataTypeId,
                        Value = field is RecordFieldLinksFieldEditViewModel links
                            ? string.Join("|", GovernanceStore.LinksOfField(row.Record, links).Select(l => $"/record/{l.Id}")) is { Length: > 0 } targets ? targets : null
                            : GovernanceStore.ValueText(field),
                        PlainText = store.DisplayText(row.Record, field),
                        Base64ImageString = field is RecordFieldImageEditViewModel && Guid.TryParse(GovernanceStore.ValueText(field), out var imageId)
                                                                                    && store.RecordImages.TryGetValue(imageId, out var image)
                            ? Convert.ToBase64String(image.Bytes)
                            : null
                    }
                    : new RecordGridItemValueViewModel { DataTypeId = Guid.Parse(column.DataTypeId) }).ToList()
            }).ToList()
        };
    }

    private static (IComparable Sort, string Text)? SystemValue(RecordEditViewModel record, string columnId)
    {
        if (!Guid.TryParse(columnId, out var id)) return null;
        if (id == SystemFieldsTypeId.CreatedBy) return (record.CreatedBy ?? string.Empty, record.CreatedBy);
        if (id == SystemFieldsTypeId.UpdatedBy) return (record.UpdatedBy ?? string.Empty, record.UpdatedBy);
        if (id == SystemFieldsTypeId.CreatedOn) return (record.CreatedOn ?? DateTime.MinValue, record.CreatedOn?.ToString("o"));
        if (id == SystemFieldsTypeId.UpdatedOn) return (record.UpdatedOn ?? DateTime.MinValue, record.UpdatedOn?.ToString("o"));
        return null;
    }

    /// <summary>
    /// A column filter: option ids for choice fields (any of them for several choices), a
    /// "[from,to]" range for dates, the number for numbers, else the text shown contains it.
    /// </summary>
    private static bool Matches(GovernanceStore store, RecordEditViewModel record, RecordFieldEditViewModel field, SearchOptionViewModel search)
    {
        var value = search.SearchValue.Trim();
        if (field == null)
        {
            return SystemValue(record, search.ColumnId) is not { } system
                || (system.Sort is DateTime on ? InRange(on, value) : system.Text?.Contains(value, StringComparison.OrdinalIgnoreCase) == true);
        }

        return field switch
        {
            RecordFieldCheckboxListEditViewModel checkboxList => checkboxList.Items.Any(i => i.IsChecked && string.Equals(i.Id, value, StringComparison.OrdinalIgnoreCase)),
            RecordFieldDropDownMultiEditViewModel multi => multi.SelectedValues.Any(v => string.Equals(v, value, StringComparison.OrdinalIgnoreCase)),
            RecordFieldDropDownEditViewModel dropDown => string.Equals(dropDown.Value, value, StringComparison.OrdinalIgnoreCase),
            RecordFieldDateTimeEditViewModel date => date.Value.HasValue && InRange(date.Value.Value.DateTime, value),
            RecordFieldNumericEditViewModel numeric => decimal.TryParse(value, out var number) && numeric.Value == number,
            RecordFieldUserFieldEditViewModel user => Guid.TryParse(value, out var userId) && string.Equals(user.Value, store.FindUser(userId)?.UserName, StringComparison.OrdinalIgnoreCase),
            _ => store.DisplayText(record, field)?.Contains(value, StringComparison.OrdinalIgnoreCase) == true
        };
    }

    private static bool InRange(DateTime on, string range)
    {
        var parts = range.Trim('[', ']').Split(',');
        var from = DateTime.TryParse(parts[0], out var f) ? f.Date : DateTime.MinValue;
        var to = parts.Length > 1 && DateTime.TryParse(parts[1], out var t) ? t.Date.AddDays(1) : DateTime.MaxValue;
        return on >= from && on < to;
    }

    /// <summary>
    /// The counts of the dashboard: one chart for the first field of each fixed kind and one for
    /// each dropdown field shown on the dashboard, counting the records the user may see.
    /// </summary>
    private static DashboardViewModel Dashboard(GovernanceStore store, EntityEditViewModel entity, StoredUser user)
    {
        var records = store.Records.Where(r => r.EntityId == entity.EntityId).Select(r => store.BuildRecord(entity, r, user)).ToList();
        var fields = (entity.Fields ?? new()).OrderBy(f => f.Order).ToList();
        EntityFieldEditViewModel First(Guid dataTypeId) => fields.FirstOrDefault(f => Guid.Parse(f.DataTypeId) == dataTypeId);
        int Count(EntityFieldEditViewModel field, Guid value) => records.Count(r => GovernanceStore.AllFields(r)
            .Any(f => f.FieldId == field.FieldId && string.Equals(GovernanceStore.ValueText(f), value.ToString(), StringComparison.OrdinalIgnoreCase)));

        var model = new DashboardViewModel { EntityId = entity.EntityId.Value, EntityName = entity.EntityName, DropdownRecords = new() };
        if (First(DataTypes.ComplianceStatus) is { } compliance)
        {
            model.ComplianceStatusFieldId = compliance.FieldId.Value;
            model.ComplianceStatusFieldName = compliance.FieldName;
            model.ComplianceStatusRecords = new ComplianceStatusDashboardViewModel
            {
                Order = compliance.Order,
                NumFullyCompliantRecords = Count(compliance, ComplianceStatuses.FullyCompliant),
                NumPartlyCompliantRecords = Count(compliance, ComplianceStatuses.PartCompliant),
                NumNotCompliantRecords = Count(compliance, ComplianceStatuses.NotCompliant)
            };
        }

        if (First(DataTypes.ProcessingStatus) is { } processing)
        {
            model.ProcessingStatusFieldId = processing.FieldId.Value;
            model.ProcessingStatusFieldName = processing.FieldName;
            model.ProcessingStatusRecords = new ProcessingStatusDashboardViewModel
            {
                Order = processing.Order,
                NumOpenRecords = Count(processing, ProcessingStatuses.Open),
                NumClosedRecords = Count(processing, ProcessingStatuses.Closed)
            };
        }

        if (First(DataTypes.RiskRating) is { } riskRating)
        {
            model.RiskRatingFieldId = riskRating.FieldId.Value;
            model.RiskRatingFieldName = riskRating.FieldName;
            model.RiskRatingRecords = new RiskRatingDashboardViewModel
            {
                Order = riskRating.Order,
                NumGreenRecords = Count(riskRating, RiskRatings.Green),
                NumAmberRecords = Count(riskRating, RiskRatings.Amber),
                NumAmberRedRecords = Count(riskRating, RiskRatings.AmberRed),
                NumRedRecords = Count(riskRating, RiskRatings.Red)
            };
        }

        if (First(DataTypes.Impact) is { } impact)
        {
            model.ImpactFieldId = impact.FieldId.Value;
            model.ImpactFieldName = impact.FieldName;
            model.ImpactRecords = new ImpactDashboardViewModel
            {
                Order = impact.Order,
                NumMinorRecords = Count(impact, ImpactStatuses.Minor),
                NumModerateRecords = Count(impact, ImpactStatuses.Moderate),
                NumSignificantRecords = Count(impact, ImpactStatuses.Significant),
                NumSevereRecords = Count(impact, ImpactStatuses.Severe)
            };
        }

        if (First(DataTypes.Likelihood) is { } likelihood)
        {
            model.LikelihoodFieldId = likelihood.FieldId.Value;
            model.LikelihoodFieldName = likelihood.FieldName;
            model.LikelihoodRecords = new LikelihoodDashboardViewModel
            {
                Order = likelihood.Order,
                NumRemoteRecords = Count(likelihood, LikelihoodStatuses.Remote),
                NumPossibleRecords = Count(likelihood, LikelihoodStatuses.Possible),
                NumLikelyRecords = Count(likelihood, LikelihoodStatuses.Likely),
                NumCertainRecords = Count(likelihood, LikelihoodStatuses.Certain)
            };
        }

        foreach (var dropDown in fields.Where(f => Guid.Parse(f.DataTypeId) == DataTypes.Dropdown && f.ShowOnDashboard))
        {
            model.DropdownRecords.Add(new DropdownDashboardViewModel
            {
                Order = dropDown.Order,
                FieldId = dropDown.FieldId.Value,
                DashboardTitle = dropDown.FieldName,
                DataPoints = dropDown.DropDownValues.Select(v => new ChartDataPointViewModel
                {
                    PointName = v.Value,
                    PointValue = Count(dropDown, v.Id),
                    ColorHex = string.IsNullOrEmpty(v.HexColor) ? null : Hex(Rgb(v.HexColor)),
                    FilterValue = v.Id.ToString().ToLower()
                }).ToList()
            });
        }

        return model;
    }

    /// <summary>
    /// A colour as "rgb(r, g, b)", the form the records grid reads, from "#rrggbb" or as given.
    /// </summary>
    private static string Rgb(string color)
    {
        if (color.StartsWith('#') && color.Length == 7 && int.TryParse(color[1..], NumberStyles.HexNumber, null, out var rgb))
        {
            return $"rgb({(rgb >> 16) & 255}, {(rgb >> 8) & 255}, {rgb & 255})";
        }

        return color;
    }

    private static string Hex(string rgb)
    {
        var parts = rgb.Replace("rgb(", string.Empty).TrimEnd(')').Split(',');
        return parts.Length == 3 && parts.All(p => int.TryParse(p, out _))
            ? "#" + string.Concat(parts.Select(p => int.Parse(p).ToString("X2")))
            : rgb;
    }

    private static string Csv(string text)
    {
        text ??= string.Empty;
        return text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
    }

    /// <summary>
    /// The record as a PDF to print: the field groups and values that the user may see.
    /// </summary>
    private static byte[] PrintPdf(GovernanceStore store, RecordEditViewModel record, EntityEditViewModel entity, StoredUser user)
    {
        GlobalFontSettings.FontResolver ??= new SystemFontResolver();
        var options = new XPdfFontOptions(PdfFontEncoding.WinAnsi);
        var heading = new XFont(SystemFontResolver.Family, 16, XFontStyleEx.Regular, options);
        var text = new XFont(SystemFontResolver.Family, 10, XFontStyleEx.Regular, options);
        var document = new PdfDocument();
        document.Info.Title = $"{entity.EntityName} - {record.RecordDisplayName}";
        // Plain content streams keep the printed text searchable as it stands.
        document.Options.CompressContentStreams = false;
        XGraphics page = null;
        double y = 0;
        void Line(string line, XFont font, double x = 40, string label = null)
        {
            if (page == null || y > 800)
            {
                page?.Dispose();
                page = XGraphics.FromPdfPage(document.AddPage());
                y = 50;
            }

            if (label != null)
            {
                page.DrawString(label, font, XBrushes.Black, 40, y);
            }

            page.DrawString(line, font, XBrushes.Black, x, y);
            y += font.Size * 1.5;
        }

        Line($"{entity.EntityName}: {record.RecordDisplayName}", heading);
        Line($"Printed as {user.FullName} on {DateTime.UtcNow:dd/MM/yyyy HH:mm} UTC", text);
        var fields = GovernanceStore.AllFields(record).ToList();
        foreach (var group in record.FieldGroups)
        {
            y += 10;
            Line(group.Name, heading);
            foreach (var field in fields.Where(f => f.FieldGroupId.ToString().ToLower() == group.Id && f is not RecordFieldLabelEditViewModel))
            {
                var label = field.FieldName;
                foreach (var wrapped in Wrap(store.DisplayText(record, field), 70))
                {
                    Line(wrapped, text, 200, label);
                    label = null;
                }
            }
        }

        page?.Dispose();
        using var pdf = new MemoryStream();
        document.Save(pdf);
        return pdf.ToArray();
    }

    private static IEnumerable<string> Wrap(string text, int width)
    {
        var line = new StringBuilder();
        foreach (var word in (text ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
        {
            if (line.Length > 0 && line.Length + word.Length >= width)
            {
                yield return line.ToString();
                line.Clear();
            }

            line.Append(line.Length > 0 ? " " : string.Empty).Append(word);
        }

        yield return line.ToString();
    }

    /// <summary>
    /// Gives PDFsharp the DejaVu Sans font of the machine's fonts (Debian's fonts-dejavu-core).
    /// </summary>
    private class SystemFontResolver : IFontResolver
    {
        public const string Family = "DejaVu Sans";

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic) => new(Family);

        public byte[] GetFont(string faceName) =>
            File.ReadAllBytes(Directory.EnumerateFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories).First());
    }
}
