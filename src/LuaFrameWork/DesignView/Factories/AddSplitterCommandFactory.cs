using System.Drawing;
using System.Windows.Forms;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using DesignView.Commands;

namespace DesignView.Factories
{
    /// <summary>
    /// Makes the command that splits a work-space panel in two (WorkSpaceManager.Add).
    /// </summary>
    public class AddSplitterCommandFactory : IBaseCommandFactory
    {
        public IBaseCommand Create()
        {
            return new AddSplitterCommand();
        }

        /// <summary>
        /// Positional parameters: [0] the panel to split, [1] the side the new panel goes to
        /// (DockStyle), [2] the click point inside the panel, [3] the WorkSpaceManager.
        /// </summary>
        public IBaseCommand Create(params object[] parameters)
        {
            AddSplitterCommand command = new AddSplitterCommand();
            if (parameters == null)
            {
                return command;
            }
            if (parameters.Length > 0) command.CurrentPanel = parameters[0] as CustomPanel;
            if (parameters.Length > 1 && parameters[1] is DockStyle) command.AddControlStyle = (DockStyle)parameters[1];
            if (parameters.Length > 2 && parameters[2] is Point) command.Point = (Point)parameters[2];
            if (parameters.Length > 3) command.WorkSpaceManager = parameters[3] as WorkSpaceManager;
            return command;
        }
    }
}
