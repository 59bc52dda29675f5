/*
 * Client for the document endpoints. It reads paged document grids, links and unlinks documents to
 * records, record fields and other external entity types, manages link-type restrictions, lists
 * categories and uploads new files. Every method sends relative "api/..." requests through one
 * shared HttpClient, so that client's base address decides the server. The grid reads build their
 * query the same way and fall back to an empty grid. The attach and delete calls throw on a
 * non-success status through EnsureSuccessStatusCode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using GA.Shared.UI.Blazor;
using Governance.Utilities.Constants;
using Governance.Utilities.Extensions;
using Governance.ViewModel.Documents;
using Newtonsoft.Json;

namespace Governance.Web.Components.Services;

public class GaDocDataService
{
    private readonly HttpClient _httpClient;

    public GaDocDataService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    /// <summary>
    /// The route puts the attachment type id before the target id, as in
    /// api/{attachmentTypeId}/{targetId}/documents.
    /// </summary>
    public async Task<GridViewModel<DocumentAttachmentViewModel>> GetDocumentsAttachedToAbstractType(Guid targetId, Guid attachmentTypeId, string where, string orderBy, int? skip, int? take)
    {
        // A null skip or take becomes an empty value.
        var uriString = $"api/{attachmentTypeId}/{targetId}/documents".WithWOSTQueryParameters(where, orderBy, skip, take);

        // A JSON null body becomes an empty grid with a count of 0.
        return await _httpClient.GetFromJsonAsync<GridViewModel<DocumentAttachmentViewModel>>(uriString) ?? new GridViewModel<DocumentAttachmentViewModel>(0, new List<DocumentAttachmentViewModel>());
    }

    public async Task<GridViewModel<DocumentViewModel>> GetSpecificDocuments(IEnumerable<Guid> documentIds, string where, string orderBy, int? skip, int? take)
    {
        var uriString = "api/documents/specific".WithWOSTQueryParameters(where, orderBy, skip, take);
        // Aggregate appends one documentIds parameter per id after the grid parameters. Two ids
        // give two documentIds entries, and an empty sequence leaves the grid URI unchanged.
        uriString = documentIds.Aggregate(uriString, (current, documentId) => current.WithQueryParameter("documentIds", documentId.ToString()));

        return await _httpClient.GetFromJsonAsync<GridViewModel<DocumentViewModel>>(uriString) ?? new GridViewModel<DocumentViewModel>(0, new List<DocumentViewModel>());
    }

    public async Task<GridViewModel<DocumentManagementRecordViewModel>> GetDocuments( string where, string orderBy, int? skip, int? take)
    {
        var uriString = "api/documents".WithWOSTQueryParameters(where, orderBy, skip, take);

        return await _httpClient.GetFromJsonAsync<GridViewModel<DocumentManagementRecordViewModel>>(uriString) ?? new GridViewModel<DocumentManagementRecordViewModel>(0, new List<DocumentManagementRecordViewModel>());
    }

    /// <summary>
    /// The route orders the ids as document, record, entity record value, which is the reverse of
    /// the parameter order.
    /// </summary>
    public async Task RemoveDocumentAttachment(Guid entityRecordValueId, Guid recordId, Guid documentId)
    {
        (await _httpClient.DeleteAsync($"api/field/{documentId}/{recordId}/{entityRecordValueId}")).EnsureSuccessStatusCode();

    }

    public async Task AttachDocumentToAbstractType(Guid targetAbstractType, Guid targetId, Guid documentId)
    {
        // A server-side failure throws, so the caller does not report the document as linked.
        (await _httpClient.PostAsJsonAsync("api/document/attach", new AttachExistingDocumentRequestViewModel
        {
            ExternalEntityTypeId = targetAbstractType,
            LinkId = targetId,
            DocumentId = documentId
        })).EnsureSuccessStatusCode();
    }

    /// <summary>
    /// The route orders the ids as document, abstract type, target. Unlike attach, which posts a
    /// body, this removal carries the ids only in the path.
    /// </summary>
    public async Task RemoveDocumentAttachmentFromAbstractType(Guid targetAbstractType, Guid targetId, Guid documentId)
    {
        (await _httpClient.DeleteAsync($"api/{documentId}/{targetAbstractType}/{targetId}")).EnsureSuccessStatusCode();
    }

    public async Task AttachDocumentToEntityRecordField(Guid entityRecordValue, Guid recordValue, Guid documentId)
    {
        // The document is linked twice, first to the entity record value and then to the record.
        // Because the calls are awaited in order, a failure on the first link throws before the
        // second is attempted.
        await AttachDocumentToAbstractType(GaDocExternalEntityTypes.MonarchEntityRecord, entityRecordValue, documentId);
        await AttachDocumentToAbstractType(GaDocExternalEntityTypes.MonarchRecord, recordValue, documentId);
    }

    /// <summary>
    /// Only the entity type and the document id are set, so no LinkId is given in the request.
    /// </summary>
    public async Task AttachDocumentToIxratraCentre(Guid documentId)
    {
        (await _httpClient.PostAsJsonAsync("api/document/attach", new AttachExistingDocumentRequestViewModel
        {
            ExternalEntityTypeId = GaDocExternalEntityTypes.IxratraCentre,
            DocumentId = documentId
        })).EnsureSuccessStatusCode();
    }

    public async Task AddExternalEntityLinkTypeRestriction(Guid documentId, Guid externalEntityLinkTypeId)
    {
        // The link type id is posted in the ExternalEntityTypeId property of the restriction view
        // model.
        await _httpClient.PostAsJsonAsync("api/document/addExternalEntityLinkTypeRestriction", new DocumentExtenalEntityLinkRestrictionViewModel
        {
            DocumentId = documentId,
            ExternalEntityTypeId = externalEntityLinkTypeId
        });
    }

    public async Task RemoveExternalEntityLinkTypeRestriction(Guid documentId, Guid externalEntityLinkTypeId)
    {
        // Posts the same view model shape as the add call, but to the remove endpoint.
        await _httpClient.PostAsJsonAsync("api/document/removeExternalEntityLinkTypeRestriction", new DocumentExtenalEntityLinkRestrictionViewModel
        {
            DocumentId = documentId,
            ExternalEntityTypeId = externalEntityLinkTypeId
        });
    }

    public async Task<IEnumerable<DocumentCategoryViewModel>> GetPossibleCategories()
    {

        // There is no fallback here, unlike the grid reads, so a JSON null body is returned as
        // null.
        return await _httpClient.GetFromJsonAsync<IEnumerable<DocumentCategoryViewModel>>("api/document/categories");
    }

    public async Task<DocumentManagementRecordViewModel> UploadNewDocument(AddNewDocumentViewModel viewModel, MultipartFormDataContent formContent)
    {
        // The parts of formContent are added one by one into a new multipart body. A null
        // formContent gives a body that holds only the view model part.
        var mpFormContent = new MultipartFormDataContent();
        if(formContent != null)
            foreach (var content in formContent)
            {
                mpFormContent.Add(content);
            }

        // The view model is sent as a Newtonsoft-serialized JSON string in a form part named
        // viewModelJson, next to any file parts.
        mpFormContent.Add(new StringContent(JsonConvert.SerializeObject(viewModel)), "viewModelJson");

        var result = await _httpClient.PostAsync($"api/document", mpFormContent);

        // A refused upload gives null, which the callers take as a failed upload.
        return result.IsSuccessStatusCode ? await result.Content.ReadFromJsonAsync<DocumentManagementRecordViewModel>() : null;
    }
}
