/*
 * Tests the client's workflow features through bUnit pages and WorkflowDataService, working
 * against Store. The features covered are teams, building and versioning templates, starting
 * workflows, the manage list, the dashboard, route gating by settings, the template validator,
 * task completion rules and workflows started from new records. The helpers near the top build
 * data straight into Store: teams, the two-step Policy review template (Review by a team, then
 * Sign off by the starter linked to an action), started workflows and Actions records. UI helpers
 * find elements by scope, label or exact trimmed text and wait for them to appear. Settle waits
 * out re-renders before clicks that follow a change. Assertions check the markup and also the
 * stored objects that the tests keep references to.
 */
using AngleSharp.Dom;
using Bunit;
using Fluxor;
using GA.Shared.UI.Blazor;
using Governance.Api.Store;
using Governance.Utilities.Constants;
using Governance.Utilities.Enums;
using Governance.ViewModel.Records;
using Governance.ViewModel.Workflows;
using Governance.Web.Client;
using Governance.Web.Client.Components.Validators;
using Governance.Web.Client.Pages;
using Governance.Web.Client.Pages.Login;
using Governance.Web.Client.Pages.Workflows;
using Governance.Web.Client.Services;
using Governance.Web.Client.Store.Principal;
using Governance.Web.Services;
using Governance.ViewModel;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Radzen;
using Radzen.Blazor;

namespace Governance.Tests;

/// <summary>
/// Workflow teams, templates, starting, tasks, history and the dashboard, through the pages over
/// the server stand-in.
/// </summary>
public partial class WorkflowsTests : ClientContext
{
    private IState<PrincipalState> Principal => Services.GetRequiredService<IState<PrincipalState>>();

    /// <summary>
    /// Tests compare navigation with EndsWith on this full URI.
    /// </summary>
    private string CurrentUri => Services.GetRequiredService<NavigationManager>().Uri;

    /// <summary>
    /// Tests call the same data service that the pages use directly, and await its results without
    /// any rendering.
    /// </summary>
    private WorkflowDataService Workflows => Services.GetRequiredService<WorkflowDataService>();

    /// <summary>
    /// Parsed on each read from the settings string; Guid.Parse throws if the setting is not a
    /// GUID.
    /// </summary>
    private Guid ActionsEntityId => Guid.Parse(Store.AppSettings.ActionsEntityId);

    /// <summary>
    /// First throws if no role has that name.
    /// </summary>
    private Guid RoleId(string roleName) => Store.Roles.First(r => r.RoleName == roleName).RoleId;

    private RecordEditViewModel AddAction(string text)
    {
        // The record has one text field holding the given text, and the tests later find the
        // record by that text in modals and drop-downs.
        var record = new RecordEditViewModel
        {
            RecordId = Guid.NewGuid(), EntityId = ActionsEntityId,
            TextFields = new List<RecordFieldTextEditViewModel> { new() { Value = text } }
        };
        Store.Records.Add(record);
        return record;
    }

    private StoredWorkflowQueue AddTeam(string name, params StoredUser[] members)
    {
        var id = Guid.NewGuid();
        // The save must succeed; members are passed by user id, and the stored queue is returned
        // so tests can read its Users afterwards.
        Assert.True(Store.SaveQueue(new WorkflowQueueCreateUpdateViewModel
        {
            WorkflowQueueId = id, WorkflowQueueName = name, UserIdsInQueue = members.Select(m => m.UserId).ToList()
        }).Success);
        return Store.FindQueue(id);
    }

    /// <summary>
    /// Review (by the team) leads by Approve to Sign off (by the user who started, linked to an
    /// action) or ends by Reject.
    /// </summary>
    private WorkflowTemplateViewModel AddTemplate(StoredWorkflowQueue team, string code = "PR")
    {
        // Sign off is built first because Review's Approve outcome refers to its template id.
        var signOff = new WorkflowTaskTemplateViewModel
        {
            WorkflowTaskTemplateId = Guid.NewGuid(), TaskTitle = "Sign off", DisplayOrder = 2,
            UserAssignmentRuleTypeId = WorkflowUserAssignmentRules.InitialisingUser, SelectedMustAssociatedWithEntityId = ActionsEntityId,
            TaskOutcomes = new List<WorkflowTaskOutcomeViewModel> { new() { WorkflowTaskOutcomeId = Guid.NewGuid(), WorkflowTaskOutcomeTitle = "Done" } }
        };
        // DaysToCompleteTask of 2 puts Review's due date two days after the UTC date it starts on;
        // only Approve sends an email on selection, and Reject has no resulting task, so it ends
        // the workflow.
        var review = new WorkflowTaskTemplateViewModel
        {
            WorkflowTaskTemplateId = Guid.NewGuid(), TaskTitle = "Review", DisplayOrder = 1, DaysToCompleteTask = 2,
            UserAssignmentRuleTypeId = WorkflowUserAssignmentRules.Queue, MustAssignToQueueId = team.WorkflowQueueId,
            TaskOutcomes = new List<WorkflowTaskOutcomeViewModel>
            {
                new() { WorkflowTaskOutcomeId = Guid.NewGuid(), WorkflowTaskOutcomeTitle = "Approve", ResultingTaskId = signOff.WorkflowTaskTemplateId, SendEmailOnSelection = true },
                new() { WorkflowTaskOutcomeId = Guid.NewGuid(), WorkflowTaskOutcomeTitle = "Reject" }
            }
        };
        // Only the Admin role may start it, and Review comes first in the list, which Start uses
        // as the first task.
        var template = new WorkflowTemplateViewModel
        {
            WorkflowTitle = "Policy review", WorkflowTemplateCode = code, AdditionalTitleTextPrompt = "Policy", ActiveVersion = true,
            RolesThatCanStartWorkflow = new List<Guid> { RoleId("Admin") },
            WorkflowTaskTemplates = new List<WorkflowTaskTemplateViewModel> { review, signOff }
        };
        Assert.True(Store.CreateTemplate(template).Success);
        return template;
    }

