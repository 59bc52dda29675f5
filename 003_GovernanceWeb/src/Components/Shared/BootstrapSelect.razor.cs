/*
 * Wraps a single-choice select in a script-side widget driven through BootstrapSelectInterop,
 * keeping the bound string value in step with it. After the first render it passes the element id,
 * a .NET object reference and the current value to init, and every render ends with refresh. The
 * script calls SearchChange as the user types and DataChanged when an option is picked. Search
 * text goes through a one-shot timer, so OnSearchChange fires only after typing pauses. Dispose
 * tears down the widget, the timer and the reference.
 */
using Governance.ViewModel;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;

namespace Governance.Web.Components.Shared
{
    public partial class BootstrapSelect : InputSelect<string>
    {
        /// <summary>
        /// 32 lowercase hex characters with no dashes, giving each instance its own default element
        /// id.
        /// </summary>
        private readonly string uid = Guid.NewGuid().ToString().ToLower().Replace("-", "");
        [Parameter]
        public bool disabled { get; set; }
        [Inject]
        IJSRuntime JSRuntime { get; set; }

        [Parameter]
        public string Id
        {
            // Used when no Id parameter is set, so the script can always find the element by id.
            get => _id ?? $"BootstrapSelect_{uid}";
            set => _id = value;
        }

        [Parameter]
        public List<ListItemString> Options { get; set; }

        [Parameter]
        public EventCallback<string> OnSearchChange { get; set; }

        private string _id;
        private string _search;

        private System.Timers.Timer updateTimer;
        private DotNetObjectReference<BootstrapSelect> _objectReference;
        
        protected override async Task OnInitializedAsync()
        {
            updateTimer = new System.Timers.Timer(1000);
            // Elapsed runs on a thread-pool thread, so InvokeAsync moves the callback onto the
            // component's renderer context.
            updateTimer.Elapsed += (object s, ElapsedEventArgs e) =>
            {
                InvokeAsync(() =>
                {
                    OnSearchChange.InvokeAsync(_search);
                });
            };
            // The timer fires once per Start rather than every second.
            updateTimer.AutoReset = false;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Created once, so the script keeps one handle for the component's whole life.
                _objectReference = DotNetObjectReference.Create(this);
                await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.init", Id, _objectReference, "Please select", this.CurrentValue);
            }
            await base.OnAfterRenderAsync(firstRender);
            // Runs after every render so the widget picks up changed Options.
            await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.refresh", Id);
        }

        protected override async Task OnParametersSetAsync()
        {
            
        }

        [JSInvokable]
        public Task SearchChange(string search)
        {
            // Stopping and restarting makes this a debounce: keystrokes 0.4 s apart keep pushing
            // the deadline back, and OnSearchChange gets the latest text one second after the last
            // one.
            updateTimer.Stop();
            _search = search;
            // Clears the bound selection whenever the search text changes.
            this.CurrentValue = null;
            this.StateHasChanged();
            updateTimer.Start();
            return Task.CompletedTask;
        }

        [JSInvokable]
        public Task DataChanged(int index)
        {
            // index points into Options and must be within the current list.
            this.CurrentValue = Options[index].Id;
            this.StateHasChanged();
            return Task.CompletedTask;
        }

        protected override void Dispose(bool disposing)
        {
            // Destroys the widget before the reference it calls back through is released.
            JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.destroy", Id);
            updateTimer?.Stop();
            updateTimer?.Dispose();
            _objectReference?.Dispose();
            base.Dispose(disposing);
        }
    }
}
