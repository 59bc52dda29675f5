/*
 * Tests document handling in the client: uploading a new document and attaching it to a record's
 * field, attaching and detaching an existing document, choosing a field's default documents, the
 * all-documents grid with its data service queries, and the attachments modal for another target
 * type. Tests seed StoredDocument items straight into the server store and check the result by
 * reading the store's Documents, DocumentAttachments and AuditTrail, not only the markup. Clicks
 * go through Act or Click so that each one runs on the renderer's thread and is retried until its
 * element renders. Wherever a Yes confirmation is clicked, a RadzenDialog is rendered beforehand,
 * and the test looks for the confirmation's buttons there rather than in the page.
 */
using System.Net.Http.Json;
using System.Text;
using Bunit;
using Fluxor;
using GA.Shared.UI.Blazor;
using Governance.Api.Store;
using Governance.Utilities.Constants;
using Governance.ViewModel;
using Governance.ViewModel.Documents;
using Governance.ViewModel.Records;
using Governance.Web.Client.Pages.Entities;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Pages.Records;
using Governance.Web.Client.Store.Principal;
using Governance.Web.Components.Components.Modals.EntityRecord;
using Governance.Web.Components.Services;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.DependencyInjection;
using Radzen.Blazor;

namespace Governance.Tests;

/// <summary>
/// Each test gets its own server and store from ClientContext, so documents and attachments never
/// carry over between tests.
/// </summary>
public class DocumentsTests : ClientContext
{
    /// <summary>
    /// Same Actions entity id as in the audit tests. The documents tests make records of it and
    /// edit its Title field.
    /// </summary>
    private static readonly Guid Actions = Guid.Parse("a0c1d2e3-0000-4000-8000-00000000ac71");
    /// <summary>
    /// Category id given to every seeded document and chosen in the upload modal's category
    /// dropdown.
    /// </summary>
    private static readonly Guid Policies = Guid.Parse("d0c00000-0000-4000-8000-0000000000c1");


    /// <summary>
    /// An action whose Title field takes documents.
    /// </summary>
    private RecordEditViewModel CreateAction()
    {
        // Changed in the stored entity itself, before the record is created, so that the Title
        // field accepts documents.
        Store.FindEntity(Actions).Fields.First(f => f.FieldName == "Title").AllowDocumentUploads = true;
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={Actions}").Result;
        record.TextFields.Single().Value = "Publish the minutes";
        record.DropDownFields.Single().Value = "a0c1d2e3-0000-4000-8000-0000000000a1";
        // The stored record is returned instead of the posted form, so tests can read the ids the
        // server assigned, such as the Title value's EntityRecordValueId.
        var id = Http.PostAsJsonAsync("api/newrecord", record).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result.Result.Id;
        return Store.FindRecord(id);
    }

    /// <summary>
    /// Seeds a document under Policies with one byte of content. The modified date decides its
    /// place in the grid's default order, where the newest comes first.
    /// </summary>
    private StoredDocument AddDocument(string name, DateTime modified)
    {
        var document = new StoredDocument { DocumentId = Guid.NewGuid(), DocumentName = name, CategoryId = Policies, CategoryName = "Policies", LastModified = modified, Content = new byte[] { 1 } };
        Store.Documents.Add(document);
        return document;
    }

    /// <summary>
    /// Renders the saved record's page and clicks the italic link in a field label, which opens the
    /// field's documents modal. Then it waits for the modal's title.
    /// </summary>
    private IRenderedComponent<EditEntityRecord> OpenFieldDocuments(Guid recordId)
    {
        var page = RecordPage(recordId);
        Act(page, () => page.Find("label a.fst-italic").Click());
        page.WaitForElement(".modal-title");
        return page;
    }

    /// <summary>
    /// Clicks the first element that matches the selector and whose trimmed text equals the given
    /// text, retrying through Act until that element exists.
    /// </summary>
    private static void Click(IRenderedComponent<EditEntityRecord> page, string selector, string text) =>
        Act(page, () => page.FindAll(selector).First(e => e.TextContent.Trim() == text).Click());

