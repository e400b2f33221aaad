namespace ZentaTix.WebService.BusinessLogic.AdminService.Workflow
{
    /// <summary>
    /// Kinds of workflow state, as WorkflowStateTypes.StateType stores them. A branch state joins
    /// the states named by its BeginStateID and EndStateID.
    /// </summary>
    public enum StateTypes
    {
        BranchState = 1
    }
}