    /// <summary>
    /// Starts the template at its first step as the named user, asserts success and returns the
    /// last stored workflow, taken to be the new one.
    /// </summary>
    private StoredWorkflow Start(WorkflowTemplateViewModel template, string userName = AdminName)
    {
        Assert.True(Store.StartWorkflow(new StartWorkflowViewModel
        {
            WorkflowTemplateId = template.WorkflowTemplateId,
            FirstTaskId = template.WorkflowTaskTemplates.First().WorkflowTaskTemplateId
        }, Store.FindUser(userName)).Success);
        return Store.Workflows.Last();
    }

    /// <summary>
    /// Returns the first body row whose text contains the given text, or null when none does.
    /// </summary>
    private static IElement Row<T>(IRenderedComponent<T> page, string text) where T : IComponent =>
        page.FindAll("tbody tr").FirstOrDefault(r => r.TextContent.Contains(text));

    /// <summary>
    /// Waits until the page stops changing, since each render gives its click handlers new ids.
    /// </summary>
    private static void Settle(IRenderedComponent<IComponent> page)
    {
        // Because last starts null, the loop sleeps at least once; it stops when two reads 100 ms
        // apart match, or after 100 tries, about ten seconds.
        string last = null;
        for (var tries = 0; tries < 100 && page.Markup != last; tries++)
        {
            last = page.Markup;
            Thread.Sleep(100);
        }
    }

    /// <summary>
    /// Opens a grid row once no modal is open and the page has settled.
    /// </summary>
    private static void ClickRow<T>(IRenderedComponent<T> page, string text) where T : class, IComponent
    {
        // The row must exist and no .modal may be open before the click.
        page.WaitForAssertion(() => Assert.True(Row(page, text) != null && page.FindAll(".modal").Count == 0));
        Settle(page);
        Act(page, () => Row(page, text).Click());
    }

    /// <summary>
    /// Clicks the link or button of that text within the scope, once it shows.
    /// </summary>
    private static void Click(IRenderedComponent<IComponent> page, string scope, string text) =>
        Act(page, () => page.FindAll($"{scope} a, {scope} button").First(a => a.TextContent.Trim() == text).Click());

    /// <summary>
    /// Types the value into the labelled text box within the scope, once it shows.
    /// </summary>
    private static void Enter(IRenderedComponent<IComponent> page, string scope, string label, string value) =>
        Act(page, () => page.FindAll($"{scope} .form-group").First(g => g.QuerySelector("label")?.TextContent.Trim() == label)
            .QuerySelector("input, textarea").Change(value));

    /// <summary>
    /// Picks a value in the labelled drop-down, as the browser's Radzen list does.
    /// </summary>
    private static void Choose<TItem, TValue>(IRenderedComponent<IComponent> page, string label, TValue value)
    {
        // Found inside WaitForAssertion, so the search retries until the drop-down renders; Last
        // picks the latest drop-down with that label when an open modal repeats it.
        IRenderedComponent<RadzenDropDown<TValue>> dropDown = null;
        page.WaitForAssertion(() => dropDown = page.FindComponents<GaDropdownInput<TItem, TValue>>().Last(d => d.Instance.Label == label)
            .FindComponent<RadzenDropDown<TValue>>());
        // Invoking the inner RadzenDropDown's ValueChanged updates the binding as a user's choice
        // would.
        dropDown.InvokeAsync(() => dropDown.Instance.ValueChanged.InvokeAsync(value));
    }

