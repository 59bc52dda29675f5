/*
 * Renders the shared Spinner component, with its visibility taken from the Fluxor SpinnerState; as
 * a FluxorComponent it re-renders when that state changes, so dispatched spinner actions show or
 * hide it.
 */
using Fluxor;
using Fluxor.Blazor.Web.Components;
using Governance.Web.Components.Components;
using Governance.Web.Components.Store.Spinner;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Shared;

[Authorize]
public class MainSpinner : FluxorComponent
{

  [Inject]
  private IState<SpinnerState> Spinner { get; set; }

  protected override void BuildRenderTree(RenderTreeBuilder __builder)
  {
    __builder.OpenComponent<Spinner>(0);
    __builder.AddAttribute(1, "Show", Spinner.Value.Show);
    __builder.CloseComponent();
  }

}
