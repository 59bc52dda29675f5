/*
 * Drives the task list and a workflow's history through bUnit. Each test builds a team, the
 * two-step Policy review template and a started workflow through Store, signs in and renders a
 * page. It then clicks through the task modal to take ownership, complete with an outcome, change
 * the due date, reassign or link records. The assertions check both the markup and the stored
 * workflow and task objects that the test kept references to, and those objects show the changes
 * made through the page. The shared helpers in WorkflowsTests wait for each element before acting
 * on it.
 */
using Bunit;
using Governance.Utilities.Enums;
using Governance.ViewModel.Identity;
using Governance.ViewModel.Workflows;
using Governance.Web.Client.Pages.Workflows;
using Microsoft.AspNetCore.Components;
using Radzen.Blazor;

namespace Governance.Tests;

/// <summary>
/// The task list and a workflow's history, both of which open the task modal.
/// </summary>
public partial class WorkflowsTests
{
    /// <summary>
    /// A due-date or reassign dialog opens on top of the task modal, so the modal is picked by its
    /// exact title before the footer button is picked by its trimmed text; First throws if either
    /// is absent.
    /// </summary>
    private static void ClickInModal(IRenderedComponent<IComponent> page, string modalTitle, string text) =>
        Act(page, () => page.FindAll(".modal-content").First(m => m.QuerySelector(".modal-title")?.TextContent == modalTitle)
            .QuerySelectorAll(".modal-footer button").First(b => b.TextContent.Trim() == text).Click());

    /// <summary>
    /// Renders the task list, opens the titled row and waits until the modal heading holds the
    /// title, so callers start with the task modal open.
    /// </summary>
    private IRenderedComponent<WorkflowTasks> OpenTask(string title)
    {
        var page = Render<WorkflowTasks>();
        ClickRow(page, title);
        page.WaitForAssertion(() => Assert.Contains(title, page.Find(".modal-body h4").TextContent));
        return page;
    }

    [Fact]
    public void TasksTakeOwnershipAndCompleteWithAnOutcomeThatAssignsTheNextStep()
    {
        // The admin is the only team member, so the signed-in admin may take the queued Review
        // task.
        var template = AddTemplate(AddTeam("Reviewers", Store.FindUser(AdminName)));
        var workflow = Start(template);
        SignIn();
        var page = OpenTask("Review");
        Assert.Contains("Reviewers", page.Find(".modal-body").TextContent);

        Click(page, ".modal-footer", "Take Ownership");
        // Taking ownership writes the admin's name onto the stored task, which the test holds by
        // reference.
        page.WaitForAssertion(() => Assert.Equal(AdminName, workflow.Tasks.Single().AssignedToUserName));
        Click(page, ".modal-footer", "Task Completed...");
        // The outcome radio list appears only after "Task Completed..." is clicked, so the test
        // waits for exactly one before picking from it.
        page.WaitForState(() => page.FindComponents<RadzenRadioButtonList<Guid>>().Count == 1);
        var outcomes = page.FindComponent<RadzenRadioButtonList<Guid>>();
        // Invoking ValueChanged acts like a user's selection; the first outcome, Approve, leads to
        // Sign off, so the modal previews that next task.
        outcomes.InvokeAsync(() => outcomes.Instance.ValueChanged.InvokeAsync(template.WorkflowTaskTemplates.First().TaskOutcomes.First().WorkflowTaskOutcomeId));
        page.WaitForAssertion(() => Assert.Contains("Next Task: Sign off", page.Markup));
        Click(page, ".modal-footer", "Confirm");

        page.WaitForAssertion(() => Assert.NotNull(Row(page, "Sign off")));
        var review = workflow.Tasks.First();
        // Review is now complete and completed by the admin, and Sign off goes to the admin
        // because its rule is the initialising user and the admin started the workflow.
        Assert.Equal(((int)WorkflowTaskStatus.Complete, AdminName), (review.Status, review.CompletedByUserName));
        Assert.Equal(AdminName, workflow.Tasks.Last().AssignedToUserName);
    }