    private static void Tick(IRenderedComponent<IComponent> page, string label)
    {
        IRenderedComponent<RadzenCheckBox<bool>> box = null;
        // Same pattern as Choose for a labelled checkbox, and it always sets the box to true.
        page.WaitForAssertion(() => box = page.FindComponents<GaCheckboxInput>().Last(c => c.Instance.Label == label).FindComponent<RadzenCheckBox<bool>>());
        box.InvokeAsync(() => box.Instance.ValueChanged.InvokeAsync(true));
    }

    [Fact]
    public void TeamsCreateEditAndDeleteATeamWithItsUsers()
    {
        // A user with the User role who is in no team yet.
        var rita = AddUser("rita", "User");
        SignIn();
        var page = Render<WorkflowTeamsManager>();

        Click(page, ".list-group", "Create New Team");
        page.WaitForAssertion(() => Assert.Contains("Create New Workflow Team", page.Find(".modal-title").TextContent));
        Enter(page, ".modal-body", "Team Name", "Reviewers");
        Choose<Governance.ViewModel.Identity.UserInfo, Guid?>(page, "User to add to team", rita.UserId);
        // A search typed after the choice that leaves the chosen user out still adds that user.
        var users = page.FindComponents<GaDropdownInput<Governance.ViewModel.Identity.UserInfo, Guid?>>().Last();
        users.InvokeAsync(() => users.Instance.LoadData.InvokeAsync(new GaLoadDataArgs { Filter = "admin" }));
        // The filtered options now leave out the chosen user, but the choice itself is kept.
        page.WaitForAssertion(() => Assert.DoesNotContain(page.FindComponents<GaDropdownInput<Governance.ViewModel.Identity.UserInfo, Guid?>>().Last().Instance.Data, u => u.UserId == rita.UserId));
        Click(page, ".modal-body", "Add User To Queue");
        page.WaitForAssertion(() => Assert.NotNull(Row(page, "rita")));
        Click(page, ".modal-footer", "Create Team");
        // The team row shows a member count of 1.
        page.WaitForAssertion(() => Assert.Contains("1", Row(page, "Reviewers").TextContent));
        var team = Store.WorkflowQueues.Single();
        Assert.Equal(rita.UserId, team.Users.Single().UserId);

        ClickRow(page, "Reviewers");
        page.WaitForAssertion(() => Assert.Contains("Edit Existing Workflow Team", page.Find(".modal-title").TextContent));
        page.WaitForAssertion(() => Assert.NotNull(Row(page, "rita")));
        Enter(page, ".modal-body", "Team Name", "Senior reviewers");
        // Removes the only member's row in the table before the update is saved.
        Click(page, "tbody", "Remove");
        Click(page, ".modal-footer", "Update Team");
        // The count drops to 0, and the stored team object loses the user.
        page.WaitForAssertion(() => Assert.Contains("0", Row(page, "Senior reviewers").TextContent));
        Assert.Empty(team.Users);

        ClickRow(page, "Senior reviewers");
        page.WaitForAssertion(() => Assert.Contains("Edit Existing Workflow Team", page.Find(".modal-title").TextContent));
        // Deleting the team empties Store.WorkflowQueues.
        Click(page, ".modal-footer", "Delete Team");
        page.WaitForAssertion(() => Assert.Null(Row(page, "Senior reviewers")));
        Assert.Empty(Store.WorkflowQueues);
    }

    [Fact]
    public void NewTemplateWithAnEmptyTitleShowsTheValidatorsMessage()
    {
        SignIn();
        var page = Render<CreateNewWorkflowTemplate>();
        page.WaitForElement(".form-group input");

        // Saving with no title and no role shows both validator messages and stores nothing.
        Click(page, ".list-group", "Create");
        page.WaitForAssertion(() => Assert.Contains("Please provide a title for this template.", page.Markup));
        Assert.Contains("At least one role must be selected", page.Markup);
        Assert.Empty(Store.WorkflowTemplates);
    }

