/*
 * Describes a remote host entry. It is filled either from a data row, whose columns supply the
 * user ID, name, address list, subject strings and company code, or built from an XML element
 * through the (XmlNode, int) constructor that Layout calls; Read and OnClick do nothing.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace ObdaNor.BRIVIFENGui.Data
{
    public class Host : Content
    {
        public Host()
        { 
        }

        public Host(XmlNode xmlNode,int index)
            : base(xmlNode)
        {
           
        }

        /// <summary>
        /// Each named column must exist in the row's table. ToString turns a DBNull cell into an
        /// empty string.
        /// </summary>
        public Host(System.Data.DataRow dr)
        {
            this.dtsUserID = dr["DTSUserID"].ToString();

            this.Name = dr["DTSHostName"].ToString();
            string hostIpPort = dr["DTSHostIPPort"].ToString();
            // The full list is kept as given; only its first entry is split into fields. Example:
            // "a:8080:8443;b:9090:9443" keeps the whole string, and its first part gives host a,
            // port 8080 and SSL port 8443.
            this.hostIpList = hostIpPort;
            string[] arr = hostIpPort.Split(';');
            if (arr.Length > 0)
            {
                string t_hostIpPort = arr[0];
                string[] t_Arr = t_hostIpPort.Split(':');
                // An entry without exactly three colon-separated parts, such as "a:8080", leaves
                // host, port and SSL port unset.
                if (t_Arr.Length == 3)
                {
                    this.hostIp = t_Arr[0];
                    this.hostPort = t_Arr[1];
                    this.sslPort = t_Arr[2];
                }

            }
           
            this.scsGuiEditCalpSubject = dr["SCSGUIEDIT_CALP_SUBJECT"].ToString();
            this.scsMonitorCalpSubject = dr["SCSMONITOR_CALP_SUBJECT"].ToString();
            this.scsSSLCalpSubject = dr["SCSSSL_CALP_SUBJECT"].ToString();
            this.companyCode = dr["CompanyCode"].ToString();

        }

        string hostIpList;

        public string HostIpList
        {
            get { return hostIpList; }
            set { hostIpList = value; }
        }

        string hostIp;

        public string HostIp
        {
            get { return hostIp; }
            set { hostIp = value; }
        }

        string hostPort;
       
        public string HostPort
        {
            get { return hostPort; }
            set { hostPort = value; }
        }

        string sslPort;

        public string SSlPort
        {
            get { return sslPort; }
            set { sslPort = value; }
        }

        string companyCode;

        public string CompanyCode
        {
            get { return companyCode; }
            set { companyCode = value; }
        }

        string scsGuiEditCalpSubject;

        public string ScsGuiEditCalpSubject
        {
            get { return scsGuiEditCalpSubject; }
            set { scsGuiEditCalpSubject = value; }
        }

        string scsMonitorCalpSubject;

        public string ScsMonitorCalpSubject
        {
            get { return scsMonitorCalpSubject; }
            set { scsMonitorCalpSubject = value; }
        }

        string scsSSLCalpSubject;

        public string ScsSSLCalpSubject
        {
            get { return scsSSLCalpSubject; }
            set { scsSSLCalpSubject = value; }
        }

        string dtsUserID;

        public string DTSUserID
        {
            get { return dtsUserID; }
            set { dtsUserID = value; }
        }

        public override void Read()
        {
        }

        public override void OnClick(MainForm form)
        {
        }
         
    }
}
