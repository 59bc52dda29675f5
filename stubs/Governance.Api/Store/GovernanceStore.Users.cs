// Part of the stand-in for the application's API server: what the store holds for users, roles'
// entity permissions, password resets and the audit trail of their changes.
using Governance.Utilities.Constants;
using Governance.Utilities.Constants.Audit;
using Governance.ViewModel.AuditTrail;
using Governance.ViewModel.Constants;
using Governance.ViewModel.EntityPermissions;
using Governance.ViewModel.Identity;

namespace Governance.Api.Store;

public partial class GovernanceStore
{
    /// <summary>
    /// The entity permissions of each role, by role id.
    /// </summary>
    public Dictionary<Guid, List<EntityPermissionSetting>> EntityPermissions { get; set; } = new();

    /// <summary>
    /// Reset tokens sent by e-mail after a forgotten-password request, with the user each is for.
    /// </summary>
    public Dictionary<string, Guid> PasswordResetTokens { get; set; } = new();

    /// <summary>
    /// Wrong passwords given in a row, by user id; the user is locked out at the fifth.
    /// </summary>
    public Dictionary<Guid, int> FailedSignIns { get; set; } = new();

    public const int SignInAttemptsBeforeLockout = 5;

    public RoleInfo FindRole(string roleName) =>
        Roles.FirstOrDefault(r => string.Equals(r.RoleName, roleName, StringComparison.OrdinalIgnoreCase));

    /// <summary>
    /// The permission (PermissionTypeId.View or .Modify) that the user has on an entity or an
    /// external source: Modify for GA and Admin users, else the widest that one of the user's
    /// roles is given, and at least View of the Actions entity, where every user lands; null when
    /// the user may not see it at all. The records routes ask this before they list, show, add,
    /// change or delete an entity's records.
    /// </summary>
    public Guid? EntityPermission(StoredUser user, Guid entityId)
    {
        if (user == null)
        {
            return null;
        }

        if (user.Roles.Contains(RoleName.GA_ROLE) || user.Roles.Contains(RoleName.ADMIN_ROLE))
        {
            return PermissionTypeId.Modify;
        }

        var types = Roles.Where(r => user.Roles.Contains(r.RoleName))
            .SelectMany(r => EntityPermissions.GetValueOrDefault(r.RoleId) ?? new List<EntityPermissionSetting>())
            .Where(p => Guid.TryParse(p.EntityId, out var id) && id == entityId)
            .Select(p => Guid.TryParse(p.PermissionTypeId, out var type) ? type : Guid.Empty)
            .ToList();
        return types.Contains(PermissionTypeId.Modify) ? PermissionTypeId.Modify
            : types.Contains(PermissionTypeId.View) || entityId.ToString() == AppSettings.ActionsEntityId ? PermissionTypeId.View
            : null;
    }

    public bool CanView(StoredUser user, Guid entityId) => EntityPermission(user, entityId) != null;

    public bool CanModify(StoredUser user, Guid entityId) => EntityPermission(user, entityId) == PermissionTypeId.Modify;

    /// <summary>
    /// Counts a wrong password for the user; the fifth in a row locks the user out, and the user
    /// is told by e-mail.
    /// </summary>
    public void SignInFailed(StoredUser user)
    {
        FailedSignIns[user.UserId] = FailedSignIns.GetValueOrDefault(user.UserId) + 1;
        if (FailedSignIns[user.UserId] >= SignInAttemptsBeforeLockout && !user.IsLocked)
        {
            user.IsLocked = true;
            SendEmail(user.Email, "UserLocked", Text(Governance.Utilities.LocalizeKeys.User_Manage_Locked_Email_Subject),
                $"<p>{user.FullName},</p><p>{Text(Governance.Utilities.LocalizeKeys.User_Manage_Locked_Email_Body)}</p>");
        }
    }

    /// <summary>
    /// When the user last added or changed a record, or changed a user or permissions.
    /// </summary>
    public DateTime? LastModification(StoredUser user)
    {
        bool ByUser(string name) => name != null && (name == user.UserName || name == user.FullName);
        return Records.Where(r => ByUser(r.UpdatedBy)).Select(r => r.UpdatedOn)
            .Concat(Records.Where(r => ByUser(r.CreatedBy)).Select(r => r.CreatedOn))
            .Concat(AuditTrail.Where(a => ByUser(a.UserName)).Select(a => (DateTime?)a.AuditDate))
            .Max();
    }

    /// <summary>
    /// Records a change for the audit screens: what changed (type and id), who changed it, and
    /// each value before and after.
    /// </summary>
    public void Audit(StoredUser by, string entityType, Guid id, string title, AuditChangeType changeType,
        params (string Name, string PreviousValue, string Value)[] values)
    {
        AuditTrail.Add(new AuditRecord
        {
            AuditId = Guid.NewGuid(),
            ObjectType = entityType,
            ObjectId = id,
            Title = title,
            ChangeType = changeType,
            UserName = by?.UserName,
            AuditDate = DateTime.UtcNow,
            Values = values.Select(v => new AuditEntityRowItemViewModel
            {
                Name = v.Name,
                PreviousValue = v.PreviousValue,
                Value = v.Value,
                Modified = v.PreviousValue != v.Value
            }).ToList()
        });
    }
}