    [Fact]
    public void NewTemplateIsBuiltFromStepsWithRulesOutcomesAndDueDates()
    {
        var team = AddTeam("Reviewers", Store.FindUser(AdminName));
        // A second team, so the search below has a team that the filter leaves out.
        AddTeam("Auditors");
        SignIn();
        var page = Render<CreateNewWorkflowTemplate>();
        page.WaitForElement(".form-group input");
        Enter(page, "form", "Workflow Title", "Policy review");
        Enter(page, "form", "Code", "PR");
        Enter(page, "form", "Additional Title Text Prompt", "Policy");
        Tick(page, "Active Version");
        // Ticks the Admin role's box, which lets that role start workflows from this template.
        Tick(page, "Admin");

        // Opens the step modal, fills in the title, rule and order, lets more fill in the fields
        // that the rule needs, then saves.
        void AddStep(string title, Guid rule, int order, Action<IElement> more)
        {
            Click(page, "form", "Add New Step");
            page.WaitForAssertion(() => Assert.Contains("Step Template Details", page.Find(".modal-title").TextContent));
            Enter(page, ".modal-body", "Step Title", title);
            Choose<WorkflowAssignmentRuleViewModel, Guid>(page, "User assignment rule", rule);
            Enter(page, ".modal-body", "Display Order", order.ToString());
            more(page.Find(".modal-body"));
            Click(page, ".modal-footer", "Save");
        }

        AddStep("Review", WorkflowUserAssignmentRules.Queue, 1, modal =>
        {
            // Typing in the team list searches the teams by name.
            var teams = page.FindComponents<GaDropdownInput<WorkflowQueueViewModel, Guid?>>().Last();
            teams.InvokeAsync(() => teams.Instance.LoadData.InvokeAsync(new GaLoadDataArgs { Filter = "REV" }));
            // The upper-case filter "REV" still finds Reviewers and leaves out Auditors.
            page.WaitForAssertion(() => Assert.Equal(new[] { "Reviewers" },
                page.FindComponents<GaDropdownInput<WorkflowQueueViewModel, Guid?>>().Last().Instance.GridData.Select(q => q.WorkflowQueueName)));
            Choose<WorkflowQueueViewModel, Guid?>(page, "Team To Assign To", team.WorkflowQueueId);
            Enter(page, ".modal-body", "Days to complete step", "3");
        });
        // A step saved without outcomes is flagged.
        page.WaitForAssertion(() => Assert.Contains("This step has no outcomes!", page.Markup));
        AddStep("Sign off", WorkflowUserAssignmentRules.InitialisingUser, 2, _ =>
            Choose<Governance.ViewModel.Entities.EntitySummaryViewModel, Guid?>(page, "Must associate workflow with entity", ActionsEntityId));
        // Sign off is flagged because no outcome leads to it yet.
        page.WaitForAssertion(() => Assert.Contains("This step is unreachable!", page.Markup));

        // step indexes the "Add New Outcome" links in page order; Settle comes first, since the
        // previous save re-rendered the page.
        void AddOutcome(int step, string title, Guid? next)
        {
            Settle(page);
            Act(page, () => page.FindAll("a").Where(a => a.TextContent == "Add New Outcome").ElementAt(step).Click());
            page.WaitForAssertion(() => Assert.Contains("Add New Step Outcome", page.Find(".modal-title").TextContent));
            Enter(page, ".modal-body", "Outcome Title", title);
            if (next.HasValue)
            {
                Choose<Governance.ViewModel.ListItem, Guid?>(page, "Resulting Step", next);
            }
            Enter(page, ".modal-body", "Display Order", "1");
            Click(page, ".modal-footer", "Save");
            // A saved outcome is listed as its title followed by "(Next Task:".
            page.WaitForAssertion(() => Assert.Contains(title + " (Next Task:", page.Markup));
        }

        // The step ids are generated in the page, so they are read from the panel's model, and a
        // sort by DisplayOrder makes steps[1] Sign off.
        var panel = page.FindComponent<WorkflowTemplateEditPanel>().Instance;
        var steps = panel.WorkflowTemplateViewModel.WorkflowTaskTemplates.OrderBy(t => t.DisplayOrder).ToList();
        AddOutcome(0, "Approve", steps[1].WorkflowTaskTemplateId);
        AddOutcome(1, "Done", null);
        // Once Approve leads to Sign off, no step is unreachable.
        Assert.DoesNotContain("unreachable", page.Markup);

        Click(page, ".list-group", "Create");
        page.WaitForAssertion(() => Assert.EndsWith("Workflows/ManageTemplates", CurrentUri));
        var stored = Store.WorkflowTemplates.Single();
        // The created template keeps code PR, starts at version 1 and is active.
        Assert.Equal(("PR", 1, true), (stored.WorkflowTemplateCode, stored.Version, stored.ActiveVersion));
        Assert.Equal(new[] { RoleId("Admin") }, stored.RolesThatCanStartWorkflow);
        var review = stored.WorkflowTaskTemplates.Single(t => t.TaskTitle == "Review");
        // Review keeps its team and the 3 days that were typed in.
        Assert.Equal((team.WorkflowQueueId, 3), (review.MustAssignToQueueId, review.DaysToCompleteTask));
        Assert.Equal(steps[1].WorkflowTaskTemplateId, review.TaskOutcomes.Single().ResultingTaskId);
        Assert.Equal(ActionsEntityId, stored.WorkflowTaskTemplates.Single(t => t.TaskTitle == "Sign off").SelectedMustAssociatedWithEntityId);
    }

