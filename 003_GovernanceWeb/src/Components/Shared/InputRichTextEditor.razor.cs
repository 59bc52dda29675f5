/*
 * Puts a script-side rich text editor, reached through CKEditorInterop, on top of a textarea
 * input. After the first render it passes the element id and a .NET object reference to init. The
 * script then pushes edited content back through EditorDataChanged. Dispose destroys the editor
 * and releases the reference.
 */
using Governance.ViewModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;

using System;
using System.Threading.Tasks;

namespace Governance.Web.Components.Shared
{
    public partial class InputRichTextEditor : InputTextArea
    {
        /// <summary>
        /// 32 lowercase hex characters with no dashes, so each instance gets its own default id.
        /// </summary>
        private readonly string uid = Guid.NewGuid().ToString().ToLower().Replace("-", "");

        [Parameter]
        public int rows { get; set; } = 4;

        [Parameter]
        public bool disabled { get; set; }

        [Inject]
        IJSRuntime JSRuntime { get; set; }

        [Parameter]
        public string Id
        {
            // Used when no Id parameter is given, so init and destroy always target the same
            // element.
            get => _id ?? $"CKEditor_{uid}";
            set => _id = value;
        }

        private string _id;
        private DotNetObjectReference<InputRichTextEditor> _objectReference;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                _objectReference = DotNetObjectReference.Create(this);
                // Only the first render calls into the script; later renders leave the editor as
                // it is.
                await JSRuntime.InvokeVoidAsync("CKEditorInterop.init", Id, _objectReference);
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        [JSInvokable]
        public Task EditorDataChanged(string data)
        {
            // Setting CurrentValue updates the bound value and notifies the form's EditContext of
            // the change.
            this.CurrentValue = data;
            this.StateHasChanged();
            return Task.CompletedTask;
        }

        protected override void Dispose(bool disposing)
        {
            // Destroys the editor before disposing the reference it uses to call back.
            JSRuntime.InvokeVoidAsync("CKEditorInterop.destroy", Id);
            _objectReference?.Dispose();
            base.Dispose(disposing);
        }
    }
}
