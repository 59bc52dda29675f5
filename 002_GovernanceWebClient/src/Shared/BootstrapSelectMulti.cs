/*
 * Binds a multi-choice select, driven by the same picker script, to one string value that holds
 * the chosen option ids joined by semicolons. Each time parameters are set, the stored string is
 * split into SelectedIds, and rendering uses that list to mark the chosen options. When the user
 * ticks or unticks an entry, the script calls DataChanged with the option index and its checked
 * state. The list is then updated and joined back into the value. The script is set up once after
 * the first render with the selected ids, refreshed after every render and destroyed on dispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Governance.Utilities;
using Governance.ViewModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace Governance.Web.Client.Shared;

[Authorize]
public class BootstrapSelectMulti : InputSelect<string>
{
    /// <summary>
    /// Explicit id; while it is null, Id falls back to the "BootstrapSelect_" prefix plus the
    /// generated uid.
    /// </summary>
    private string? _id;

    #region Parameters

        /// <summary>
        /// Select overall prompt before items are selected
        /// </summary>
        [Parameter]
        public string DefaultText { get; set; }

        /// <summary>
        /// Disables the select
        /// </summary>
        [Parameter]
        public bool disabled { get; set; }

        /// <summary>
        /// Written straight to the select's multiple attribute, which decides whether the element
        /// accepts more than one choice.
        /// </summary>
        [Parameter]
        public bool multiple { get; set; }

    /// <summary>
    /// Component Identifier
    /// </summary>
    [Parameter]
    public string Id
    {
        get
        {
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
    public List<ListItemString> Options { get; set; }

    #endregion

    #region Private Properties

    /// <summary>
    /// Working copy of the chosen ids; it is rebuilt from CurrentValue on every parameter set, so
    /// DataChanged writes each change back to CurrentValue at once.
    /// </summary>
    private List<string> SelectedIds = new();
    private DotNetObjectReference<BootstrapSelectMulti>? _objRef;
    /// <summary>
    /// The same separator both splits and joins the value, so an id containing ';' would come back
    /// as two ids.
    /// </summary>
    public char Sep => ';';
    
    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    /// <summary>
    /// Unique identifier
    /// </summary>
    private readonly string uid = Guid.NewGuid().ToString().ToLower().Replace("-", "");

    #endregion

    #region Lifecycle Events

    /// <inheritdoc />
    protected override async Task OnInitializedAsync()
    {

    }

    /// <inheritdoc />
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // On the first render OnParametersSetAsync has already run, so the script receives the
        // split ids of the bound value as an array.
        if (firstRender)
            await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.init", Id, _objRef = DotNetObjectReference.Create(this), "Please select", SelectedIds.ToArray());
        await base.OnAfterRenderAsync(firstRender);
        // Runs after every render so the script picks up the options and selections just written
        // to the page.
        await JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.refresh", Id);
    }

    /// <inheritdoc />
    protected override async Task OnParametersSetAsync()
    {
        Console.WriteLine(CurrentValue);
        // The stored string is split on the separator into the working list, so "a;b" becomes
        // ["a", "b"]; a null or empty value gives an empty list.
        SelectedIds = CurrentValue?.Split(Sep, StringSplitOptions.RemoveEmptyEntries).ToList() ?? new List<string>();

    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {

        __builder.OpenElement(0, "select");
        __builder.AddAttribute(1, "id", this.Id);
        __builder.AddAttribute(2, "class", "selectpicker w-100 " + this.CssClass);
        __builder.AddAttribute(3, "disabled", this.disabled);
        __builder.AddAttribute(4, "multiple", this.multiple);
        __builder.AddMarkupContent(5, "\r\n    ");
       
        __builder.OpenElement(6, "option");
        __builder.AddAttribute(7, "disabled", true);
        // The placeholder is marked selected only while the joined value is null or empty.
        __builder.AddAttribute(8, "selected", string.IsNullOrEmpty(this.CurrentValue));
        __builder.AddAttribute(9, "value", true);
        __builder.CloseElement();
        __builder.AddMarkupContent(10, "\r\n");
        
        foreach (var x in this.Options!)
        {
            __builder.AddContent(11, "        ");
            __builder.OpenElement(12, "option");
            // An option is marked selected when its Id is in the split list: the value "a;c" marks
            // options a and c.
            __builder.AddAttribute(13, "selected", SelectedIds?.Contains(x.Id) ?? true);
            __builder.AddAttribute(14, "value", x.Id);
            __builder.AddContent(15, x.Text);
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\r\n");
        }
        __builder.CloseElement();
    }
    #endregion

    [JSInvokable]
    public Task DataChanged(int data, bool checkedValue)
    {
        // data indexes Options, so it relies on the script counting options in the order they were
        // rendered.
        var value = Options[data].Id;
        if (checkedValue)
        {
            // A repeated tick adds nothing and unticking an id that is not there changes nothing,
            // so the list holds each id at most once.
            if (!SelectedIds.Contains(value))
                SelectedIds.Add(value);
        }
        else
        {
            if (SelectedIds.Contains(value))
                SelectedIds.Remove(value);
        }
        // With ["a","b"] and b unticked the value becomes "a", and unticking everything gives an
        // empty string.
        this.CurrentValue = string.Join(Sep, SelectedIds);
        this.StateHasChanged();
        Console.WriteLine(this.CurrentValue);
        return Task.CompletedTask;
    }

    protected override void Dispose(bool disposing)
    {
        // Tears down the script's widget before the .NET reference it calls back through is
        // released.
        this.JSRuntime.InvokeVoidAsync("BootstrapSelectInterop.destroy", new object[] { this.Id });
        _objRef?.Dispose();
        base.Dispose(disposing);
    }
}
