/*
 * Tests the record form's field rules through RecordEditViewModelValidator and the records grid's
 * column filters through EntityRecordsGridHelper and the grid column extensions. A builder places
 * the given fields into the record's typed lists, and Errors returns just the messages the
 * validator produces. The filter test builds search info from column models, loads saved search
 * options into it, and resets it.
 */
using Governance.ViewModel;
using Governance.ViewModel.Constants;
using Governance.ViewModel.Records;
using Governance.Web.Client.Pages.Records;
using Governance.Web.Client.ViewModel.Grid;
using Governance.Web.Components.Utils;

namespace Governance.Tests;

/// <summary>
/// The rules of the record form's validators and of the records grid's filters.
/// </summary>
public class RecordRulesTests
{
    /// <summary>
    /// Each given field goes into the list of its own type through OfType. Every list is non-null,
    /// empty where no field of its type was given. A field of a type that has no OfType here, such
    /// as a numeric field, is dropped and never reaches the validator.
    /// </summary>
    private static RecordEditViewModel Record(params RecordFieldEditViewModel[] fields) => new()
    {
        TextFields = fields.OfType<RecordFieldTextEditViewModel>().ToList(),
        EmailFields = fields.OfType<RecordFieldEmailEditViewModel>().ToList(),
        URLFields = fields.OfType<RecordFieldURLEditViewModel>().ToList(),
        PhoneNumberFields = fields.OfType<RecordFieldPhoneNumberEditViewModel>().ToList(),
        CheckboxListFields = fields.OfType<RecordFieldCheckboxListEditViewModel>().ToList(),
        NumericFields = new(), RichTextFields = new(), DateTimeFields = new(), ComplianceStatusFields = new(), RiskRatingFields = new(),
        ImpactFields = new(), LikelihoodFields = new(), ProcessingStatusFields = new(), DropDownFields = new(),
        DropDownMultiFields = fields.OfType<RecordFieldDropDownMultiEditViewModel>().ToList(),
        LinksFields = fields.OfType<RecordFieldLinksFieldEditViewModel>().ToList(), LinkedEntities = new()
    };

    /// <summary>
    /// Only the error messages are kept, in the validator's order.
    /// </summary>
    private static List<string> Errors(params RecordFieldEditViewModel[] fields) =>
        new RecordEditViewModelValidator().Validate(Record(fields)).Errors.Select(e => e.ErrorMessage).ToList();

    [Fact]
    public void EmailsAreCheckedOneByOneBetweenCommasWhetherOrNotTheFieldIsMandatory()
    {
        // The value is split at commas and each part checked. Both parts are valid, so no error
        // even though the field is not mandatory.
        Assert.Empty(Errors(new RecordFieldEmailEditViewModel("clerk@example.org,chair@example.org")));
        // One bad part gives a single message for the whole field.
        Assert.Equal(new[] { "One of the emails provided is not valid" }, Errors(new RecordFieldEmailEditViewModel("clerk@example.org,chair")));
    }

    [Fact]
    public void AMandatoryFieldMayBeLeftEmptyOnlyByAnAdminWhereTheFieldAllowsIt()
    {
        // An empty mandatory text field fails.
        Assert.Single(Errors(new RecordFieldTextEditViewModel("") { Mandatory = true }));
        // AllowAoOverride alone is not enough to leave it empty.
        Assert.Single(Errors(new RecordFieldTextEditViewModel("") { Mandatory = true, AllowAoOverride = true }));
        // Only AllowAoOverride together with IsAdmin lets it pass empty.
        Assert.Empty(Errors(new RecordFieldTextEditViewModel("") { Mandatory = true, AllowAoOverride = true, IsAdmin = true }));
        // A mandatory checkbox list whose one item is left as constructed, without
        // AllowAoOverride, still fails.
        Assert.Single(Errors(new RecordFieldCheckboxListEditViewModel { Mandatory = true, Items = { new CheckboxItemViewModel { Id = "a", Text = "A" } } }));
        Assert.Single(Errors(new RecordFieldDropDownMultiEditViewModel("") { Mandatory = true, AllowAoOverride = true }));
        Assert.Empty(Errors(new RecordFieldDropDownMultiEditViewModel("") { Mandatory = true, AllowAoOverride = true, IsAdmin = true }));
        // A mandatory links field with an entity but no links fails with its own message unless
        // the admin override applies.
        Assert.Equal(new[] { "Link of this type is mandatory" }, Errors(new RecordFieldLinksFieldEditViewModel { Mandatory = true, AllowAoOverride = true, EntityId = Guid.NewGuid().ToString() }));
        Assert.Empty(Errors(new RecordFieldLinksFieldEditViewModel { Mandatory = true, AllowAoOverride = true, IsAdmin = true, EntityId = Guid.NewGuid().ToString() }));
    }

