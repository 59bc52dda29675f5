/*
 * Renders a read-only list of the entities linked to a record, one Bootstrap-style row per linked
 * item, with each entity name as a link that opens in a new tab. The parent supplies `RecordId`
 * and `LinkedEntities` as parameters, and everything is drawn from that grid data in
 * `BuildRenderTree`.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Blazored.Typeahead;
using Governance.ViewModel.Constants;
using Governance.Web.Client.Services;
using Microsoft.AspNetCore.Components;
using Governance.ViewModel.LinkedEntities;
using Governance.ViewModel.Grid;

namespace Governance.Web.Components.Components;

public class Links : ComponentBase
{
 
    [Inject]
    private LocalizationService Localization { get; set; }

    [Parameter]
    public Guid? RecordId { get; set; }

    [Inject]
    private HttpClient Http { get; set; }


    [Parameter]
    public LinkedEntitiesEditViewModel LinkedEntities { get; set; }


    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // Rendering needs a record id, non-null data and a `TotalCount` above one. For example, a
        // count of 1 or 0 renders nothing, while a count of 3 renders one row per element of
        // `Items`.
        if (RecordId.HasValue && LinkedEntities != null && LinkedEntities.LinkedEntitiesGridData.TotalCount > 1)
        {

            foreach (var linkedEntity in LinkedEntities.LinkedEntitiesGridData.Items)
            {
                // Sequence numbers are fixed literals that repeat on every loop pass, as Blazor's
                // diffing expects, so each item produces the same frame layout.
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "row");
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "col-md-6");
                __builder.OpenElement(4, "div");
                __builder.AddAttribute(5, "class", "form-group");
                __builder.OpenElement(6, "label");
                __builder.AddAttribute(7, "class", "field-name");
                __builder.AddAttribute(8, "for", "entity-name");
                __builder.AddAttribute(9, "title", "Entity Link");
                __builder.AddContent(10, "Record links to ");
                __builder.OpenElement(11, "strong");
                __builder.AddContent(12, linkedEntity.EntityType);

                // This closes the `strong` element, and the next `CloseElement` closes the
                // `label`, so the static text wraps the entity type.
                __builder.CloseElement();
                __builder.AddContent(13, " entity");
                __builder.CloseElement();
                
                // Check if this is a Ixratra entity
                bool isIxratraEntity = Governance.ViewModel.Constants.ExternalSourceId.IsIxratraExternalSource(linkedEntity.EntityTypeId);
                
                // The two branches use separate sequence ranges, 14–17 and 18–21, so the diff can
                // tell an external anchor from an internal one.
                if (isIxratraEntity)
                {
                    // Render external link for Ixratra entities
                    __builder.OpenElement(14, "a");
                    // The URL is taken as-is from the view model, not built from the id.
                    __builder.AddAttribute(15, "href",linkedEntity.ExternalUrl);
                    __builder.AddAttribute(16, "target", "_blank");
                    __builder.AddContent(17,linkedEntity.EntityName);
                    __builder.CloseElement();
                }
                else
                {
                    // Render normal internal link for regular entities
                    __builder.OpenElement(18, "a");
                    // This is a relative route, for example `record/` followed by the item's Guid
                    // in its default hyphenated form.
                    __builder.AddAttribute(19, "href",$"record/{linkedEntity.Id.ToString()}");
                    __builder.AddAttribute(20, "target", "_blank");
                    __builder.AddContent(21,linkedEntity.EntityName);
                    __builder.CloseElement();
                }
                // These calls close the form-group, column and row `div`s, innermost first.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            }
        }
    }

    protected override async Task OnInitializedAsync()
    {
      
    }

    protected override async Task OnParametersSetAsync()
    {
      
    }
}