    [Fact]
    public void EditTemplateSavesAndSavesAsANewVersionWithStepsOfItsOwn()
    {
        // A team with no members is enough here, since no task is taken.
        var template = AddTemplate(AddTeam("Reviewers"));
        // A running workflow still refers to the first version's steps when the new version is
        // made.
        var running = Start(template);
        SignIn();
        var page = Render<EditWorkflowTemplate>(p => p.Add(e => e.WorkflowTemplateId, template.WorkflowTemplateId));
        page.WaitForAssertion(() => Assert.Contains("Approve (Next Task: Sign off)", page.Markup));

        Enter(page, "form", "Workflow Title", "Policy review and sign-off");
        // A plain Save updates the template in place, so there is still one template.
        Click(page, ".list-group", "Save");
        page.WaitForAssertion(() => Assert.Equal("Policy review and sign-off", Store.WorkflowTemplates.Single().WorkflowTitle));

        // Save As New Version stores a second template, version 2, and opens it for editing.
        Click(page, ".list-group", "Save As New Version");
        page.WaitForAssertion(() => Assert.Equal(2, Store.WorkflowTemplates.Count));
        var second = Store.WorkflowTemplates.Single(t => t.Version == 2);
        page.WaitForAssertion(() => Assert.EndsWith($"EditWorkflowTemplate/{second.WorkflowTemplateId}", CurrentUri));
        // The new version keeps the code and becomes active, while version 1 is made inactive.
        Assert.Equal(("PR", true, false), (second.WorkflowTemplateCode, second.ActiveVersion, Store.WorkflowTemplates.Single(t => t.Version == 1).ActiveVersion));
        // The new version's steps get fresh ids, sharing none with version 1.
        Assert.Empty(second.WorkflowTaskTemplates.Select(t => t.WorkflowTaskTemplateId).Intersect(template.WorkflowTaskTemplates.Select(t => t.WorkflowTaskTemplateId)));
        var approve = second.WorkflowTaskTemplates.Single(t => t.TaskTitle == "Review").TaskOutcomes.Single(o => o.WorkflowTaskOutcomeTitle == "Approve");
        // Approve in the copy points to the copy's own Sign off, not to the old one.
        Assert.Equal(second.WorkflowTaskTemplates.Single(t => t.TaskTitle == "Sign off").WorkflowTaskTemplateId, approve.ResultingTaskId);
        // The running workflow's task still resolves to the first version's Review step.
        Assert.Equal("Review", Store.FindTaskTemplate(running.Tasks.Single().WorkflowTaskTemplateId).TaskTitle);
    }

    [Fact]
    public void StartWorkflowOnAChosenRecordGivesTheFirstTaskToTheTeamAndMailsIt()
    {
        var rita = AddUser("rita", "User");
        var team = AddTeam("Reviewers", rita);
        var template = AddTemplate(team);
        // Requiring an Actions record on the first step makes the start page ask for one.
        template.WorkflowTaskTemplates.First().SelectedMustAssociatedWithEntityId = ActionsEntityId;
        var drill = AddAction("Fire drill");
        SignIn();
        var list = Render<StartNewWorkflowSelector>();
        list.WaitForAssertion(() => Assert.NotNull(Row(list, "Policy review")));
        ClickRow(list, "Policy review");
        list.WaitForAssertion(() => Assert.EndsWith($"Workflows/StartWorkflow/{template.WorkflowTemplateId}", CurrentUri));

        // After checking the URL, the test renders the start page directly with the template id.
        var page = Render<StartWorkflow>(p => p.Add(e => e.WorkflowTemplateId, template.WorkflowTemplateId));
        page.WaitForAssertion(() => Assert.Contains("Reviewers", page.Markup));
        Choose<EntityRecordViewModel, Guid>(page, "Please select a 'Actions'", drill.RecordId.Value);
        Click(page, ".list-group", "Start Workflow");
        page.WaitForAssertion(() => Assert.EndsWith("Workflows/Tasks", CurrentUri));

        var workflow = Store.Workflows.Single();
        var task = workflow.Tasks.Single();
        // The task goes to the team with no user, and its assignee name shows the team's name.
        Assert.Equal(("Review", team.WorkflowQueueId, (Guid?)null, "Reviewers"), (task.Title, task.AssignedQueueId.Value, task.AssignedUserId, task.AssignedToUserName));
        // Review's 2 days to complete, added to today's UTC date, give the due date.
        Assert.Equal(DateTime.UtcNow.Date.AddDays(2), task.TaskDueDate);
        Assert.Equal(drill.RecordId, workflow.Links.Single().EntityId);
        // Starting mails each team member, here the one member, with the task title in the
        // subject.
        Assert.Contains(Store.SentEmails, e => e.SentTo == rita.Email && e.Subject.Contains("Review"));
    }

    [Fact]
    public void StartWorkflowForATemplateThatIsNotFoundShowsThePageWithoutATask()
    {
        SignIn();
        var page = Render<StartWorkflow>(p => p.Add(e => e.WorkflowTemplateId, Guid.NewGuid()));
        // An unknown template id still renders the page, but starting creates nothing.
        page.WaitForAssertion(() => Assert.Contains("Initial task", page.Markup));
        Click(page, ".list-group", "Start Workflow");
        Assert.Empty(Store.Workflows);
    }

