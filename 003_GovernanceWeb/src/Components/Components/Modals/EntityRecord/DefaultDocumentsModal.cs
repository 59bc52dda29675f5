/*
 * A modal that edits the list of default document IDs held in a
 * DefaultDocumentAttachmentsViewModel. Open stores the model, shows the modal and reloads both
 * grids. The upper grid pages through only the documents whose IDs are in that list, fetched
 * through GaDocDataService. Documents are added to the list from the all-documents grid, or by
 * uploading a new one through a second modal. They are removed after a confirmation dialog. Every
 * change is made in place on the same model object, and that object is what OnClose hands back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Governance.ViewModel.Documents;
using GA.Shared.UI.Blazor;
using Governance.Web.Components.Services;
using Governance.Web.Components.Utils;
using Fluxor;
using GA.Shared.UI.Blazor.Services;

namespace Governance.Web.Components.Components.Modals.EntityRecord
{
    public class DefaultDocumentsModal : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// The component references below are set by reference captures during rendering, so they
        /// stay null until the first render completes.
        /// </summary>
        private GaModalEdit _modal;
        /// <summary>
        /// The model passed to Open. Its DocumentIds list is changed in place and drives what the
        /// existing-defaults grid loads.
        /// </summary>
        private Governance.ViewModel.Documents.DefaultDocumentAttachmentsViewModel _model;
        private GaDataGrid<DocumentViewModel> _existingDefaultDocumentsGrid;
        private AllDocumentsGrid _allDocumentsGrid;
        private AddNewDocumentModal _addNewModal;

        [Parameter]
        public EventCallback<DefaultDocumentAttachmentsViewModel> OnClose { get; set; }

        /// <summary>
        /// The sequence numbers are hand-assigned and shared with the nested fragment builders
        /// below. They must stay unique and stable so Blazor's diffing can match render frames
        /// between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenComponent<GaModalEdit>(0);
            builder.AddAttribute(1, "Title", "Documents");
            builder.AddAttribute(2, "CloseButtonName", "Close");
            builder.AddAttribute(3, "CloseCallback", EventCallback.Factory.Create(this, () => OnClose.InvokeAsync(_model)));
            builder.AddAttribute(4, "ChildContent", (RenderFragment)BuildModalContent);
            builder.AddComponentReferenceCapture(66, value => _modal = (GaModalEdit)value);
            builder.CloseComponent();

            builder.OpenComponent<AddNewDocumentModal>(68);
            builder.AddAttribute(69, "CreateButtonText", "Create");
            builder.AddAttribute(70, "CreateCallback", EventCallback.Factory.Create<AddNewDocumentModalCallback>(this, CreateAndAttach));
            // When the add-new modal closes, this modal is reopened with the current model, which
            // reloads both grids.
            builder.AddAttribute(71, "CloseEventCallback", EventCallback.Factory.Create(this, () => Open(_model)));
            builder.AddComponentReferenceCapture(72, value => _addNewModal = (AddNewDocumentModal)value);
            builder.CloseComponent();
        }

        private void BuildModalContent(RenderTreeBuilder builder) {
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-sm-12");
            builder.OpenComponent<CollapsableSection>(7);
            builder.AddAttribute(8, "Title", "Default Documents");
            builder.AddAttribute(9, "InitialCollapsedState", false);
            builder.AddAttribute(10, "PaddingPixels", (int?)0);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildExistingDefaultDocumentsGrid);
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(56, "<div class=\"col-sm-12 mb-2\">&nbsp;</div>");

            builder.OpenComponent<AllDocumentsGrid>(57);
            builder.AddAttribute(58, "PageSize", 5);
            builder.AddAttribute(59, "CollapsedSectionTitle", "All Documents in Document Management");
            builder.AddAttribute(60, "ActionButtonText", "Add");
            builder.AddAttribute(61, "CollapsedButtonText", "Add New Document");
            // The add-new button is wired to a handler that closes this modal before showing the
            // upload modal.
            builder.AddAttribute(62, "CollapsedButtonPressCallback", EventCallback.Factory.Create(this, OpenAddNewDocumentModal));
            builder.AddAttribute(63, "InitialCollapsedState", true);
            // The grid passes the chosen document's Guid to AddToDefaults.
            builder.AddAttribute(64, "ActionButtonCallback", EventCallback.Factory.Create<Guid>(this, AddToDefaults));
            builder.AddComponentReferenceCapture(65, value => _allDocumentsGrid = (AllDocumentsGrid)value);
            builder.CloseComponent();
        }

        private void BuildExistingDefaultDocumentsGrid(RenderTreeBuilder builder) {
            builder.OpenComponent<GaDataGrid<DocumentViewModel>>(12);
            // The grid pulls its rows through this delegate, so each Reload re-queries using the
            // current contents of _model.DocumentIds.
            builder.AddAttribute(13, "LoadData", new GaDataGrid<DocumentViewModel>.GetData(LoadDataExistingAttachments));
            builder.AddAttribute(14, "PageSize", 3);
            builder.AddAttribute(15, "HideSelectedRowCount", true);
            builder.AddAttribute(16, "ChildContent", (RenderFragment)BuildExistingDefaultDocumentsColumns);
            builder.AddComponentReferenceCapture(54, value => _existingDefaultDocumentsGrid = (GaDataGrid<DocumentViewModel>)value);
            builder.CloseComponent();
        }

        private void BuildExistingDefaultDocumentsColumns(RenderTreeBuilder builder) {
            builder.OpenComponent<GaDataGridColumn<DocumentViewModel>>(17);
            builder.AddAttribute(18, "Title", "");
            builder.AddAttribute(19, "Width", "3.5em");
            builder.AddAttribute(20, "Frozen", true);
            builder.AddAttribute(21, "Sortable", false);
            builder.AddAttribute(22, "StaticTemplate", (RenderFragment<DocumentViewModel>)(colData => cell => {
                cell.OpenElement(23, "div");
                cell.AddAttribute(24, "class", "row m-0");
                // Stops clicks in this cell from bubbling to enclosing elements, so using the
                // download link doesn't also trigger the grid row's own click handling.
                cell.AddEventStopPropagationAttribute(25, "onclick", true);
                cell.OpenElement(26, "div");
                cell.AddAttribute(27, "class", "col-sm-6 p-0");
                // The download link is rendered only when the document has a file, pointing at
                // api/document/{DocumentId}/file. Otherwise the cell stays empty.
                if (colData.HasAttachment) {
                    cell.OpenElement(28, "a");
                    cell.AddAttribute(29, "href", "api/document/" + colData.DocumentId + "/file");
                    cell.AddAttribute(30, "download");
                    cell.AddMarkupContent(31, "<i class=\"fa-solid fa-cloud-arrow-down fa-2xl\"></i>");
                    cell.CloseElement();
                }
                cell.CloseElement();
                cell.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<DocumentViewModel>>(33);
            builder.AddAttribute(34, "Width", "15em");
            builder.AddAttribute(35, "Property", "DocumentName");
            builder.AddAttribute(36, "Title", "Document Name");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<DocumentViewModel>>(38);
            builder.AddAttribute(39, "Width", "15em");
            builder.AddAttribute(40, "Property", "CategoryName");
            builder.AddAttribute(41, "Title", "Document Category");
            builder.CloseComponent();

            builder.OpenComponent<GaDataGridColumn<DocumentViewModel>>(43);
            builder.AddAttribute(44, "Title", "");
            builder.AddAttribute(45, "Width", "5em");
            builder.AddAttribute(46, "Sortable", false);
            builder.AddAttribute(47, "StaticTemplate", (RenderFragment<DocumentViewModel>)(colData => cell => {
                cell.OpenElement(48, "div");
                cell.AddAttribute(49, "class", "col-sm-12");
                // The Remove button appears only for rows the view model marks as modifiable.
                if (colData.CanModify) {
                    cell.OpenElement(50, "div");
                    cell.AddAttribute(51, "class", "btn btn-danger");
                    // The lambda captures colData, so each button removes its own row's
                    // DocumentId.
                    cell.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => RemoveDefaultDocument(colData.DocumentId)));
                    cell.AddContent(53, "Remove");
                    cell.CloseElement();
                }
                cell.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// If the modal reference hasn't been captured yet (before the first render), the call
        /// returns without storing the model or opening anything.
        /// </summary>
        public async void Open(DefaultDocumentAttachmentsViewModel existingDefaultDocumentAttachments) {
            if (_modal is null) {
                return;
            }

            _model = existingDefaultDocumentAttachments;

            // Re-renders first so the modal content is built against the newly assigned model
            // before the modal is shown and the grids reload.
            StateHasChanged();

            _modal.Open();

            await RefreshPage();
        }

        private async Task OpenAddNewDocumentModal() {
            // The spinner is shown before this modal closes and the upload modal opens.
            // CreateAndAttach hides it after an upload attempt.
            SpinnerHelper.ShowSpinner(Dispatcher);
            if (_modal is not null) {
                await _modal.Close();
            }

            _addNewModal.Open();
        }

        /// <summary>
        /// Reloads the all-documents grid and then the existing-defaults grid. A grid that hasn't
        /// been captured yet is skipped.
        /// </summary>
        private async Task RefreshPage() {
            if (_allDocumentsGrid is not null) {
                await _allDocumentsGrid.Reload();
            }

            if (_existingDefaultDocumentsGrid is not null) {
                await _existingDefaultDocumentsGrid.Reload();
            }

            StateHasChanged();
        }


        private async Task RemoveDefaultDocument(Guid documentId) {

            var  isConfirmed = await GaDialogService.Confirm("Are you sure you want to stop this document being default for this field? Removing this will NOT detach the document from already attached fields.", "Remove");

            // Comparing with true treats both false and a null result as a refusal, leaving the
            // list unchanged.
            if (isConfirmed == true) {
                _model.DocumentIds.Remove(documentId);
            }

            // The grid reloads whether or not the removal was confirmed. Removing an ID affects
            // only this model's list, as the dialog text states.
            await _existingDefaultDocumentsGrid.Reload();
            StateHasChanged();
        }

        [Inject]
        private GaDocDataService GaDocDataService {get;set;}
        [Inject]
        private IDispatcher Dispatcher { get; set; }


        [Inject]
        private GaDialogService  GaDialogService { get; set; }

        private async Task CreateAndAttach(AddNewDocumentModalCallback callbackData) {
            SpinnerHelper.ShowSpinner(Dispatcher);

            // A null result is treated as a failed upload, so nothing is added to the list.
            var result = await GaDocDataService.UploadNewDocument(callbackData.AddNewDocumentViewModel, callbackData.MultipartFormDataContent);

            if (result is not null) {
                // The ID returned by the upload is appended to the defaults, so the new document
                // appears in the upper grid on reload.
                _model.DocumentIds.Add(result.DocumentId);

                await _existingDefaultDocumentsGrid.Reload();
            }

            // The spinner is hidden on both the success and the null-result paths.
            SpinnerHelper.HideSpinner(Dispatcher);

        }

        private async Task AddToDefaults(Guid documentId) {
            // Duplicates are ignored. Pressing Add twice for the same Guid leaves a single entry,
            // though the grid still reloads.
            if (!_model.DocumentIds.Contains(documentId)) {
                _model.DocumentIds.Add(documentId);
            }

            await _existingDefaultDocumentsGrid.Reload();
        }

        private async Task<GridViewModel<DocumentViewModel>> LoadDataExistingAttachments(GaGridArgs args) {
            // The paging, filter and sort arguments go through unchanged. With a page size of 3,
            // the second page arrives as Skip 3 and Take 3, restricted to the IDs in the list.
            // This requires _model to be set by Open before the grid loads.
            return await GaDocDataService.GetSpecificDocuments(_model.DocumentIds, args.Where, args.OrderBy, args.Skip, args.Take);
        }
    }
}
