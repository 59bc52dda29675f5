namespace Governance.Web.Client.ViewModel.Grid
{
    /// <summary>
    /// Untyped base, so a column can hold any filter kind and be matched by type.
    /// </summary>
    public class ColumnSearchInfo
    {

    }

    public class ColumnSearchInfo<T> : ColumnSearchInfo
    {
        public T Value { get; set; }
    }

    public class TextColumnSearchInfo : ColumnSearchInfo<string>
    {

    }

    public class LinkColumnSearchInfo : ColumnSearchInfo<string>
    {

    }

    public class NumericColumnSearchInfo : ColumnSearchInfo<int?>
    {

    }

    public class DateTimeColumnSearchInfo : ColumnSearchInfo<DateTimeOffset?>
    {
        public DateTimeOffset? ToValue { get; set; }

        /// <summary>
        /// Keeps only the date part, for example "[2024-01-05,]" when ToValue is null. Parse reads
        /// back the same form.
        /// </summary>
        public override string ToString()
        {
            return $"[{Value?.Date:yyyy-MM-dd},{ToValue?.Date:yyyy-MM-dd}]";
        }

        public bool Parse(string val)
        {
            // Trimming takes off every leading and trailing bracket, and a null input gives a null
            // array.
            var splitted = val?.Trim(new char[] { '[', ']' }).Split(',');

            if (splitted != null && splitted.Length > 0)
            {
                // An empty start date leaves the range open at its start; an unreadable one rejects
                // the whole value, and ToValue stays unchanged.
                if (DateTimeOffset.TryParse(splitted[0], out var value) || splitted[0].Length == 0)
                {
                    Value = splitted[0].Length == 0 ? null : value;
                    // A missing or unreadable end date clears ToValue, so the range is open at its
                    // end.
                    ToValue = splitted.Length > 1 && DateTimeOffset.TryParse(splitted[1], out var toValue) ? toValue : null;
                    return true;
                }
            }
            return false;
        }
    }

    public class SelectColumnSearchInfo : ColumnSearchInfo<string>
    {
        public List<Governance.ViewModel.ListItemString> SelectOptions { get; set; }
    }
}