    [Fact]
    public void ManageListsTheInstancesWithTheirCurrentTaskAndOpensTheHistory()
    {
        var workflow = Start(AddTemplate(AddTeam("Reviewers")));
        SignIn();
        var page = Render<ManageWorkflows>();
        page.WaitForAssertion(() => Assert.NotNull(Row(page, "Policy review")));
        // The row shows the instance as Active, with the team that holds its current task.
        Assert.Contains("Active", Row(page, "Policy review").TextContent);
        Assert.Contains("Reviewers", Row(page, "Policy review").TextContent);

        ClickRow(page, "Policy review");
        // Opening the row navigates to that instance's history page.
        page.WaitForAssertion(() => Assert.EndsWith($"workflow-instance-history/{workflow.WorkflowId}", CurrentUri));
    }

    [Fact]
    public void DashboardCountsOpenTasksByStepAndASliceOpensTheTemplate()
    {
        var template = AddTemplate(AddTeam("Reviewers"));
        Start(template);
        // Two instances both wait at Review, so that slice counts 2.
        Start(template);
        SignIn();
        // The chart measures itself through the browser.
        JSInterop.Setup<Radzen.Blazor.Rendering.Rect>("Radzen.createChart", _ => true).SetResult(new Radzen.Blazor.Rendering.Rect { Width = 300, Height = 200 });
        var page = Render<WorkflowDashboard>();
        var chart = page.WaitForComponent<GaPieChart>();
        Assert.Equal("Policy review", chart.Instance.ChartTitle);
        Assert.Equal(2, chart.Instance.DataPoints.Single(p => p.PointName == "Review").PointValue);

        // Clicking the first slice navigates to the edit page of the chart's template.
        page.InvokeAsync(() => chart.Instance.OnSeriesClick.InvokeAsync(new SeriesClickEventArgs { Data = chart.Instance.DataPoints[0] }));
        page.WaitForAssertion(() => Assert.EndsWith($"EditWorkflowTemplate/{template.WorkflowTemplateId}", CurrentUri));
    }

    [Fact]
    public void WorkflowPagesRefuseWhileWorkflowsAreOff()
    {
        SignIn();
        Services.GetRequiredService<NavigationManager>().NavigateTo("/Workflows/Teams");
        // Renders the whole App with its router so that route authorisation applies.
        var app = Render<App>();
        app.WaitForAssertion(() => Assert.Contains("Workflow Teams", app.Markup));

        // Turning WorkflowsEnabled off in the shared settings makes the next workflow route refuse
        // access.
        Services.GetRequiredService<AppSettingsService>().Settings.WorkflowsEnabled = false;
        Services.GetRequiredService<NavigationManager>().NavigateTo("/workflows/manage");
        app.WaitForAssertion(() => Assert.Contains("You are not authorized to see this page.", app.Markup));
        Assert.DoesNotContain("Workflow Teams", app.Markup);
    }

    [Fact]
    public void TemplateValidatorNeedsAWayToFinishAndAStartableFirstStep()
    {
        var template = AddTemplate(AddTeam("Reviewers"));
        var validator = new CreateNewWorkflowTemplateValidator();
        // The Policy review template passes as built.
        Assert.True(validator.Validate(template).IsValid);

        template.SelectedStartFromEntity = ActionsEntityId;
        template.WorkflowTaskTemplates.First().UserAssignmentRuleTypeId = WorkflowUserAssignmentRules.AnyUser;
        // A template started from an entity rejects AnyUser as the first step's rule.
        Assert.Contains(validator.Validate(template).Errors, e => e.ErrorMessage.StartsWith("First task assignment user type must be"));

        template.WorkflowTaskTemplates.First().UserAssignmentRuleTypeId = WorkflowUserAssignmentRules.Queue;
        // With the rule back to Queue, every outcome now leads back to the first step, so nothing
        // can end the workflow.
        foreach (var outcome in template.WorkflowTaskTemplates.SelectMany(t => t.TaskOutcomes))
        {
            outcome.ResultingTaskId = template.WorkflowTaskTemplates.First().WorkflowTaskTemplateId;
        }
        // That makes the missing finish the only error.
        Assert.Equal("There is no way to complete this workflow. Please add an outcome with no resulting task.", validator.Validate(template).Errors.Single().ErrorMessage);
        template.ActiveVersion = false;
        // The same template passes once it is not the active version.
        Assert.True(validator.Validate(template).IsValid);
    }

