namespace Governance.Utilities.Constants.Audit
{
    /// <summary>
    /// What an audit row records: a new object, a change of its values, or its removal.
    /// </summary>
    public enum AuditChangeType
    {
        Created,
        Updated,
        Deleted
    }
}
