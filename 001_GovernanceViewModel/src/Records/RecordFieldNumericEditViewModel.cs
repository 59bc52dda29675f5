#pragma warning disable IDE0130
using System.Globalization;

namespace Governance.ViewModel.Records;

/// <summary>
/// Decimal field that shows two decimal places unless a count is passed in.
/// </summary>
public class RecordFieldNumericEditViewModel : RecordFieldEditViewModel<decimal>
{
    public RecordFieldNumericEditViewModel()
    {
        DecimalPlaces = 2;
    }
    
    public int DecimalPlaces { get; set; }

    /// <summary>
    /// The value is read in the invariant culture, as IsOrHasValue writes it; when value is null,
    /// Value stays 0, and DecimalPlaces is the given count or 2 either way.
    /// </summary>
    public RecordFieldNumericEditViewModel(string? value, int? decimalPlaces)
    {
        DecimalPlaces = decimalPlaces ?? 2;
        if (value != null)
        {
            Value = decimal.Parse(value, CultureInfo.InvariantCulture);
        }
    }

    public override bool IsOrHasValue(string checkValue)
    {
        // Uses the invariant culture, and decimal keeps trailing zeros, so 1.50 gives "1.50" and
        // does not match "1.5".
        return Value.ToString(CultureInfo.InvariantCulture) == checkValue;
    }
}