    [Fact]
    public async Task CompletingRefusesUntilTheRequiredRecordIsLinkedThenFinishesTheWorkflow()
    {
        var template = AddTemplate(AddTeam("Reviewers", Store.FindUser(AdminName)));
        var workflow = Start(template);
        var drill = AddAction("Fire drill");
        SignIn();
        var review = workflow.Tasks.Single();
        var approve = template.WorkflowTaskTemplates.First().TaskOutcomes.First();

        // Completing before taking ownership fails.
        Assert.False((await Workflows.CompleteTask(review.WorkflowTaskId, approve.WorkflowTaskOutcomeId)).Success);
        Assert.True((await Workflows.TakeOwnershipOfTask(review.WorkflowTaskId)).Success);
        Assert.True((await Workflows.CompleteTask(review.WorkflowTaskId, approve.WorkflowTaskOutcomeId)).Success);
        // Approve creates Sign off as the active task, assigned to the admin who started the
        // workflow, and mails that user.
        var signOff = workflow.Tasks.Single(t => t.Status == (int)WorkflowTaskStatus.Active);
        Assert.Equal(("Sign off", AdminName), (signOff.Title, signOff.AssignedToUserName));
        Assert.Contains(Store.SentEmails, e => e.SentTo == Store.FindUser(AdminName).Email && e.Subject.Contains("Sign off"));

        var done = template.WorkflowTaskTemplates.Last().TaskOutcomes.Single().WorkflowTaskOutcomeId;
        var refused = await Workflows.CompleteTask(signOff.WorkflowTaskId, done);
        // Sign off refuses completion until an Actions record is linked.
        Assert.Equal("You must attach an entity of type 'Actions' before completing this task.", refused.Errors.Single());
        // Links the action by record id and entity type to the workflow and to the Sign off task.
        await Workflows.LinkEntityToWorkflow(drill.RecordId.Value, ActionsEntityId, workflow.WorkflowId, signOff.WorkflowTaskId);
        Assert.True((await Workflows.CompleteTask(signOff.WorkflowTaskId, done)).Success);
        // Done has no resulting task, so completing Sign off finishes the workflow.
        Assert.Equal(WorkflowStatus.Complete, workflow.Status);
    }

    [Fact]
    public async Task OnlyTheTeamsMembersMayTakeItsTaskAndAUsedTeamStays()
    {
        var rita = AddUser("rita", "User");
        var bob = AddUser("bob", "User");
        var team = AddTeam("Reviewers", rita);
        var task = Start(AddTemplate(team)).Tasks.Single();
        SignIn();

        // Only a member of the task's team may take ownership.
        Assert.True(await Workflows.CanUserTakeOwnership(task.WorkflowTaskId, rita.UserId));
        Assert.False(await Workflows.CanUserTakeOwnership(task.WorkflowTaskId, bob.UserId));
        // The signed-in admin is not in the team, so taking ownership fails and the task stays
        // unassigned.
        Assert.False((await Workflows.TakeOwnershipOfTask(task.WorkflowTaskId)).Success);
        Assert.Null(task.AssignedUserId);
        // A team that a task uses cannot be deleted, and Store keeps it.
        Assert.False((await Workflows.DeleteWorkflowTeam(team.WorkflowQueueId)).Success);
        Assert.NotNull(Store.FindQueue(team.WorkflowQueueId));
    }

    [Fact]
    public async Task AStepForARoleGoesOnlyToAUserOfThatRole()
    {
        var bob = AddUser("bob", "User");
        var eva = AddUser("eva", "EV");
        var template = AddTemplate(AddTeam("Reviewers", Store.FindUser(AdminName)));
        var signOff = template.WorkflowTaskTemplates.Last();
        // The template object is changed after it is created and before Start, so Sign off now
        // needs a user with the EV role.
        signOff.UserAssignmentRuleTypeId = WorkflowUserAssignmentRules.SpecificUserRole;
        signOff.MustAssignToRole = RoleId("EV");
        var review = Start(template).Tasks.Single();
        SignIn();
        // The admin, as the team's member, takes Review so that it can be completed.
        await Workflows.TakeOwnershipOfTask(review.WorkflowTaskId);
        var approve = template.WorkflowTaskTemplates.First().TaskOutcomes.First().WorkflowTaskOutcomeId;

        var options = await Workflows.GetTaskCompletionOptions(review.WorkflowTaskId, signOff.WorkflowTaskTemplateId);
        // The options for moving to Sign off say a user must be chosen and give the required role.
        Assert.Equal((true, RoleId("EV")), (options.RemoteUserSelectionRequired, options.UserRoleRequired.Value));
        // A chosen user without the EV role is refused with a message naming the user and the
        // step.
        Assert.Equal("bob does not hold the role that step 'Sign off' needs.",
            (await Workflows.CompleteTask(review.WorkflowTaskId, approve, bob.UserId)).Errors.Single());
        Assert.True((await Workflows.CompleteTask(review.WorkflowTaskId, approve, eva.UserId)).Success);
        // A user with the role is accepted and assigned the new Sign off task.
        Assert.Equal(eva.UserId, Store.FindWorkflowOfTask(review.WorkflowTaskId).Tasks.Last().AssignedUserId);
    }