    [Fact]
    public void TaskWhoseTwoOutcomesLeadToOneNextStepOpensAndCompletesWithTheSecond()
    {
        var template = AddTemplate(AddTeam("Reviewers", Store.FindUser(AdminName)));
        var review = template.WorkflowTaskTemplates.First();
        // Points Reject at Sign off as well, so both outcomes of Review lead to the same next
        // step.
        review.TaskOutcomes.Last().ResultingTaskId = template.WorkflowTaskTemplates.Last().WorkflowTaskTemplateId;
        var workflow = Start(template);
        // Ownership is taken through Store first, so the modal can go straight to completion.
        Store.TakeOwnership(workflow.Tasks.Single().WorkflowTaskId, Store.FindUser(AdminName));
        SignIn();
        var page = OpenTask("Review");

        Click(page, ".modal-footer", "Task Completed...");
        page.WaitForState(() => page.FindComponents<RadzenRadioButtonList<Guid>>().Count == 1);
        var outcomes = page.FindComponent<RadzenRadioButtonList<Guid>>();
        outcomes.InvokeAsync(() => outcomes.Instance.ValueChanged.InvokeAsync(review.TaskOutcomes.Last().WorkflowTaskOutcomeId));
        page.WaitForAssertion(() => Assert.Contains("Next Task: Sign off", page.Markup));
        Click(page, ".modal-footer", "Confirm");
        page.WaitForAssertion(() => Assert.NotNull(Row(page, "Sign off")));
        // The stored outcome is Reject, the second of the two outcomes that share a next step, not
        // the first.
        Assert.Equal(review.TaskOutcomes.Last().WorkflowTaskOutcomeId, workflow.Tasks.First().CompletedTaskOutcomeId);
    }

    [Fact]
    public void TasksChangeTheDueDateAndReassignForAnAdministrator()
    {
        // This user has the User role and is not in the team, so is not normally eligible for the
        // task.
        var bob = AddUser("bob", "User");
        var team = AddTeam("Reviewers", Store.FindUser(AdminName));
        var task = Start(AddTemplate(team)).Tasks.Single();
        SignIn();
        var page = OpenTask("Review");

        Click(page, ".modal-footer", "Change Due Date");
        page.WaitForAssertion(() => Assert.Contains(page.FindAll(".modal-title"), t => t.TextContent == "Extend Due Date"));
        // The last date picker on the page belongs to the Extend Due Date dialog, which renders
        // after the task modal.
        var date = page.FindComponents<RadzenDatePicker<DateTime?>>().Last();
        date.InvokeAsync(() => date.Instance.ValueChanged.InvokeAsync(new DateTime(2031, 3, 14)));
        // That dialog's button has the same text as the task modal's footer button, so
        // ClickInModal tells them apart by the modal title.
        ClickInModal(page, "Extend Due Date", "Change Due Date");
        page.WaitForAssertion(() => Assert.Equal(new DateTime(2031, 3, 14), task.TaskDueDate));

        Click(page, ".modal-footer", "Re-Assign Task");
        page.WaitForAssertion(() => Assert.Contains(page.FindAll(".modal-title"), t => t.TextContent == "Re-Assign Task"));
        Choose<UserInfo, Guid?>(page, "User to ReAssign to", bob.UserId);
        // A user outside the team only draws a warning; the reassignment still goes ahead below.
        page.WaitForAssertion(() => Assert.Contains("Warning: User is not usually eligible for assignment.", page.Markup));
        ClickInModal(page, "Re-Assign Task", "Re-Assign Task");
        page.WaitForAssertion(() => Assert.Equal(bob.UserId, task.AssignedUserId));
        // Reassigning mails the new assignee a message whose subject holds the task title.
        Assert.Contains(Store.SentEmails, e => e.SentTo == bob.Email && e.Subject.Contains("Review"));

        // Once closed, the list no longer shows the task that is now bob's.
        ClickInModal(page, "Policy review", "Cancel");
        page.WaitForAssertion(() => Assert.Null(Row(page, "Review")));
    }

