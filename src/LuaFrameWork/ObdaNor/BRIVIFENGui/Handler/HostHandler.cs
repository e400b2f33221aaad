/*
 * Fills Data with Host items grouped into columns under a fixed category name. The items come
 * either from the sohs/remote_host/host elements of an XML file or from the rows of a data set's
 * first table.
 */
using ObdaNor.BRIVIFENGui.Data;
using ObdaNor.BRIVIFENGui.Helper;

namespace ObdaNor.BRIVIFENGui.Handler
{
    public class HostHandler : BaseHandler
    {
        public HostHandler(System.Data.DataSet ds)
        {
            Init(ds);
        }

        public HostHandler()
        { 
            // This is a relative name, so the file is looked up from the process's current
            // directory.
            this.FileName = "ClientConfig.xml";
            this.XmlDocument.Load(FileName);
            Init();
        }

        public HostHandler(string fileName)
            : base(fileName)
        {
            Init();
        }

        public override void Init()
        {
            System.Xml.XmlNode nroot = XmlHelper.GetSingleNode(this.XmlDocument, "sohs");
            System.Xml.XmlNode ncate = XmlHelper.GetSingleNode(nroot, "remote_host");
            System.Xml.XmlNodeList xnlHost = XmlHelper.GetNodes(ncate, "host");
            Layout<Host>(xnlHost, "环境列表");
        }

        //绑定远程管理对应的IP地址及连接的SOHS远程管理账户ID
        public override void Init(System.Data.DataSet ds)
        {
            // An empty data set adds nothing, and any further tables are ignored.
            if(ds.Tables.Count>0)
            Layout<Host>(ds.Tables[0], "环境列表");
        }
    }
}