    /// <summary>
    /// A template that a new action starts, its one step for the given rule, and a new action.
    /// </summary>
    private (WorkflowTemplateViewModel Template, Guid RecordId) StartFromANewAction(Guid rule, Guid? queueId = null)
    {
        // A one-step template that an Actions record starts, with the given assignment rule and
        // optional team.
        var template = new WorkflowTemplateViewModel
        {
            WorkflowTitle = "Action approval", WorkflowTemplateCode = "AA", ActiveVersion = true, SelectedStartFromEntity = ActionsEntityId,
            RolesThatCanStartWorkflow = new List<Guid> { RoleId("Admin") },
            WorkflowTaskTemplates = new List<WorkflowTaskTemplateViewModel>
            {
                new()
                {
                    // The instructions are shown later on the record's page.
                    WorkflowTaskTemplateId = Guid.NewGuid(), TaskTitle = "Approve action", DisplayOrder = 1, Instructions = "Check the due date.",
                    UserAssignmentRuleTypeId = rule, MustAssignToQueueId = queueId,
                    TaskOutcomes = new List<WorkflowTaskOutcomeViewModel> { new() { WorkflowTaskOutcomeId = Guid.NewGuid(), WorkflowTaskOutcomeTitle = "Approved" } }
                }
            }
        };
        Assert.True(Store.CreateTemplate(template).Success);
        // Asks over HTTP for a blank new Actions record and blocks on the result.
        var record = Http.GetFromJsonAsync<RecordEditViewModel>($"api/newrecord?entityId={ActionsEntityId}").Result;
        // The blank record has one text field and one drop-down field; Single throws otherwise,
        // and the drop-down gets a fixed value.
        record.TextFields.Single().Value = "Book the room";
        record.DropDownFields.Single().Value = "a0c1d2e3-0000-4000-8000-0000000000a1";
        // Saving the new record starts the template, whose SelectedStartFromEntity is Actions, and
        // the returned result holds the record id.
        var result = Http.PostAsJsonAsync("api/newrecord", record).Result.Content.ReadFromJsonAsync<ActionResultViewModel<ItemId>>().Result;
        return (template, result.Result.Id);
    }

    [Fact]
    public void ANewRecordStartsItsWorkflowWhoseTaskIsCompletedFromTheRecord()
    {
        SignIn();
        var (_, recordId) = StartFromANewAction(WorkflowUserAssignmentRules.InitialisingUser);
        var workflow = Store.Workflows.Single();
        // The task carries the record as its form and goes to the admin who created the record,
        // and the record is linked to the workflow.
        Assert.Equal((recordId, AdminName), (workflow.Tasks.Single().WorkflowFormId.Value, workflow.Tasks.Single().AssignedToUserName));
        Assert.Equal(recordId, workflow.Links.Single().EntityId);

        var page = RecordPage(recordId);
        page.WaitForAssertion(() => Assert.Contains("This workflow is currently assigned to you.", page.Markup));
        Assert.Contains("Check the due date.", page.Markup);
        // The outcome's title is offered as a button on the record page, and clicking it completes
        // the task.
        Click(page, ".list-group", "Approved");
        page.WaitForAssertion(() => Assert.Contains("Action approval - Completed!", page.Markup));
        Assert.Equal(WorkflowStatus.Complete, workflow.Status);
    }

    [Fact]
    public void ARecordsTeamTaskIsTakenAndItsWorkflowTerminatedFromTheRecord()
    {
        var team = AddTeam("Reviewers", Store.FindUser(AdminName));
        SignIn();
        // With the Queue rule, the task goes to the team, so the admin must take it first.
        var (_, recordId) = StartFromANewAction(WorkflowUserAssignmentRules.Queue, team.WorkflowQueueId);
        var workflow = Store.Workflows.Single();

        var page = RecordPage(recordId);
        page.WaitForAssertion(() => Assert.Contains("This workflow is currently NOT assigned to you.", page.Markup));
        // Taking ownership from the record page assigns the task to the admin.
        Click(page, ".list-group", "Take Ownership");
        page.WaitForAssertion(() => Assert.Contains("This workflow is currently assigned to you.", page.Markup));
        Assert.Equal(AdminName, workflow.Tasks.Single().AssignedToUserName);

        Click(page, ".list-group", "Terminate Workflow");
        Enter(page, ".modal-body", "Reason for Termination", "Room not needed");
        Click(page, ".modal-footer", "Terminate Workflow");
        // After termination the record shows the terminated state and the reason.
        page.WaitForAssertion(() => Assert.Contains("Action approval - Terminated", page.Markup));
        Assert.Contains("Room not needed", page.Markup);
        // The history link navigates to the workflow's history page.
        Click(page, ".list-group", "Workflow History");
        page.WaitForAssertion(() => Assert.EndsWith($"workflow-instance-history/{workflow.WorkflowId}", CurrentUri));
    }
}
