/*
 * Lays out a list of engines read from an XML file under a title. The parameterless constructor
 * loads EngineList.xml itself and uses the title "Engine". The two-argument constructor hands the
 * file name to the base class and stores the title. Both then call Init, which selects every
 * ENGINELIST/ENGINE node and passes the nodes and the title to the inherited Layout<Engine>.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using ObdaNor.BRIVIFENGui.Data;

namespace ObdaNor.BRIVIFENGui.Handler
{
	public class EngineHandler:BaseHandler
    {
        private string title;
		public EngineHandler(DataSet ds)
        {
		}
        public EngineHandler()
        {
            title = "Engine";

            FileName = "EngineList.xml";
            // Init queries this same document, so the load has to come before the Init call.
            XmlDocument.Load(FileName);
            Init();
        }

        public EngineHandler(string fileName, string title):base(fileName)
        {
            // The title has to be set before Init runs, because Init passes it to Layout.
            this.title = title;
            Init();
        }

        public string Title
        {
            get {return title;}
            set {title = value;}
        }

        public override void Init()
		{
			Rectangle rec = Screen.PrimaryScreen.WorkingArea;

			XmlNodeList engineNode = XmlDocument.SelectNodes("ENGINELIST/ENGINE");
			Layout<Engine>(engineNode, title);//载入布局

		}

        public override void Init(DataSet ds)
        {
        }
    }
}
