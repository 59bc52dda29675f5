/*
 * Tests notes on records. One test adds a note on the record page's notes tab, first submitting
 * the empty form, then edits it and reads back the stored note, its audit entries, the tab's count
 * and how its HTML is shown. The other checks the note validator's rules on their own. Records are
 * created through the new-record API, and the test reads its results from the store.
 */
using System.Net.Http.Json;
using Bunit;
using Fluxor;
using Governance.ViewModel;
using Governance.ViewModel.Note;
using Governance.ViewModel.Records;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Pages.Notes;
using Governance.Web.Client.Store.Principal;
using Governance.Web.Components.Shared;
using Microsoft.Extensions.DependencyInjection;

namespace Governance.Tests;

public class NotesTests : ClientContext
{
    /// <summary>
    /// Records of this entity are created without saving an entity first, so the server already
    /// knows it.
    /// </summary>
    private static readonly Guid Actions = Guid.Parse("a0c1d2e3-0000-4000-8000-00000000ac71");
    /// <summary>
    /// Passed as the value of the #note-type select when the note is filled in.
    /// </summary>
    private const string Decision = "d0c00000-0000-4000-8000-000000000002";


    /// <summary>
    /// Single expects the blank Actions record to have exactly one text field and one dropdown
    /// field, and throws otherwise.
    /// </summary>
    private Guid CreateAction(string title)
    {
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={Actions}").Result;
        record.TextFields.Single().Value = title;
        record.DropDownFields.Single().Value = "a0c1d2e3-0000-4000-8000-0000000000a1";
        return Http.PostAsJsonAsync("api/newrecord", record).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result.Result.Id;
    }

    [Fact]
    public void NoteIsRefusedWhileEmptyThenAddedAndEditedOnTheRecordsNotesTab()
    {
        SignIn();
        var id = CreateAction("Publish the minutes");
        var page = RecordPage(id);
        // The last tab is the notes tab; its label is checked as "Notes (1)" further on.
        Act(page, () => page.Find(".record-tabs li:last-child a").Click());
        page.WaitForAssertion(() => page.FindComponent<NoteEditModal>());
        Act(page, () => page.FindAll("a.list-group-item").First(a => a.TextContent == "Add note").Click());

        Act(page, () => page.Find(".note-edit-modal form").Submit());
        // Three messages, one for each of title, text and type, the three rules of the validator
        // test below.
        page.WaitForAssertion(() => Assert.Equal(3, page.FindAll(".note-edit-modal .validation-message").Count));

        Act(page, () => page.Find("#note-title").Change("Minutes approved"));
        Act(page, () => page.Find("#note-type").Change(Decision));
        // The rich text is set by calling the editor component's EditorDataChanged directly rather
        // than through a DOM event.
        page.InvokeAsync(() => page.FindComponent<NoteEditModal>().FindComponent<InputRichTextEditor>().Instance.EditorDataChanged("<p>The board approved them.</p>"));
        Act(page, () => page.Find(".note-edit-modal form").Submit());
        page.WaitForAssertion(() => Assert.Single(Store.Notes));
        var note = Store.Notes.Single();
        // The tuple checks target record, text and creator together; the creator is the signed-in
        // admin's user id.
        Assert.Equal((id, "<p>The board approved them.</p>", Store.FindUser(AdminName).UserId), (note.TargetId, note.Text, note.CreatedByUserId.Value));

        // The list shows the stored note once it is read back.
        page.WaitForAssertion(() => Assert.Equal($"/note/{note.NoteId}/audit", page.Find(".note-item a.audit-link").GetAttribute("href")));
        // The note's edit link is its anchor with href '#', next to the audit link.
        Act(page, () => page.Find(".note-item a[href='#']").Click());
        Act(page, () => page.Find("#note-title").Change("Minutes approved with changes"));
        Act(page, () => page.Find(".note-edit-modal form").Submit());
        page.WaitForAssertion(() => Assert.Equal("Minutes approved with changes", Store.Notes.Single().Title));
        // Two entries for this note under the record: one for the add, one for the edit.
        page.WaitForAssertion(() => Assert.Equal(2, Store.AuditTrail.Count(a => a.ObjectType == "Note" && a.ObjectId == note.NoteId && a.ParentId == id)));

        var reloaded = RecordPage(id);
        // A freshly rendered page counts the stored notes in the tab's label.
        reloaded.WaitForAssertion(() => Assert.Equal("Notes (1)", reloaded.Find(".record-tabs li:last-child a").TextContent));

        // The note keeps its formatting on the tab, less an inline handler.
        Store.Notes.Single().Text = "<p onclick=\"\">Minutes <b>approved</b>.</p>";
        // The text is changed in the store directly, so it never passes the validator or the
        // editor.
        var shown = RecordPage(id);
        Act(shown, () => shown.Find(".record-tabs li:last-child a").Click());
        // Index 1 takes the second .mt-2 block of the note, the one holding its text.
        shown.WaitForAssertion(() => Assert.Equal("<p>Minutes <b>approved</b>.</p>", shown.FindAll(".note > .mt-2")[1].InnerHtml));
    }

    [Fact]
    public void NoteNeedsATitleOfAtMost512CharactersATextAndAType()
    {
        // A title, a text and a non-empty type id pass.
        var validator = new NoteItemViewModelValidator();
        var note = new NoteItemViewModel { Title = "Minutes", Text = "Approved", NoteTypeId = Guid.NewGuid() };
        Assert.True(validator.Validate(note).IsValid);

        // Each rule is broken once: 513 is one character over, a text of only a space counts as
        // empty, and Guid.Empty counts as no type. The errors come in the order Title, Text,
        // NoteTypeId.
        note.Title = new string('a', 513);
        note.Text = " ";
        note.NoteTypeId = Guid.Empty;
        Assert.Equal(new[] { "Title", "Text", "NoteTypeId" }, validator.Validate(note).Errors.Select(e => e.PropertyName));
    }
}
