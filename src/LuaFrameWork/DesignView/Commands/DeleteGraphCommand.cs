/*
 * Command object for the design view that holds a layout and a chart graph through read-write
 * properties, stored in the lay and chartGraph fields.
 */
using System;
using ZentaTix.Admin.Windows.Module.UserDesign.SMControls;
using ZentaTix.Admin.Windows.Module.UserDesign.Commands;

namespace DesignView.Commands
{
    public class DeleteGraphCommand : IBaseCommand
    {
        /// <summary>
        /// Delete does nothing on Execute or Undo, so Redo is also a no-op.
        /// </summary>
        public UserDesign.SMGui.Common.Lay Lay { get { return lay; } set { lay = value; } }
        public ChartGraphObj ChartGraph { get { return chartGraph; } set { chartGraph = value; } }

        private int subIndex;
        private int groupIndex;
        private int xmlIndex;
        private String value;
        private ChartGraphObj chartGraph;
        private UserDesign.SMGui.Common.Lay lay;


        public void Execute()
        {
        }

        public void Undo()
        {
        }

        public void Redo()
        {
            // Redo runs Execute rather than its own steps, so anything Execute does is also
            // repeated on Redo.
            Execute();
        }
    }
}
