/*
 * An admin page that lists users in a paged grid and lets an admin unlock, delete or reset
 * multi-factor sign-in for them. On first load it fetches last-access times, then the signed-in
 * user's id, then the grid data and options from the API, and then builds the column definitions.
 * Whenever the grid reports a source change, ReloadData fetches access times and rows again
 * through AdminDataService using the page's current GridOptions. Each row action sends a request
 * through ServiceCallHelper with the Fluxor dispatcher and reloads the grid only when the call
 * reports OK. When the Ixratra module integration setting is on, the page shows only a message.
 */
using Microsoft.AspNetCore.Authorization;
using GA.Shared.UI.Blazor.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Governance.ViewModel;
using Governance.ViewModel.Grid;
using Governance.ViewModel.Login;
using Governance.ViewModel.User;
using Governance.Web.Client.Services;
using Governance.Web.Client.Utils;
using Governance.Web.Client.ViewModel.Grid;
using Governance.Utilities;
using Governance.Web.Components.Components;
using Microsoft.AspNetCore.Components.Web;
using Fluxor.Blazor.Web.Components;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components.Routing;
using Fluxor;
using Governance.Interfaces.Client;

namespace Governance.Web.Client.Pages.User;

/// <summary>
/// Only authorized users can reach the route, and the page derives from FluxorComponent so it can
/// pass the dispatcher to ServiceCallHelper.
/// </summary>
[Authorize]
[Route("/admin/manage-users")]
public class ManageUsers : FluxorComponent
{
    [Inject] private GaDialogService DialogService { get; set; }
    [Inject] private AdminDataService AdminDataService { get; set; }
    [Inject] private IAppSettingsService AppSettings { get; set; }
    [Inject] private LocalizationService Localization { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] private IDispatcher Dispatcher { get; set; }
    [Inject] private HttpClient Http { get; set; }

    private List<GridColumnInfo> Columns { get; set; }
    private PagedViewModel<UserGridRowItemViewModel> GridData { get; set; }

    /// <summary>
    /// Maps a user Id to that user's last access time; it is replaced on every reload and read by
    /// the Last Access column formatter.
    /// </summary>
    private Dictionary<Guid, DateTime> LastAccessTimes { get; set; }

    /// <summary>
    /// Placeholder options for the first page of 20 rows with no sort field; InitializeGrid
    /// replaces them with the server's options, and the same instance is handed to the grid and to
    /// GetUserGridData.
    /// </summary>
    private GridOptionsViewModel GridOptions { get; set; } =
            new GridOptionsViewModel() { PageIndex = 0, PageSize = 20, SortingField = string.Empty };

    private ConfirmModal ConfirmModal { get; set; }
    /// <summary>
    /// Holds Guid.Empty when the API returns no UserId; the Delete column uses it to hide the link
    /// on the admin's own row.
    /// </summary>
    private Guid CurrentUserId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // This early return leaves out the grid and the ConfirmModal, but OnInitializedAsync still
        // runs all of its API calls.
        if (AppSettings.Settings.IxratraModuleIntegration)
        {
            builder.AddMarkupContent(0, "<div>Please manage users within Ixratra</div>\r\n");
            return;
        }

