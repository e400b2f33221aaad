/*
 * Produces delete-graph commands for the design view. The parameterless Create returns an empty
 * command, and the array overload also fills in its Lay and ChartGraph.
 */
using System;
using System.Windows.Forms;
using DesignView.Dialogs;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.Controls;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using UserDesign.SMGui.Common;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;

namespace DesignView.Factories
{
    public class DeleteGraphCommandFactory : IBaseCommandFactory
    {
        #region IBaseCommandFactory 成员

        public IBaseCommand Create()
        {
            return new Commands.DeleteGraphCommand();
        }

        public IBaseCommand Create(Object[] parameters)
        {
            Commands.DeleteGraphCommand command = new Commands.DeleteGraphCommand();
            // The array must hold a Lay at index 0 and a ChartGraph at index 1; a shorter array or
            // other types throw here.
            command.Lay = (Lay)parameters[0];
            command.ChartGraph = (ChartGraphObj)parameters[1];
            return command;
        }
        #endregion
    }
}
