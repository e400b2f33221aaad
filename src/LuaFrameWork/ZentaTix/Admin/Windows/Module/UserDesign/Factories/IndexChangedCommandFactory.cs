/*
 * Creates IndexChangedCommand objects for the IBaseCommandFactory contract. Every Create call
 * builds a new command, keeps it in a field and returns it.
 */
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;
using ZentaTix.Admin.Windows.Module.UserDesign.SMUtility;

namespace ZentaTix.Admin.Windows.Module.UserDesign.Factories
{
    public class IndexChangedCommandFactory:IBaseCommandFactory
    {
        /// <summary>
        /// Holds the command from the latest Create call and is overwritten each time.
        /// </summary>
        private IndexChangedCommand indexChangedCommand;
        public IBaseCommand Create()
        {
            indexChangedCommand = new IndexChangedCommand();
            return indexChangedCommand;
        }

        /// <summary>
        /// The parameters are ignored, so this overload behaves like the parameterless one.
        /// </summary>
        public IBaseCommand Create(object[] parameters)
        {
            indexChangedCommand = new IndexChangedCommand();
            return indexChangedCommand;
        }
    }
}
