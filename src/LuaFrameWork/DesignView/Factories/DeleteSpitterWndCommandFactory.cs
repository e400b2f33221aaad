using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using DesignView.Commands;

namespace DesignView.Factories
{
    /// <summary>
    /// Makes the command that removes a work-space panel and its splitter bar
    /// (WorkSpaceManager.Delete).
    /// </summary>
    public class DeleteSpitterWndCommandFactory : IBaseCommandFactory
    {
        public IBaseCommand Create()
        {
            return new DeleteSplitterCommand();
        }

        /// <summary>Positional parameters: [0] the panel to delete.</summary>
        public IBaseCommand Create(params object[] parameters)
        {
            DeleteSplitterCommand command = new DeleteSplitterCommand();
            if (parameters != null && parameters.Length > 0)
            {
                command.TargetControl = parameters[0] as CustomPanel;
            }
            return command;
        }
    }
}
