/*
 * Checks rules that view models keep on their own, with no page rendered. A result decides success
 * from its errors, its warnings that need an override and a forced flag, and lists errors before
 * those warnings. The regulator region list starts with its default entry and has a
 * display-ordered copy. A unit registration names an existing property as its display column, and
 * a numeric record field reads its stored text the same way under any current culture.
 */
using Governance.ServiceModel;
using Governance.ViewModel;
using Governance.ViewModel.Ixratra;
using Governance.ViewModel.Records;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Reflection;

namespace Governance.Tests;

public class ViewModelRulesTests
{
    [Fact]
    public void ResultSucceedsOnlyWithoutErrorsAndWithOverriddenWarnings()
    {
        // A result built with no arguments has no errors or warnings, so it counts as a success.
        Assert.True(new ResultViewModel().Success);

        var withError = new ResultViewModel(new Result { Errors = { "Name is required" } });
        Assert.False(withError.Success);
        // forceSuccess makes a result succeed even though it carries an error.
        Assert.True(new ResultViewModel(new Result { Errors = { "Name is required" } }, forceSuccess: true).Success);

        // A warning that needs an override blocks success until OverrideWarnings is set on that
        // same object.
        var withWarning = new ResultViewModel(new Result { WarningsRequiringOverride = { "Duplicate name" } });
        Assert.False(withWarning.Success);
        withWarning.OverrideWarnings = true;
        Assert.True(withWarning.Success);
    }

    [Fact]
    public void ResultListsErrorsBeforeWarningsRequiringOverride()
    {
        // The second constructor argument becomes RedirectURL; both the formatted list and the
        // combined list put the errors a and b before the warning w.
        var result = new ResultViewModel(new Result { Errors = { "a", "b" }, WarningsRequiringOverride = { "w" } }, "/next");

        Assert.Equal("/next", result.RedirectURL);
        Assert.Equal("a<br/>bw", result.FormatedErrorList);
        Assert.Equal(new[] { "a", "b", "w" }, result.GetErrorsAndWarningsRequiringOverride());
    }

    [Fact]
    public void RegulatorRegionsStartWithTheDefaultAndOrderByDisplayOrder()
    {
        var regions = RegulatorRegionsHelper.RegulatorRegions;

        // The default entry is the very instance at index 0, and its id is Guid.Empty.
        Assert.Same(RegulatorRegionsHelper.DefaultRegulatorRegion, regions[0]);
        Assert.Equal(Guid.Empty, regions[0].RegulatorRegionId);
        Assert.Equal(14, regions.Count);
        // Only the Region values are compared, so the ordered list must match the full list after
        // a sort by DisplayOrder.
        Assert.Equal(regions.OrderBy(r => r.DisplayOrder).Select(r => r.Region), RegulatorRegionsHelper.RegulatorRegionsOrdered.Select(r => r.Region));
    }

    [Fact]
    public void AUnitRegistrationShowsAPropertyItHas()
    {
        // GetProperty returns null when the column named by the attribute is not a public property
        // of the type.
        var column = typeof(IxratraPathwayUnitRegistration).GetCustomAttribute<DisplayColumnAttribute>().DisplayColumn;

        Assert.NotNull(typeof(IxratraPathwayUnitRegistration).GetProperty(column));
    }

    [Fact]
    public void ANumericFieldReadsItsStoredValueWhateverTheCulture()
    {
        var culture = CultureInfo.CurrentCulture;
        // InvariantCulture is read-only, so a clone is changed instead, with a comma as the
        // decimal separator and a dot as the group separator, so that a parse of "1.5" under the
        // current culture would read it differently.
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try
        {
            var field = new RecordFieldNumericEditViewModel("1.5", 1);

            Assert.Equal(1.5m, field.Value);
            Assert.True(field.IsOrHasValue("1.5"));
        }
        finally
        {
            // Restoring the culture in finally keeps the comma culture from leaking into later
            // tests on this thread, even when an assertion fails.
            CultureInfo.CurrentCulture = culture;
        }
    }
}
