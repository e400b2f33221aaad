/*
 * Creates AddGraphCommand instances, either empty or with a layout and chart graph.
 */
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.Factories;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using DesignView.Commands;

namespace DesignView.Factories
{
    public class AddGraphCommandFactory : IBaseCommandFactory
    {
        public IBaseCommand Create()
        {
            return new AddGraphCommand();
        }

        /// <summary>
        /// Index 0 must hold the Lay and index 1 the ChartGraphObj. A wrong type becomes null, and
        /// fewer than two arguments throws IndexOutOfRangeException.
        /// </summary>
        public IBaseCommand Create(params object[] parameters)
        {
            return new AddGraphCommand() { ChartGraph = parameters[1] as ChartGraphObj, Lay = parameters[0] as UserDesign.SMGui.Common.Lay };
        }
    }
}
