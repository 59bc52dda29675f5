/*
 * Wraps the email-auditing HTTP endpoints for the web components: fetching a page of sent emails,
 * resending one email and loading an email's body. Each method makes one request through the
 * injected HttpClient, and the relative "api/EmailAuditing" paths rely on that client's base
 * address.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using GA.Shared.UI.Blazor;
using Governance.Utilities.Extensions;
using Governance.ViewModel;
using Governance.ViewModel.EmailAudit;

namespace Governance.Web.Components.Services;

public class EmailAuditingDataService
{
    private readonly HttpClient _httpClient;

    public EmailAuditingDataService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<GridViewModel<SentEmailViewModel>> GetSentEmailsGrid(string where, string orderBy, int? skip, int? take)
    {
        var uriString = "api/EmailAuditing/Grid".WithWOSTQueryParameters(where, orderBy, skip, take);
        // A JSON null body gives an empty grid with a count of 0 instead of null, so callers can
        // bind the result directly.
        return await _httpClient.GetFromJsonAsync<GridViewModel<SentEmailViewModel>>(uriString) ?? new GridViewModel<SentEmailViewModel>(0, new List<SentEmailViewModel>());
    }

    public async Task<ResultViewModel> ResendEmail(Guid emailToResendId, string? alternativeAddresses)
    {
        // alternativeAddresses may be null, and it is posted as given together with the id of the
        // email to resend.
        var httpResult = await _httpClient.PostAsJsonAsync("api/EmailAuditing/Resend", new ResendSentEmailRequestViewModel { SentEmailIdToResend = emailToResendId, AlternativeAddresses = alternativeAddresses });

        // Unlike GetEmailBody, this method makes no status check and hands the whole response to
        // DataServiceHelper.ReadResult.
        return await DataServiceHelper.ReadResult(httpResult);
    }

    public async Task<GetBodyResponseViewModel> GetEmailBody(Guid sentEmailId)
    {
        var requestViewModel = new GetBodyRequestViewModel { SentEmailId = sentEmailId };

        var httpResponse = await _httpClient.PostAsJsonAsync("api/EmailAuditing/Body", requestViewModel);
        // A failed request throws here rather than having its error body read as a body response.
        httpResponse.EnsureSuccessStatusCode();
        return await httpResponse.Content.ReadFromJsonAsync<GetBodyResponseViewModel>();
    }
}