    [Fact]
    public void TaskCompletionUserSelectionShowsNoAssigneeForAnOutcomeWithoutANextStep()
    {
        var template = AddTemplate(AddTeam("Reviewers", Store.FindUser(AdminName)));
        var review = Start(template).Tasks.Single();
        var outcomes = template.WorkflowTaskTemplates.First().TaskOutcomes;
        SignIn();
        // Renders the completion user selection modal alone, apart from the task list.
        var modal = Render<OnRecordTaskCompleteUserSelectionModal>();

        // Approve leads to Sign off, so exactly one user selector shows; Reject has no resulting
        // task, so the second Open shows none.
        modal.InvokeAsync(() => modal.Instance.Open(review.WorkflowTaskId, outcomes.First().WorkflowTaskOutcomeId, default));
        modal.WaitForAssertion(() => Assert.Single(modal.FindComponents<UserAssignmentSelector>()));
        modal.InvokeAsync(() => modal.Instance.Open(review.WorkflowTaskId, outcomes.Last().WorkflowTaskOutcomeId, default));
        modal.WaitForAssertion(() => Assert.Empty(modal.FindComponents<UserAssignmentSelector>()));
    }

    [Fact]
    public void TaskThatMustBeLinkedRefusesUntilARecordIsLinkedAndLinksCanBeRemoved()
    {
        var template = AddTemplate(AddTeam("Reviewers", Store.FindUser(AdminName)));
        var workflow = Start(template);
        var drill = AddAction("Fire drill");
        var review = workflow.Tasks.Single();
        Store.TakeOwnership(review.WorkflowTaskId, Store.FindUser(AdminName));
        // Completing Review with Approve through Store moves the workflow to Sign off, the step
        // that must be linked to an Actions record.
        Store.CompleteTask(new TaskCompleteRequestViewModel
        {
            WorkflowTaskId = review.WorkflowTaskId, WorkflowOutcomeId = template.WorkflowTaskTemplates.First().TaskOutcomes.First().WorkflowTaskOutcomeId
        }, Store.FindUser(AdminName));
        SignIn();
        var page = OpenTask("Sign off");
        // The modal warns of the required link before any attempt to complete.
        Assert.Contains("This task must be associated with a Actions before being completed.", page.Markup);

        Click(page, ".modal-footer", "Task Completed...");
        // Without a link, the completion click does not reach the outcome prompt.
        Assert.DoesNotContain("To complete this task please choose an outcome", page.Markup);
        Choose<WorkflowLinkOptionViewModel, Guid?>(page, "Actions", drill.RecordId);
        Click(page, ".modal-body", "Link To Workflow");
        page.WaitForAssertion(() => Assert.Contains("Fire drill", page.Find(".modal-body").TextContent));
        // The link is stored on the workflow with the action's RecordId as its EntityId.
        Assert.Equal(drill.RecordId, workflow.Links.Single().EntityId);

        // Deleting the link empties the workflow's links again.
        Click(page, ".modal-body", "Delete");
        page.WaitForAssertion(() => Assert.Empty(workflow.Links));
    }

