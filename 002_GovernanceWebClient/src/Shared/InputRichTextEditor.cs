/*
 * Wraps a textarea as a form input that a JavaScript CKEditor instance edits. After the first
 * render, the component passes its element id and a .NET object reference to CKEditorInterop.init.
 * The script then calls EditorDataChanged with the editor's content, and that call updates the
 * bound value. On disposal, the component asks the script to destroy the editor with the same id
 * and releases the reference.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;

namespace Governance.Web.Client.Shared
{

  [Authorize]
  public class InputRichTextEditor : InputTextArea
  {
    private string _id;

    [Parameter]
    public int rows { get; set; } = 4;

    [Parameter]
    public bool disabled { get; set; } = false;

    [Parameter]
    public string Id
    {
      // Without an explicit Id, the id is CKEditor_ followed by uid, which is 32 lowercase hex
      // digits, so several editors on one page get distinct ids.
      get => _id != null ? _id : $"CKEditor_{uid}";
      set => _id = value;
    }

    [Inject]
    IJSRuntime JSRuntime { get; set; }

    private readonly string uid = Guid.NewGuid().ToString().ToLower().Replace("-", "");
    private DotNetObjectReference<InputRichTextEditor> _objRef;
    
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
      if (firstRender)
      {
        await JSRuntime.InvokeVoidAsync(
                          "CKEditorInterop.init",
                          Id,
                          _objRef = DotNetObjectReference.Create(this));
      }

      // Important, otherwise CurrentValueAsString don't get updated and instead
      // returns an empty string on the Submit event handler.
      await base.OnAfterRenderAsync(firstRender);
    }

    [JSInvokable]
    public Task EditorDataChanged(string data)
    {
      // Setting CurrentValue pushes the text into the bound value and the edit context.
      // StateHasChanged is needed because this call comes from JavaScript, outside Blazor's event
      // handling.
      CurrentValue = data;
      this.StateHasChanged();
      return Task.CompletedTask;
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
      __builder.OpenElement(0, "textarea");
      // Extra attributes are added first, so the explicit attributes below take precedence when a
      // name clashes.
      __builder.AddMultipleAttributes(1, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.Generic.IEnumerable<global::System.Collections.Generic.KeyValuePair<string, object>>>(this.AdditionalAttributes));
      __builder.AddAttribute(2, "disabled", disabled);
      __builder.AddAttribute(3, "id", Id);
      __builder.AddAttribute(4, "rows", rows);
      __builder.AddAttribute(5, "class", CssClass);
      __builder.AddAttribute(6, "value", CurrentValue);
      __builder.CloseElement();
    }

    protected override void Dispose(bool disposing)
    {
      JSRuntime.InvokeVoidAsync(
        "CKEditorInterop.destroy",
          Id);
      _objRef?.Dispose();

      base.Dispose(disposing);
    }
  }
}
