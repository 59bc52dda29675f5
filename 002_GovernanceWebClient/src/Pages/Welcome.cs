/*
 * Loads the welcome page's title and body text from the public users API once, when the component
 * first initializes, and shows them as a heading followed by the body. Both texts are inserted as
 * raw HTML markup rather than encoded text. Nothing is rendered until the response has been read.
 */
using System.Net.Http.Json;

using Governance.ViewModel.User;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Governance.Web.Client.Pages;

[Authorize]
[Route("/welcome")]
public class Welcome : ComponentBase
{
    [Inject]
    private HttpClient HttpClient { get; set; }

    private WelcomePageInformationViewModel? _welcomePageInformation = null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The first render runs while the request is still pending, so this check leaves the page
        // empty until then; Blazor renders again once OnInitializedAsync completes and the field
        // is set.
        if (_welcomePageInformation != null)
        {
            builder.OpenElement(1, "h3");
            builder.AddContent(2, new MarkupString(_welcomePageInformation.TitleText));
            builder.CloseElement();
            builder.AddMarkupContent(3, "\r\n");
            builder.AddContent(4, new MarkupString(_welcomePageInformation.ContentText));
        }
    }

    protected override async Task OnInitializedAsync()
    {
        // GetFromJsonAsync throws on a non-success status code and yields null for a JSON null
        // body; in the null case the page stays blank.
        _welcomePageInformation = await HttpClient
            .GetFromJsonAsync<WelcomePageInformationViewModel>("api/public/users/welcomePageInformation");
    }
}
