using System.Data;
using Xunit;
using ZentaTix.WebService.BusinessLogic.AdminService.Workflow;

namespace AdminService.Tests
{
    public class WorkflowTests : Database
    {
        [Fact]
        public void ADesignIsSavedWithNewIDsAndLoadedBack()
        {
            Execute("insert into Workflow(ProjectID,WorkflowID,WorkflowName) values(3,9,'Review')");
            WorkflowLogic logic = new WorkflowLogic();
            DataSet ds = logic.LoadWorkflow(3, 0);
            AddRow(ds.Tables["Workflow"], "ProjectID", 3, "WorkflowID", 0, "WorkflowName", "Review");
            AddRow(ds.Tables["WorkflowStateGraphicSettings"], "ProjectID", 3, "WorkflowID", 0, "StateID", -1, "PositionX", 40, "PositionY", 50);
            AddRow(ds.Tables["WorkflowStateTypes"], "ProjectID", 3, "WorkflowID", 0, "StateID", -1, "StateName", "Open", "StateType", 0, "BeginStateID", 0, "EndStateID", 0);

            int workflowID;
            Assert.True(logic.SaveWorkflowDesign(ds, out workflowID));
            Assert.Equal(1, workflowID);

            DataSet saved = logic.LoadWorkflow(3, workflowID);
            Assert.Equal("Review2", saved.Tables["Workflow"].Rows[0]["WorkflowName"]);
            DataRow state = saved.Tables["WorkflowStateTypes"].Rows[0];
            Assert.Equal("Open", state["StateName"]);
            Assert.Equal(1, state["StateID"]);
            Assert.Equal(40, saved.Tables["WorkflowStateGraphicSettings"].Rows[0]["PositionX"]);
        }
    }
}
