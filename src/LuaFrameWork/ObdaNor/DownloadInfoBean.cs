/*
 * Holds the connection settings for one update server. These are a scheme prefix, host, port,
 * credentials, and separate FTP and HTTP paths for the release-number file and for the zip
 * packages, plus a new-version path. UpdateTools keeps a list of these objects and passes each
 * one, in order, to its download calls; UpdateVersion logs NewVersionPath for each one it tries.
 * Every string field except urlProtocol starts as an empty string, so unset settings read as empty
 * rather than null.
 */
namespace ObdaNor
{
    internal class DownloadInfoBean
    {
        /// <summary>
        /// This is the only field with no initializer, so UrlProtocol returns null until something
        /// assigns it.
        /// </summary>
        private string urlProtocol;//ftp:// http://
        private string ip = "";
        private string port = "";
        private string user = "";
        private string password = "";
        private string ftpReleaseNOPath = "";
        private string ftpZipPath = "";
        private string httpReleaseNOPath = "";
        private string httpZipPath = "";
        private string newVersionPath = "";

        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        public string Port
        {
            get { return port; }
            set { port = value; }
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string FtpReleaseNOPath
        {
            get { return ftpReleaseNOPath; }
            set { ftpReleaseNOPath = value; }
        }

        public string FtpZipPath
        {
            get { return ftpZipPath; }
            set { ftpZipPath = value; }
        }

        public string HttpReleaseNOPath
        {
            get { return httpReleaseNOPath; }
            set { httpReleaseNOPath = value; }
        }

        public string HttpZipPath
        {
            get { return httpZipPath; }
            set { httpZipPath = value; }
        }

        public string NewVersionPath
        {
            get { return newVersionPath; }
            set { newVersionPath = value; }
        }

        public string UrlProtocol
        {
            get { return urlProtocol; }
            set { urlProtocol = value; }
        }
    }
}