    [Fact]
    public void NewDocumentIsUploadedWithItsCategoryAttachedToTheFieldAndDownloadsItsBytes()
    {
        SignIn();
        var record = CreateAction();
        var page = OpenFieldDocuments(record.RecordId.Value);

        Click(page, "button", "Add New Document");
        var add = page.FindComponent<AddNewDocumentModal>();
        // Uploads text as a file; later the download must return exactly these bytes.
        add.WaitForComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("Minutes of March", "minutes.txt"));
        // The name and the category are set by calling the inputs' FieldChanged callbacks on the
        // renderer's thread, as a user's edit would.
        add.InvokeAsync(() => add.FindComponent<GaTextInput>().Instance.FieldChanged.InvokeAsync("March minutes"));
        add.InvokeAsync(() => add.FindComponent<GaDropdownInput<DocumentCategoryViewModel, Guid>>().Instance.FieldChanged.InvokeAsync(Policies));
        Click(page, ".modal-footer button", "Create and Attach");

        // One upload to a field makes two attachments: one to the field's value and one to the
        // record.
        page.WaitForAssertion(() => Assert.Equal(2, Store.DocumentAttachments.Count));
        var document = Store.Documents.Single();
        Assert.Equal(("March minutes", "Policies"), (document.DocumentName, document.CategoryName));
        // The field-level attachment targets the Title value's EntityRecordValueId; the
        // record-level one targets the RecordId.
        var valueId = record.TextFields.Single().EntityRecordValueId.Value;
        Assert.Contains(Store.DocumentAttachments, a => a.AttachmentTypeId == GaDocExternalEntityTypes.MonarchEntityRecord && a.TargetId == valueId);
        Assert.Contains(Store.DocumentAttachments, a => a.AttachmentTypeId == GaDocExternalEntityTypes.MonarchRecord && a.TargetId == record.RecordId);
        // The file route returns the raw bytes, decoded here as UTF-8 to compare them with the
        // uploaded text.
        Assert.Equal("Minutes of March", Encoding.UTF8.GetString(Http.GetByteArrayAsync($"api/document/{document.DocumentId}/file").Result));
        Assert.Contains(Store.AuditTrail, a => a.ObjectType == "Document" && a.ObjectId == document.DocumentId);
    }

    [Fact]
    public void ExistingDocumentIsAttachedToTheFieldAndDetachedOnConfirm()
    {
        SignIn();
        var document = AddDocument("Conflict policy", DateTime.Now);
        var record = CreateAction();
        // The dialog host is rendered before the page so that the Yes confirmation of a removal
        // has somewhere to appear.
        var dialogs = Render<RadzenDialog>();
        var page = OpenFieldDocuments(record.RecordId.Value);

        // Switches to the tab that lists every document, where each row has an Add button.
        Click(page, ".title-text", "All Documents in Document Management");
        Click(page, ".rz-data-row .btn-primary", "Add");
        // As with an upload, attaching an existing document makes two attachments, one for the
        // value and one for the record.
        page.WaitForAssertion(() => Assert.Equal(2, Store.DocumentAttachments.Count(a => a.DocumentId == document.DocumentId)));
        // The label link shows the count of attached documents.
        page.WaitForAssertion(() => Assert.Contains("1 docs attached", page.Find("label a.fst-italic").TextContent));

        Click(page, ".rz-data-row .btn-danger", "Remove");
        // The removal waits for Yes in the confirmation dialog.
        Act(dialogs, () => dialogs.FindAll(".rz-dialog button").First(b => b.TextContent.Contains("Yes")).Click());
        // Detaching removes both attachments, and each removal is audited as a Deleted
        // DocumentAttachment.
        page.WaitForAssertion(() => Assert.Empty(Store.DocumentAttachments));
        page.WaitForAssertion(() => Assert.Equal(2, Store.AuditTrail.Count(a => a.ObjectType == "DocumentAttachment" && a.ChangeType == Governance.Utilities.Constants.Audit.AuditChangeType.Deleted)));
    }

    [Fact]
    public void DefaultDocumentsOfAFieldAreChosenRemovedOnConfirmAndAttachedToNewRecords()
    {
        SignIn();
        // Two documents with Conflict policy the newer one. Only the kept one should end up as a
        // default.
        var kept = AddDocument("Conflict policy", DateTime.Now);
        AddDocument("Travel policy", DateTime.Now.AddDays(-1));
        var dialogs = Render<RadzenDialog>();
        var page = Render<EditEntity>(p => p.Add(x => x.EntityId, Actions));
        // Opens the field edit modal from the Edit link of the Title row.
        Act(page, () => page.FindAll("tr").First(r => r.TextContent.StartsWith("Title")).QuerySelectorAll("a").First(a => a.TextContent == "Edit").Click());
        Act(page, () => page.Find("button.default-documents").Click());

        Act(page, () => page.FindAll(".title-text").First(e => e.TextContent.Contains("All Documents")).Click());
        // Waits for the document list to load, with one Add button for each seeded document.
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".rz-data-row .btn-primary").Count));
        Act(page, () => page.FindAll(".rz-data-row .btn-primary")[0].Click());
        // Each Add leaves one more Remove button, so the count of Remove buttons tracks how many
        // documents have been chosen.
        page.WaitForAssertion(() => Assert.Single(page.FindAll(".rz-data-row .btn-danger")));
        Act(page, () => page.FindAll(".rz-data-row .btn-primary")[1].Click());
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll(".rz-data-row .btn-danger").Count));
        // Picks Travel policy's row by its name and by its having a Remove button.
        Act(page, () => page.FindAll(".rz-data-row").First(r => r.TextContent.Contains("Travel policy") && r.QuerySelector(".btn-danger") != null).QuerySelector(".btn-danger").Click());
        Act(dialogs, () => dialogs.FindAll(".rz-dialog button").First(b => b.TextContent.Contains("Yes")).Click());
        page.WaitForAssertion(() => Assert.Single(page.FindAll(".rz-data-row .btn-danger")));

        Act(page, () => page.FindAll(".modal-footer button").First(b => b.TextContent == "Close").Click());
        // After the modal closes, the button's label counts the chosen defaults: two added, one
        // removed.
        page.WaitForAssertion(() => Assert.Equal("Default Documents (1)", page.Find("button.default-documents").TextContent));
        // The field form is submitted and then the entity is saved; the choice reaches the store
        // only with the entity save.
        Act(page, () => page.Find(".field-edit-modal form").Submit());
        Act(page, () => page.Find("button.save-entity").Click());
        // The Title field's default document ids hold only the kept document.
        page.WaitForAssertion(() => Assert.Equal(new[] { kept.DocumentId }, Store.FindEntity(Actions).Fields.First(f => f.FieldName == "Title").DefaultDocumentAttachmentsViewModel?.DocumentIds));

        var record = CreateAction();
        // A record created afterwards gets the default document attached to its Title value.
        Assert.Contains(Store.DocumentAttachments, a => a.DocumentId == kept.DocumentId && a.TargetId == record.TextFields.Single().EntityRecordValueId);
    }

    [Fact]
    public void AllDocumentsGridPagesSortsAndFilters()
    {
        SignIn();
        // Dates one day apart give the default order, newest first: Board minutes, Travel policy,
        // Conflict policy.
        AddDocument("Conflict policy", DateTime.Now.AddDays(-2));
        AddDocument("Travel policy", DateTime.Now.AddDays(-1));
        AddDocument("Board minutes", DateTime.Now);
        // A page size of 2 splits the three documents over two pages.
        var grid = Render<AllDocumentsGrid>(p => p.Add(x => x.PageSize, 2));
        grid.WaitForAssertion(() => Assert.Equal(2, grid.FindAll(".rz-data-row").Count));
        Assert.Contains("Board minutes", grid.FindAll(".rz-data-row")[0].TextContent);

        // Sorting by Document Name puts the names in ascending order: Board minutes, Conflict
        // policy, Travel policy.
        Act(grid, () => grid.FindAll(".rz-sortable-column > div").First(c => c.TextContent.Contains("Document Name")).Click());
        grid.WaitForAssertion(() => Assert.Contains("Conflict policy", grid.FindAll(".rz-data-row")[1].TextContent));
        Assert.Contains("Board minutes", grid.FindAll(".rz-data-row")[0].TextContent);
        // The selector matches either of two class names for the pager's next button.
        Act(grid, () => grid.FindAll(".rz-pager-next, .rz-paginator-next").First().Click());
        // Page two holds only the third name in ascending order.
        grid.WaitForAssertion(() => Assert.Contains("Travel policy", Assert.Single(grid.FindAll(".rz-data-row")).TextContent));

        // GetDocuments takes a filter expression and an order clause as strings, then two paging
        // numbers. Here it keeps names containing "policy", in descending order of name.
        var filtered = Services.GetRequiredService<GaDocDataService>().GetDocuments("x => (x.DocumentName ?? \"\").ToLower().Contains(\"policy\")", "DocumentName desc", 0, 10).Result;
        Assert.Equal(new[] { "Travel policy", "Conflict policy" }, filtered.Items.Select(d => d.DocumentName));

        // A name with an ampersand is attached to a workflow target. The same filter string then
        // goes through both the general listing and the listing by attached type.
        var plan = AddDocument("R&D plan", DateTime.Now);
        var workflowId = Guid.NewGuid();
        Store.AttachDocument(plan.DocumentId, GaDocExternalEntityTypes.MonarchWorkflow, workflowId, AdminName);
        var byName = "x => (x.DocumentName ?? \"\").ToLower().Contains(\"r&d\")";
        Assert.Equal("R&D plan", Assert.Single(Services.GetRequiredService<GaDocDataService>().GetDocuments(byName, "DocumentName", 0, 10).Result.Items).DocumentName);
        Assert.Equal("R&D plan", Assert.Single(Services.GetRequiredService<GaDocDataService>().GetDocumentsAttachedToAbstractType(workflowId, GaDocExternalEntityTypes.MonarchWorkflow, byName, "DocumentName", 0, 10).Result.Items).DocumentName);
    }

    [Fact]
    public void NewDocumentIsUploadedAndAttachedToTheTargetOfTheTypeThatTheModalIsFor()
    {
        SignIn();
        var workflowId = Guid.NewGuid();
        // The modal is set up for the workflow attachment type instead of a record field.
        var modal = Render<DocumentAttachmentsModal>(p => p.Add(x => x.AbstractTypeId, GaDocExternalEntityTypes.MonarchWorkflow));
        // Opens the modal on the workflow id, with the other two ids empty and the two flags as
        // given.
        modal.InvokeAsync(() => modal.Instance.Open(Guid.Empty, Guid.Empty, workflowId, true, false));

        Act(modal, () => modal.FindAll("button").First(e => e.TextContent.Trim() == "Add New Document").Click());
        var add = modal.FindComponent<AddNewDocumentModal>();
        add.WaitForComponent<InputFile>().UploadFiles(InputFileContent.CreateFromText("Terms of the review", "terms.txt"));
        add.InvokeAsync(() => add.FindComponent<GaTextInput>().Instance.FieldChanged.InvokeAsync("Review terms"));
        add.InvokeAsync(() => add.FindComponent<GaDropdownInput<DocumentCategoryViewModel, Guid>>().Instance.FieldChanged.InvokeAsync(Policies));
        Act(modal, () => modal.FindAll(".modal-footer button").First(e => e.TextContent.Trim() == "Create and Attach").Click());

        // Unlike an upload to a field, this attaches once, to the workflow only.
        modal.WaitForAssertion(() => Assert.Single(Store.DocumentAttachments));
        var attachment = Store.DocumentAttachments.Single();
        Assert.Equal((GaDocExternalEntityTypes.MonarchWorkflow, workflowId), (attachment.AttachmentTypeId, attachment.TargetId));
        // The new document is not restricted to any external type.
        Assert.Empty(Store.Documents.Single().ExternalTypesToRestrictTo);
    }
}