    [Fact]
    public void WebAddressesAndPhoneNumbersAreCheckedOnMandatoryFieldsOnly()
    {
        // A mandatory web address that isn't one fails.
        Assert.Equal(new[] { "Please provide a valid url" }, Errors(new RecordFieldURLEditViewModel("not a url") { Mandatory = true }));
        // An address without a scheme is accepted.
        Assert.Empty(Errors(new RecordFieldURLEditViewModel("www.example.org/board") { Mandatory = true }));
        // The same bad value passes when the field is not mandatory.
        Assert.Empty(Errors(new RecordFieldURLEditViewModel("not a url")));
        // A mandatory phone number that is too short fails, with an example in the message.
        Assert.Equal(new[] { "Please provide a valid phone number, e.g.: +44 7222 555555" }, Errors(new RecordFieldPhoneNumberEditViewModel("555") { Mandatory = true }));
        Assert.Empty(Errors(new RecordFieldPhoneNumberEditViewModel("+44 7222 555555") { Mandatory = true }));
        // A number without its country code is accepted too.
        Assert.Empty(Errors(new RecordFieldPhoneNumberEditViewModel("7222 555555") { Mandatory = true }));
    }

    [Fact]
    public void ChoiceColumnsFilterOnLowerCaseOptionIdsAndDateFiltersKeepTheirRange()
    {
        var option = Guid.NewGuid();
        // A dropdown column gets select search info whose option ids are the lowercase strings of
        // the option Guids.
        var select = Assert.IsType<SelectColumnSearchInfo>(EntityRecordsGridHelper.GetColumnSearchInfo(new RecordGridColumnViewModel
        {
            DataTypeId = DataTypes.Dropdown,
            SelectOptions = { new ListItem { Id = option, Text = "Open" } }
        }));
        Assert.Equal(option.ToString().ToLower(), select.SelectOptions.Single().Id);
        // A label column gets no search info, so it has no filter.
        Assert.Null(EntityRecordsGridHelper.GetColumnSearchInfo(new RecordGridColumnViewModel { DataTypeId = DataTypes.Label }));

        // LoadSearchInfo copies each search option's value into the column with the same Id. The
        // date column's bracketed range is parsed and written back unchanged by ToString, and "x"
        // becomes the select's Value.
        var dates = new DateTimeColumnSearchInfo();
        var columns = new List<GridColumnInfo> { new() { Id = "due", SearchInfo = dates }, new() { Id = "status", SearchInfo = select } };
        var options = new GridOptionsViewModel { SearchOptions = { new() { ColumnId = "due", SearchValue = "[2026-01-05,2026-01-31]" }, new() { ColumnId = "status", SearchValue = "x" } } };
        columns.LoadSearchInfo(options);
        Assert.Equal("[2026-01-05,2026-01-31]", dates.ToString());
        Assert.Equal("x", select.Value);
        // ResetSearch empties the options list and returns the date filter to its empty form
        // "[,]".
        columns.ResetSearch(options);
        Assert.Empty(options.SearchOptions);
        Assert.Equal("[,]", dates.ToString());
    }
}
