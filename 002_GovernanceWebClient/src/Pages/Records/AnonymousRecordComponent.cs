/*
 * Serves a public form for submitting a record to an entity without signing in, because
 * AllowAnonymous lifts the Authorize requirement. It loads a blank record through
 * EntityRecordDataService and renders it as fields only with a Submit button. A successful submit
 * shows a thank-you message for five seconds while a fresh blank record is loaded. Rendering
 * checks three states in order: spinner, thank-you, then a load error when Record is null.
 */
using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using GA.Shared.UI;
using Governance.ViewModel;
using Governance.ViewModel.Records;
using Governance.Web.Client.Services;
using Governance.Web.Client.Shared;
using Governance.Web.Components;
using Governance.Web.Components.Utils;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace Governance.Web.Client.Pages.Records;

[Authorize]
[AllowAnonymous]
[Layout(typeof(AnonymousLayout))]
[Route("/anonymous/create/{EntityId:guid}")]
public class AnonymousRecordComponent : ComponentBase, IDisposable
{
    [Parameter] public Guid EntityId { get; set; }
    [Inject] private EntityRecordDataService EntityRecordDataService { get; set; }

    private EntityRecordEditForm Form { get; set; }
    private RecordEditViewModel Record { get; set; }

    /// <summary>
    /// Starts true so only the spinner renders until the first load finishes; if that load throws,
    /// it stays true.
    /// </summary>
    private bool _showSpinner = true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_showSpinner)
        {
            builder.AddMarkupContent(0, "<div class=\"spinner-border m-auto\"></div>");
            return;
        }

        if (_showThankYou)
        {
            builder.AddMarkupContent(2, "<h3>Your Form has been submitted successfully!</h3>");
            return;
        }

        if (Record == null)
        {
            builder.AddMarkupContent(4, "<h3>Error Loading Form</h3>");
            return;
        }

        if (_errorMessage != null)
        {
            // The message is HTML-encoded because AddMarkupContent inserts its text as raw markup.
            builder.AddMarkupContent(5, "<div class=\"alert alert-danger\">" + WebUtility.HtmlEncode(_errorMessage) + "</div>");
        }

        builder.OpenComponent<EntityRecordEditForm>(6);
        builder.AddAttribute(7, "ShowJustFields", true);
        builder.AddAttribute(8, "Record", Record);
        builder.AddAttribute(9, "IsAdmin", false);
        builder.AddComponentReferenceCapture(10, value => Form = (EntityRecordEditForm)value);
        builder.CloseComponent();

        builder.OpenElement(12, "button");
        builder.AddAttribute(13, "class", "btn btn-primary btn-sm float-right");
        builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SubmitAnonymousForm));
        builder.AddEventPreventDefaultAttribute(15, "onclick", true);
        builder.AddMarkupContent(16, "Submit");
        builder.CloseElement();
    }
    
    protected override async Task OnInitializedAsync()
    {
        try
        {
            Record = await EntityRecordDataService.GetNewRecordAnonymous(EntityId);
        }
        catch (Exception e)
        {
            Console.WriteLine(e);
            throw;
        }
        
        _showSpinner = false;
        
        StateHasChanged();
    }

    private async Task SubmitAnonymousForm()
    {
        // Form is the captured component reference and Record the loaded model; without both there
        // is nothing to validate or send.
        if (Form != null && Record != null)
        {
            _showSpinner = true;
            StateHasChanged();

            try
            {
                if (Form.Validate())
                {
                    var result = await EntityRecordDataService.CreateNewRecordAnonymous(Record);
                    
                    if (result.OK)
                    {
                        // The timer fires once after five seconds, because an infinite period
                        // means no repeat, and its callback clears this flag so the form shows
                        // again.
                        _showThankYou = true;
                        _errorMessage = null;
                        
                        // Timer to hide thank you
                        _thankYouTimer = new Timer(OnTimerElapsed, null, TimeSpan.FromSeconds(5), Timeout.InfiniteTimeSpan);
                    }
                    else
                    {
                        // A refused submit keeps the visitor's entries and shows why.
                        _errorMessage = string.Join(" ", result.ErrorMessages);
                        // Returning here still runs the finally block, so the spinner is cleared
                        // and the next render shows the error banner above the form.
                        return;
                    }
                    
                    try
                    {
                        // A fresh blank record is loaded after every successful submit, so the
                        // next visitor starts empty.
                        Record = await EntityRecordDataService.GetNewRecordAnonymous(EntityId);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                throw;
            }
            finally
            {
                _showSpinner = false;
                StateHasChanged();
            }
        }
    }


    private Timer _thankYouTimer;
    private bool _showThankYou;
    private string _errorMessage;
    
    /// <summary>
    /// The timer callback runs outside the component's synchronization context, so the re-render is
    /// routed through InvokeAsync. The timer then disposes itself because it never fires again.
    /// </summary>
    private void OnTimerElapsed(object stateInfo)
    { 
        _showThankYou = false;
        
        InvokeAsync(StateHasChanged);
        
        _thankYouTimer?.Dispose();
    }

    public void Dispose()
    {
        // Disposes a pending thank-you timer so it cannot fire after the component has gone.
        _thankYouTimer?.Dispose();
    }
}
