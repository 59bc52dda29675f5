/*
 * Asks which user a record should be printed for, then sends the print request. Open clears the
 * user list, creates a model holding the record id and shows the modal. The dropdown fetches users
 * through UpdatePossibleUsers as its filter text changes, and SelectedUserChanged writes the
 * chosen user id into the model. Print passes the model to the export service and then closes the
 * modal. Rendering the body reads _model, so Open creates the model before it calls
 * StateHasChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Governance.ViewModel.Identity;
using Governance.ViewModel.Records;
using GA.Shared.UI.Blazor;
using Governance.Web.Services;
using Governance.Web.Components.Utils;
using Fluxor;

namespace Governance.Web.Components.Components.Modals
{
    public class PrintAsUserModal : ComponentBase
    {
        [Inject]
        private ExportDataService ExportDataService { get; set; } = null!;

        [Inject]
        private UserDataService UserDataService { get; set; } = null!;

        [Inject]
        private Fluxor.IDispatcher Dispatcher { get; set; } = null!;

        /// <summary>
        /// Set by the reference capture during rendering; Open and PrintButtonPressed use it.
        /// </summary>
        private GaModalEdit _modal = null!;
        /// <summary>
        /// Latest filtered user list; each load replaces it rather than adding to it.
        /// </summary>
        private List<UserInfo> _possibleUsers = new List<UserInfo>();
        private PrintRecordOptionsViewModel? _model;

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<global::GA.Shared.UI.Blazor.GaModalEdit>(0);
            __builder.AddAttribute(1, "Title", "Print Record");
            __builder.AddAttribute(2, "SaveCallback", Microsoft.AspNetCore.Components.EventCallback.Factory.Create(this, new global::System.Func<global::System.Threading.Tasks.Task>(PrintButtonPressed)));
            __builder.AddAttribute(3, "SaveButtonName", "Print");
            __builder.AddAttribute(4, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((__builder2) => {
                __builder2.AddMarkupContent(5, "<div class=\"col-12 mb-3\">\r\n        Please select the user you would like to print the record for. This will print the record to PDF but only showing fields and data that the specified user would be able to see if they were accessing Monarch.\r\n    </div>\r\n    ");
                // The dropdown's value type is Guid?, so "no user chosen" is null.
                __builder2.OpenComponent<GA.Shared.UI.Blazor.GaDropdownInput<Governance.ViewModel.Identity.UserInfo, System.Nullable<System.Guid>>>(6);
                __builder2.AddAttribute(7, "ControlSize", GA.Shared.UI.Blazor.ControlSize.is_medium);
                // Each load request carries the filter text to UpdatePossibleUsers.
                __builder2.AddAttribute(8, "LoadData", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<GA.Shared.UI.Blazor.GaLoadDataArgs>(this, new global::System.Func<GA.Shared.UI.Blazor.GaLoadDataArgs, global::System.Threading.Tasks.Task>(UpdatePossibleUsers)));
                // Count is taken from the list currently held, so it reflects the last load.
                __builder2.AddAttribute(9, "Count", _possibleUsers.Count);
                __builder2.AddAttribute(10, "AllowFiltering", true);
                __builder2.AddAttribute(11, "Mandatory", true);
                __builder2.AddAttribute(12, "Label", "User to print as");
                // Shows the model's current choice; FieldChanged writes the new choice back into
                // the model.
                __builder2.AddAttribute(13, "Field", _model!.PrintAsUserId);
                __builder2.AddAttribute(14, "FieldChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Nullable<System.Guid>>(this, new global::System.Func<System.Nullable<System.Guid>, global::System.Threading.Tasks.Task>(async (System.Nullable<System.Guid> val) => {
                    await SelectedUserChanged(val);
                })));
                __builder2.AddAttribute(15, "Values", _possibleUsers);
                // UserName is the text shown for each user, and UserId is the value stored.
                __builder2.AddAttribute(16, "TextProperty", "UserName");
                __builder2.AddAttribute(17, "ValueProperty", "UserId");
                __builder2.AddAttribute(18, "AllowClear", true);
                __builder2.AddAttribute(19, "Placeholder", "Select a User");
                __builder2.CloseComponent();
            }));
            __builder.AddComponentReferenceCapture(20, (__value) => {
                _modal = (global::GA.Shared.UI.Blazor.GaModalEdit)__value;
            });
            __builder.CloseComponent();
        }

        public async void Open(Guid recordId)
        {
            SpinnerHelper.ShowSpinner(Dispatcher);
            // The list is emptied so users loaded during an earlier opening do not appear.
            _possibleUsers = new List<UserInfo>();
            // A new model starts with no user chosen.
            _model = new PrintRecordOptionsViewModel() { RecordId = recordId };
            StateHasChanged();
            _modal.Open();
            SpinnerHelper.HideSpinner(Dispatcher);
        }

        private async Task PrintButtonPressed()
        {
            // If PrintRecord throws, Close is not reached and the modal stays open.
            await ExportDataService.PrintRecord(_model!);
            await _modal.Close();
        }

        private async Task UpdatePossibleUsers(GaLoadDataArgs args)
        {
            // Passes the filter text and a null Guid? as the second argument, then copies the
            // result into a list.
            var possibleUsers = await UserDataService.GetAllUserInfo(args.Filter, default(Guid?));
            _possibleUsers = possibleUsers.ToList();
        }

        private async Task SelectedUserChanged(Guid? userGuid)
        {
            // A null value leaves the model with no user chosen.
            _model!.PrintAsUserId = userGuid;
        }
    }
}
