/*
 * Wraps one shared web service client in a singleton that uploads and downloads files, reads
 * listings, logs and diffs, and lists a user's strategies. Strategy uploads and downloads walk a
 * folder tree recursively under the server path userID\strategyGUID\, with backslash separators.
 * Downloads follow the server listing and skip any entry whose local path would fall outside the
 * target folder.
 */
using System;
using System.Data;
using System.IO;
using QuaveTro.DTSWebServices4SLSM;
using QuaveTro.Model;

namespace QuaveTro
{
    public sealed class QuaveTroHandler
    {
        /// <summary>
        /// The CLR runs this static initializer once, no later than the first read of Instance, so
        /// every caller shares one client.
        /// </summary>
        internal class Nested
        {
            internal static readonly QuaveTroHandler instance = new QuaveTroHandler();
        }
        public static QuaveTroHandler Instance
        {
            get { return Nested.instance; }
        }

        private WebServices4SLSM client;

        internal QuaveTroHandler()
        {
            client = new WebServices4SLSM();
            // The certificate policy is applied once, when the singleton is built.
            Certificate.SetCertificatePolicy();
        }

        public void SetWebServiceUrl(string url,string dtsUserID)
        {
            SetWebServiceUrl(url);
        }

        public void SetWebServiceUrl(string url)
        {
            client.Url = url;
        }

        public string Commit(string localFilePath, string serverFilePath, string message)
        {
            using (FileStream fs = File.Open(localFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The whole file is buffered in memory, sized by the stream length, and sent in a
                // single call. The service's string result is returned unchanged.
                byte[] bytes = new byte[fs.Length];
                fs.Read(bytes, 0, bytes.Length);
                fs.Seek(0, SeekOrigin.Begin);
                return client.SVCommitFile(bytes, serverFilePath, message);
            }
        }

        public bool Commit(string serverFolderPath)
        {
            return client.SVCommitFolder(serverFolderPath);
        }

        public void Get(string localFilePath, string serverFilePath, string versionID)
        {
            byte[] bytes = client.SVGetByVersionID(serverFilePath, versionID);
            // FileMode.Create creates the file or truncates an existing one, so the downloaded
            // bytes replace the old contents.
            using (FileStream fs = File.Open(localFilePath, FileMode.Create, FileAccess.Write, FileShare.Write))
            {
                using (BinaryWriter writer = new BinaryWriter(fs))
                {
                    writer.Write(bytes);
                }
            }
        }

        public DataTable ShowLog(string serverFilePath)
        {
            return Log.Encapsulation(client.SVShowLog(serverFilePath));
        }

        public DataTable List(string serverFilePath)
        {
            return Info.Encapsulation(client.SVList(serverFilePath));
        }
        
        public string Diff(string serverFilePath, string versionSmallID, string versionBigID)
        {
            return client.SVDiff(serverFilePath, versionSmallID, versionBigID);
        }

		#region GDS 方法体

		/// <summary>
		/// 获取该用户创建的所有策略
		/// </summary>
		/// <param name="userID"></param>
		/// <returns></returns>
		public ReleaseStrategy[] GetGDSStrategyList(string userID)
		{
			return client.GetGDSStrategyByDTSUserID(userID);
		}

		/// <summary>
		/// 提交文件夹下的所有文件到SVN
		/// </summary>
		/// <param name="localFolderPath">本地路径</param>
		/// <param name="userID">用户ID</param>
		/// <param name="strategyGUID">策略GUID</param>
		/// <param name="message">掺入说明</param>
		public void CommitGDSStrategy(string localFolderPath, string userID, string strategyGUID, string message)
		{
			// For example, userID "u1" and GUID "g" give the server root "u1\g\".
			string serverPath = userID + "\\" + strategyGUID + "\\";
			TraverseCommit(localFolderPath, serverPath, message);
		}

		private void TraverseCommit(string localFolderPath, string serverPath, string message)
		{
			DirectoryInfo folder = new DirectoryInfo(localFolderPath);
			if (!folder.Exists)
			{
				return;
			}
			//遍历文件
			foreach (FileInfo f in folder.GetFiles())
			{
				// Files in this folder are sent before its subfolders are walked.
				this.Commit(f.FullName, serverPath + f.Name, message);
			}
			//遍历文件夹
			foreach (DirectoryInfo folder2 in folder.GetDirectories())
			{
				// Each subfolder is committed under its server path before recursing into it. For
				// example, "u1\g\" plus folder "a" commits "u1\g\a", then walks it with server
				// root "u1\g\a\".
				this.Commit(serverPath + folder2.Name);
				this.TraverseCommit(folder2.FullName, serverPath + folder2.Name + "\\", message);
			}
		}

		/// <summary>
		/// 从服务器下载文件到本地
		/// </summary>
		/// <param name="localFolderPath">本地文件夹位置</param>
		/// <param name="userID">用户ID</param>
		/// <param name="strategyGUID">策略GUID</param>
		public void GetGDSStrategyFile(string localFolderPath, string userID, string strategyGUID)
		{
			string serverPath = userID + "\\" + strategyGUID + "\\";
			TraverseGet(localFolderPath, serverPath);
		}


		private void TraverseGet(string localFolderPath, string serverPath)
		{
			DataTable table = this.List(serverPath);//获取服务器路径下的文件与文件夹
			string name;
			foreach (DataRow row in table.Rows)
			{
				name = row["Name"].ToString();
				// Server names are joined to the local folder, so any name that resolves outside
				// it, such as "..", is skipped.
				if (!IsInsideFolder(localFolderPath, localFolderPath + "\\" + name))
				{
					continue;
				}
				// For name "a/", the local folder is localFolderPath + "\a/" and the server path
				// is serverPath + "a/".
				if (name.EndsWith("/"))//以 / 结尾则是文件夹
				{
					//创建文件夹
					Directory.CreateDirectory(localFolderPath + "\\" + name);
					//遍历该文件夹
					this.TraverseGet(localFolderPath + "\\" + name, serverPath + name);
				}
				else//文件则下载
				{
					// Files are always fetched at the "HEAD" version.
					this.Get(localFolderPath + "\\" + name, serverPath + name, "HEAD");
				}
			}
		}

		private static bool IsInsideFolder(string folderPath, string path)
		{
			// Compared with one separator: under Mono's IOMAP GetFullPath turns backslashes into slashes.
			string baseFull = Path.GetFullPath(folderPath + "\\").Replace('\\', '/').TrimEnd('/') + "/";
			string full = Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/') + "/";
			// Both paths end in exactly one "/", so "C:/d2/" does not match base "C:/d/". The
			// length test rejects the base folder itself, and the comparison ignores case.
			return full.Length > baseFull.Length
				&& full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}

		#endregion
    }
}