    [Fact]
    public void AUserThatNoRoleGivesAnEntityLinksAnActionToATaskAndCompletesIt()
    {
        var bob = AddUser("bob", "User");
        var template = AddTemplate(AddTeam("Reviewers", bob));
        // Adding the User role to the template lets this user start the workflow, so Sign off,
        // assigned to the initialising user, goes to that user.
        template.RolesThatCanStartWorkflow.Add(RoleId("User"));
        var workflow = Start(template, "bob");
        var drill = AddAction("Fire drill");
        var review = workflow.Tasks.Single();
        Store.TakeOwnership(review.WorkflowTaskId, bob);
        Store.CompleteTask(new TaskCompleteRequestViewModel
        {
            WorkflowTaskId = review.WorkflowTaskId, WorkflowOutcomeId = template.WorkflowTaskTemplates.First().TaskOutcomes.First().WorkflowTaskOutcomeId
        }, bob);
        SignIn("bob", Password);
        var page = OpenTask("Sign off");

        // Waits until the link drop-down offers the new action, so the choice below has an option
        // to select.
        page.WaitForAssertion(() => Assert.Contains(page.FindComponents<GA.Shared.UI.Blazor.GaDropdownInput<WorkflowLinkOptionViewModel, Guid?>>().Single().Instance.Data, o => o.EntityId == drill.RecordId));
        Choose<WorkflowLinkOptionViewModel, Guid?>(page, "Actions", drill.RecordId);
        Click(page, ".modal-body", "Link To Workflow");
        page.WaitForAssertion(() => Assert.Equal(drill.RecordId, workflow.Links.Single().EntityId));
        // Linking re-renders the modal and gives its click handlers new ids, so the page must
        // settle before the next click.
        Settle(page);
        Click(page, ".modal-footer", "Task Completed...");
        page.WaitForState(() => page.FindComponents<RadzenRadioButtonList<Guid>>().Count == 1);
        var outcomes = page.FindComponent<RadzenRadioButtonList<Guid>>();
        // Sign off has one outcome, Done, with no resulting task.
        outcomes.InvokeAsync(() => outcomes.Instance.ValueChanged.InvokeAsync(template.WorkflowTaskTemplates.Last().TaskOutcomes.Single().WorkflowTaskOutcomeId));
        Click(page, ".modal-footer", "Confirm");
        // The last task is Sign off, and choosing Done completes it.
        page.WaitForAssertion(() => Assert.Equal((int)WorkflowTaskStatus.Complete, workflow.Tasks.Last().Status));
    }

    [Fact]
    public void HistoryShowsTheStepsNewestFirstAndTerminatesWithTheReason()
    {
        var template = AddTemplate(AddTeam("Reviewers", Store.FindUser(AdminName)));
        var workflow = Start(template);
        var review = workflow.Tasks.Single();
        Store.TakeOwnership(review.WorkflowTaskId, Store.FindUser(AdminName));
        Store.CompleteTask(new TaskCompleteRequestViewModel
        {
            WorkflowTaskId = review.WorkflowTaskId, WorkflowOutcomeId = template.WorkflowTaskTemplates.First().TaskOutcomes.First().WorkflowTaskOutcomeId
        }, Store.FindUser(AdminName));
        SignIn();
        // The history page takes the workflow id as a component parameter.
        var page = Render<WorkflowInstanceHistory>(p => p.Add(e => e.WorkflowInstanceId, workflow.WorkflowId));
        page.WaitForAssertion(() => Assert.Equal(2, page.FindAll("tbody tr").Count));
        // Rows come newest first, so Sign off, created by Approve, sits above Review.
        Assert.Equal(new[] { "Sign off", "Review" }, page.FindAll("tbody tr").Select(r => r.QuerySelector("td").TextContent.Trim()));
        Assert.Contains("In Progress", Row(page, "Sign off").TextContent);

        ClickRow(page, "Review");
        // Opening the completed Review row shows its chosen outcome and the user who completed it.
        page.WaitForAssertion(() => Assert.Contains("Approve", page.Find(".modal-body").TextContent));
        Assert.Contains(AdminName, page.Find(".modal-body").TextContent);
        // An empty text matches the header's button that has no text, which closes the modal.
        Click(page, ".modal-header", "");

        Click(page, ".list-group", "Terminate Workflow");
        Enter(page, ".modal-body", "Reason for Termination", "Policy withdrawn");
        Click(page, ".modal-footer", "Terminate Workflow");
        // Termination marks the open Sign off row as terminated in place.
        page.WaitForAssertion(() => Assert.Contains("Terminated - ", Row(page, "Sign off").TextContent));
        // Status and reason are read from the stored workflow object, which the page changed.
        Assert.Equal((WorkflowStatus.Terminated, "Policy withdrawn"), (workflow.Status, workflow.TerminationReason));
        // A terminated workflow no longer offers the Terminate Workflow action.
        page.WaitForAssertion(() => Assert.DoesNotContain("Terminate Workflow", page.Find(".list-group").TextContent));
    }
}
