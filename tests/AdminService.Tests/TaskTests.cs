/*
 * Adds, renames and deletes task priorities for project 7, then adds a task status. Each step
 * loads a DataSet, edits its table, saves and reloads.
 */
using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.Task;

namespace AdminService.Tests
{
    public class TaskTests : Database
    {
        [Fact]
        public void PrioritiesAndStatusesAreAddedChangedAndDeleted()
        {
            TaskPriorityLogic priorities = new TaskPriorityLogic();
            DataSet ds = priorities.LoadTaskPriority(7);
            // New rows carry 0 as their ID; the reload below expects High and Low with IDs 1 and
            // 2.
            ds.Tables["TaskPriority"].Rows.Add(7, 0, "High", 1);
            ds.Tables["TaskPriority"].Rows.Add(7, 0, "Low", 2);
            Assert.True(priorities.SaveTaskPriority(ds));

            ds = priorities.LoadTaskPriority(7);
            // Sorting by PriorityRank puts High (rank 1) first, whatever order the reload returns.
            DataRow[] rows = ds.Tables["TaskPriority"].Select("", "PriorityRank");
            Assert.Equal(new object[] { 7, 1, "High", 1 }, rows[0].ItemArray);
            Assert.Equal(2, rows[1]["TaskPriorityID"]);
            rows[0]["PriorityName"] = "Urgent";
            rows[1].Delete();
            // One save carries a Modified row and a Deleted row together.
            Assert.True(priorities.SaveTaskPriority(ds));
            DataTable saved = priorities.LoadTaskPriority(7).Tables["TaskPriority"];
            Assert.Equal(1, saved.Rows.Count);
            Assert.Equal("Urgent", saved.Rows[0]["PriorityName"]);

            TaskStatusLogic statuses = new TaskStatusLogic();
            ds = statuses.LoadTaskStatus(7);
            // The ID is 0 again, and the reload expects status ID 1.
            ds.Tables["TaskStatus"].Rows.Add(7, 0, "Closed", 1, 3);
            Assert.True(statuses.SaveTaskStatus(ds));
            DataTable status = statuses.LoadTaskStatus(7).Tables["TaskStatus"];
            Assert.Equal(1, status.Rows.Count);
            Assert.Equal(new object[] { 7, 1, "Closed", 1, 3 }, status.Rows[0].ItemArray);
        }
    }
}
