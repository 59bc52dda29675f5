/*
 * Wraps a select element for a client-side picker script, reached through JS interop, and binds
 * the chosen option id to a string form value. The markup lists a disabled placeholder and then
 * one option per entry in Options, marking the entry whose Id equals the current value. After the
 * first render the script is set up with the element id and a .NET reference, and after every
 * render it is asked to refresh. The script calls back into DataChanged with an option index, or
 * into SearchChange while the user types. Search text waits on a one-shot one-second timer before
 * OnSearchChange is raised.
 */
using Governance.ViewModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Timers;

namespace Governance.Web.Client.Shared;

[Authorize]
public class BootstrapSelect : InputSelect<string>
{
    /// <summary>
    /// Explicit id from the Id parameter; while it is null the getter falls back to a generated id.
    /// </summary>
    private string? _id;

    /// <summary>
    /// Disables the select
    /// </summary>
    [Parameter]
    public bool disabled { get; set; }

    /// <summary>
    /// Component Identifier
    /// </summary>
    [Parameter]
    public string Id
    {
        get
        {
            // Falls back to a per-instance id so the script can find this element, e.g.
            // "BootstrapSelect_" followed by 32 hex digits.
            return _id ?? ("BootstrapSelect_" + this.uid);
        }
        set
        {
            _id = value;
        }
    }

    /// <summary>
    /// Select Options
    /// </summary>
    [Parameter]
    public List<ListItemString>? Options { get; set; }

    /// <summary>
    /// Latest search text, kept so the timer callback raises OnSearchChange with the text from the
    /// last keystroke.
    /// </summary>
    private string? _search;

    [Parameter]
    public EventCallback<string> OnSearchChange { get; set; }

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    /// <summary>
    /// Unique identifier
    /// </summary>
    private readonly string uid = Guid.NewGuid().ToString().ToLower().Replace("-", "");

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "select");
        __builder.AddAttribute(1, "id", Id);
        // Extra attributes passed to the component are spread onto the select ahead of the class
        // and disabled attributes.
        __builder.AddMultipleAttributes(2, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, object>>>(this.AdditionalAttributes));
        __builder.AddAttribute(3, "class", "selectpicker " + this.CssClass);
        __builder.AddAttribute(4, "disabled", this.disabled);
        __builder.AddAttribute(5, "data-live-search", "true");
        __builder.AddMarkupContent(6, "\r\n    ");
        
        __builder.OpenElement(7, "option");
        __builder.AddAttribute(8, "disabled", true);
        // The placeholder is marked selected only while no value is chosen.
        __builder.AddAttribute(9, "selected", string.IsNullOrEmpty(this.CurrentValue));
        __builder.AddAttribute(10, "value", true);
        __builder.CloseElement();
        __builder.AddMarkupContent(11, "\r\n");

        // Option values are the Ids, and each entry's position in this list is the index the
        // script later passes to DataChanged.
        foreach (var x in this.Options!)
        {
            __builder.AddContent(12, "        ");
            __builder.OpenElement(13, "option");
            __builder.AddAttribute(14, "selected", x.Id == this.CurrentValue!);
            __builder.AddAttribute(15, "value", x.Id);
            __builder.AddContent(16, x.Text);
            __builder.CloseElement();
            __builder.AddMarkupContent(17, "\r\n");
        }
        __builder.CloseElement();
    }

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        // With AutoReset off, Elapsed fires once per Start, one second after it.
        updateTimer = new System.Timers.Timer(1000);
        updateTimer.Elapsed += new ElapsedEventHandler((s, e) =>
        {

            // Elapsed runs on a thread-pool thread, so the callback is moved onto the component's
            // dispatcher before the event is raised.
            InvokeAsync(() =>
           {
               OnSearchChange.InvokeAsync(_search);
           });

        });
        updateTimer.AutoReset = false;
    }

    /// <inheritdoc />
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The .NET reference is created once and kept in _objRef so Dispose can release it.
        if (firstRender)
            await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.init", this.Id, _objRef = DotNetObjectReference.Create(this), "Please select", this.CurrentValue);
        await base.OnAfterRenderAsync(firstRender);
        // Runs after every render so the script rebuilds its widget from the options just written
        // to the page.
        await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.refresh", this.Id);
    }

    /// <inheritdoc />
    protected override async Task OnParametersSetAsync()
    {
    }

    private System.Timers.Timer updateTimer;
    private DotNetObjectReference<BootstrapSelect>? _objRef;


    [JSInvokable]
    public Task SearchChange(string search)
    {
        // Stopping and then starting restarts the one-second wait, so typing "abc" quickly raises
        // OnSearchChange once, with "abc".
        updateTimer.Stop();

        _search = search;

        // Clearing the value during a search selects the placeholder again on the next render.
        this.CurrentValue = null;
        this.StateHasChanged();

        updateTimer.Start();


        return Task.CompletedTask;
    }

    [JSInvokable]
    public Task DataChanged(int data)
    {
        // The script sends an index, not a value: index 2 maps to Options[2].Id.
        this.CurrentValue = Options[data].Id;
        this.StateHasChanged();
        return Task.CompletedTask;
    }

    protected override void Dispose(bool disposing)
    {
        // Tears down the script's widget before the timer and the .NET reference it calls back
        // through are released.
        this.JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.destroy", new object[] { this.Id });
        updateTimer?.Stop();
        updateTimer?.Dispose();
        _objRef?.Dispose();
        base.Dispose(disposing);
    }
}
