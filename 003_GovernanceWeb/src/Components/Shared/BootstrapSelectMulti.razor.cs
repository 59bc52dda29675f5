/*
 * Multi-select counterpart that keeps its selection as one string of option ids joined by ';'.
 * Each parameter set rebuilds SelectedIds from that string. After the first render, init receives
 * those ids as an array. The script reports each toggle through DataChanged with an option index
 * and a checked flag. That adds or removes the option's Id and writes the joined list back to
 * CurrentValue. Every render refreshes the widget, and Dispose destroys it before releasing the
 * .NET reference.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;

using Governance.ViewModel;

using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace Governance.Web.Components.Shared
{
    public partial class BootstrapSelectMulti : InputSelect<string>
    {
        private readonly string uid = Guid.NewGuid().ToString().ToLower().Replace("-", "");

        [Parameter]
        public string DefaultText { get; set; }
        [Parameter]
        public bool disabled { get; set; }
        [Parameter]
        public bool multiple { get; set; }

        [Inject]
        IJSRuntime JSRuntime { get; set; }

        [Parameter]
        public string Id
        {
            get => _id ?? $"BootstrapSelect_{uid}";
            set => _id = value;
        }

        [Parameter]
        public List<ListItemString> Options { get; set; }

        private string _id;

        /// <summary>
        /// Holds ids in the order they were checked. DataChanged never adds an id that is already
        /// present.
        /// </summary>
        private List<string> SelectedIds = new List<string>();
        private DotNetObjectReference<BootstrapSelectMulti> _objectReference;

        /// <summary>
        /// The same separator serves both the split in OnParametersSetAsync and the join in
        /// DataChanged, so the two stay consistent.
        /// </summary>
        public char Sep { get => ';'; }

        protected override async Task OnInitializedAsync()
        {
            
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Created only on the first render, so the script holds a single handle for the
                // component's life.
                _objectReference = DotNetObjectReference.Create(this);
                // Sends the selection parsed from the bound value so the widget starts with those
                // items checked.
                await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.init", Id, _objectReference, "Please select", SelectedIds.ToArray());
            }
            await base.OnAfterRenderAsync(firstRender);
            // Runs after every render so the widget reflects changes to Options.
            await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.refresh", Id);
        }

        protected override async Task OnParametersSetAsync()
        {
            Console.WriteLine(CurrentValue);
            // Rebuilt from the bound value on every parameter set, e.g. "a;c" gives ["a","c"].
            // Null and "" both give an empty list.
            SelectedIds = CurrentValue?.Split(Sep, StringSplitOptions.RemoveEmptyEntries).ToList() ?? new List<string>();
        }

        [JSInvokable]
        public Task DataChanged(int index, bool checkedValue)
        {
            // index points into Options, not SelectedIds, and must be in range.
            string id = Options[index].Id;

            if (checkedValue)
            {
                // The Contains checks make a repeated check or uncheck of the same option a no-op.
                if (!SelectedIds.Contains(id))
                {
                    SelectedIds.Add(id);
                }
            }
            else
            {
                if(SelectedIds.Contains(id))
                {
                    SelectedIds.Remove(id);
                }
            }
            // For example, ["a","c"] becomes "a;c"; an empty list gives "" rather than null.
            CurrentValue = string.Join(Sep, SelectedIds);
            this.StateHasChanged();
            Console.WriteLine(CurrentValue);
            return Task.CompletedTask;
        }

        protected override void Dispose(bool disposing)
        {
            // The widget is torn down before the object reference it calls into is disposed.
            JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.destroy", Id);
            _objectReference?.Dispose();
            base.Dispose(disposing);
        }
    }
}