        builder.AddMarkupContent(1, "<h4>User Management</h4>\r\n");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row mb-2");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-md-4");
        builder.OpenElement(6, "a");
        builder.AddAttribute(7, "class", "btn btn-primary");
        builder.AddAttribute(8, "href", "admin/user/new");
        builder.AddMarkupContent(9, "<span class=\"oi oi-plus\" aria-hidden=\"true\"></span> ");
        builder.AddContent(10, Localization.GetString(LocalizeKeys.NewUser));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // GridData stays null until InitializeGrid finishes, so the loading text shows on any
        // render that happens while the awaits in OnInitializedAsync are pending.
        if (GridData == null)
        {
            builder.AddMarkupContent(11, "<p>\r\n            <em>Loading...</em>\r\n        </p>\r\n");
        }
        else
        {
            builder.OpenComponent<Governance.Web.Components.Grid<UserGridRowItemViewModel>>(12);
            builder.AddAttribute(13, "Columns", Columns);
            builder.AddAttribute(14, "GridData", GridData);
            builder.AddAttribute(15, "GridOptions", GridOptions);
            // The grid calls ReloadData when it changes paging, sorting or searching, so those
            // changes reach the server through GridOptions.
            builder.AddAttribute(16, "OnSourceUpdate", EventCallback.Factory.Create(this, ReloadData));
            builder.CloseComponent();
        }

        builder.OpenComponent<ConfirmModal>(17);
        builder.AddComponentReferenceCapture(18, value => ConfirmModal = (ConfirmModal)value);
        builder.CloseComponent();
    }

    /// <summary>
    /// A shared empty cell fragment; this method group converts to a RenderFragment, so formatters
    /// return it whenever a row has nothing to show.
    /// </summary>
    private static void RenderEmptyDiv(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div></div>\r\n");
    }

    /// <summary>
    /// Access times are fetched before rows so the Last Access column reads a dictionary at least
    /// as fresh as the rows; StateHasChanged then requests a render with the new data.
    /// </summary>
    private async Task ReloadData()
    {
        LastAccessTimes = await AdminDataService.GetLastAccessHistoryDictionary();
        GridData = await AdminDataService.GetUserGridData(GridOptions);
        StateHasChanged();
    }

    private async Task InitializeGrid()
    {
        // GetFromJsonAsync throws on a non-success status. Unlike the other calls, it does not go
        // through ServiceCallHelper, so a failure here surfaces from OnInitializedAsync.
        var response = await Http.GetFromJsonAsync<UserGridViewModel>("/api/admin/users");
        GridData = response.GridData;
        GridOptions = response.GridOptions;
    
        // Resulting column order: user name, first name, last name, email and roles, then MFA type
        // if enabled, locked, last access, edit, delete, and Reset MFA if enabled. The first four
        // columns are searchable, and only the first three can be sorted.
        Columns = new List<GridColumnInfo>()
        {
            new GridColumnInfo()
            { ColumnName = Localization.GetString(LocalizeKeys.UserName), PropertyName = "UserName",Id = "UserName", Sortable = true,
                SearchInfo = new TextColumnSearchInfo() },
            new GridColumnInfo()
            { ColumnName = Localization.GetString(LocalizeKeys.FirstName), PropertyName = "FirstName",Id = "FirstName", Sortable = true,
                SearchInfo = new TextColumnSearchInfo() },
            new GridColumnInfo()
            { ColumnName = Localization.GetString(LocalizeKeys.LastName), PropertyName = "LastName",Id = "LastName", Sortable = true,
                SearchInfo = new TextColumnSearchInfo()},
            new GridColumnInfo()
            { ColumnName = Localization.GetString(LocalizeKeys.Email), PropertyName = "Email",Id = "Email", Sortable = false,
                SearchInfo = new TextColumnSearchInfo()},
            new GridColumnInfo()
            { ColumnName = Localization.GetString(LocalizeKeys.Roles), PropertyName = "RoleNames",Id = "RoleNames", Sortable = false },
        };

        if (AppSettings.Settings.MfaEnabled)
        {
            Columns.Add(new GridColumnInfo()
            { ColumnName = Localization.GetString(LocalizeKeys.MultiFactor), PropertyName = "MfaType", Id = "MfaType", Sortable = false});
        }

        Columns.Add(new GridColumnInfo()
        {
            ColumnName = Localization.GetString(LocalizeKeys.IsLocked),
            PropertyName = "IsLocked",
            Id = "IsLocked",
            Sortable = false,
            Formatter = ob =>
            {
                var item = (UserGridRowItemViewModel)ob.Item2;
                if (!item.IsLocked)
                {
                    return RenderEmptyDiv;
                }

                return (builder) =>
                {
                    builder.OpenElement(0, "div");
                    builder.OpenElement(1, "a");
                    // An empty href combined with preventDefault on click keeps the link look
                    // without navigating away.
                    builder.AddAttribute(2, "href", "");
                    // The lambda captures this row's item, so the click unlocks exactly that user;
                    // a successful unlock then reloads and the link disappears.
                    builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Unlock(item)));
                    builder.AddEventPreventDefaultAttribute(4, "onclick", true);
                    builder.AddContent(5, Localization.GetString(LocalizeKeys.Unlock));
                    builder.CloseElement();
                    builder.CloseElement();
                };
            }
        });

        // This column has no PropertyName; its value comes from LastAccessTimes looked up by
        // item.Id, and users without an entry get an empty cell.
        Columns.Add(new GridColumnInfo() { ColumnName = Localization.GetString(LocalizeKeys.LastAccess),  Id = "LastAccessTime", Sortable = false,
            Formatter = ob =>
            {
                var item = (UserGridRowItemViewModel)ob.Item2;
                if (!LastAccessTimes.TryGetValue(item.Id, out var lastAccessTime))
                {
                    return RenderEmptyDiv;
                }

                return (builder) =>
                {
                    builder.OpenElement(0, "div");
                    // Date and time use the current culture's short patterns joined by a space,
                    // for example a short date followed by " " and a short time.
                    builder.AddContent(1, lastAccessTime.ToShortDateString());
                    builder.AddContent(2, " ");
                    builder.AddContent(3, lastAccessTime.ToShortTimeString());
                    builder.CloseElement();
                };
            }
        });

        Columns.Add(new GridColumnInfo()
        {
            Formatter = ob =>
            {
                var item = (UserGridRowItemViewModel)ob.Item2;
                return (builder) =>
                {
                    builder.OpenElement(0, "div");
                    builder.OpenElement(1, "a");
                    // The link path is built from the row's Guid, giving admin/user/edit/ followed
                    // by that Id.
                    builder.AddAttribute(2, "href", "admin/user/edit/" + item.Id.ToString());
                    builder.AddContent(3, "Edit");
                    builder.CloseElement();
                    builder.CloseElement();
                };
            }
        });

        Columns.Add(new GridColumnInfo()
        {
            Formatter = ob =>
            {
                // Rows matching CurrentUserId get no Delete link. If CurrentUserId stayed
                // Guid.Empty, only a row whose Id is Guid.Empty would lose it.
                if (ob.Item2.Id != CurrentUserId)
                {
                    var item = (UserGridRowItemViewModel)ob.Item2;
                    return (builder) =>
                    {
                        builder.OpenElement(0, "div");
                        builder.OpenElement(1, "a");
                        builder.AddAttribute(2, "href", "");
                        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Delete(item)));
                        builder.AddEventPreventDefaultAttribute(4, "onclick", true);
                        builder.AddContent(5, "Delete");
                        builder.CloseElement();
                        builder.CloseElement();
                    };
                }

                return RenderEmptyDiv;
            }
        });

        // Checked again here so that, when MFA is enabled, the reset action column comes last,
        // after Delete.
        if (AppSettings.Settings.MfaEnabled)
        {
            Columns.Add(new GridColumnInfo()
            {
                Formatter = ob =>
                {
                    var item = (UserGridRowItemViewModel)ob.Item2;
                    return (builder) =>
                    {
                        builder.OpenElement(0, "div");
                        builder.OpenElement(1, "a");
                        builder.AddAttribute(2, "href", "");
                        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ResetMfa(item)));
                        builder.AddEventPreventDefaultAttribute(4, "onclick", true);
                        builder.AddContent(5, "Reset MFA");
                        builder.CloseElement();
                        builder.CloseElement();
                    };
                }
            });
        }
    }

    /// <summary>
    /// Order matters: access times and the current user id are set before InitializeGrid assigns
    /// GridData, which is what lets the grid and its formatters render.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        LastAccessTimes = await AdminDataService.GetLastAccessHistoryDictionary();
        await SetCurrentUserId();
        await InitializeGrid();
    }

    private async Task SetCurrentUserId()
    {
        var response = await ServiceCallHelper.ServiceGet<UserEditViewModel>(Dispatcher,
            async () => await Http.GetAsync("api/public/user"));
        // A missing UserId becomes Guid.Empty rather than throwing.
        CurrentUserId = response.UserId ?? Guid.Empty;
    }

    private async Task Unlock(UserGridRowItemViewModel user)
    {
        var confirmed =
            await DialogService.Confirm("Are you sure you want to UNLOCK user: " + user.UserName, "Confirm Unlock?");
        // Comparing with true treats both a cancel and a null result as "do nothing".
        if (confirmed == true)
        {
            var result = await ServiceCallHelper.ServiceAction(Dispatcher,
                async () => await Http.PostAsJsonAsync("api/admin/users/unlock", user));
            // Only a successful result triggers a reload; otherwise the grid keeps showing its
            // current rows.
            if (result.OK)
            {
                await ReloadData();
            }
        }
    }

    private async Task Delete(UserGridRowItemViewModel user)
    {
        var confirmed =
            await DialogService.Confirm("Are you sure you want to DELETE user: " + user.UserName, "Confirm Delete?");
        if (confirmed == true)
        {
            var result = await ServiceCallHelper.ServiceAction(Dispatcher, async () =>
                await Http.DeleteAsync("api/admin/users/delete/" + user.Id.ToString()));
            if (result.OK)
            {
                await ReloadData();
            }
        }
    }

    /// <summary>
    /// Unlike Unlock and Delete, this action asks for no confirmation before posting. The Id is
    /// sent as a string inside MfaResetRequestViewModel.
    /// </summary>
    private async Task ResetMfa(UserGridRowItemViewModel user)
    {
        var result = await ServiceCallHelper.ServiceAction(Dispatcher, async () =>
            await Http.PostAsJsonAsync("api/admin/users/reset-mfa", new MfaResetRequestViewModel() { UserId = user.Id.ToString() }));
        if (result.OK)
        {
            await ReloadData();
        }
    }
}
