/*
 * Serves a fake client update over HTTP on the loopback address. The constructor builds every
 * response as an in-memory zip, keyed by request path: the version config, a key file with an MD5
 * for each file, one archive per file, and a batch script. It does this before it starts the
 * listener, so the background loop only ever reads a finished dictionary. The constructor then
 * picks a free port, starts the HttpListener and the serving thread, and Dispose closes the
 * listener, which ends that thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;

namespace DTSUpgrade.Tests
{
    /// <summary>
    /// A new client file set on a local web server, laid out as the launcher downloads it: the
    /// version in ClientConfig.xml.zip, each file's MD5 in FileEncrypt.key.zip (written as
    /// FileEncryptTool writes it), and each file zipped under its own name plus ".zip".
    /// </summary>
    public sealed class UpdateServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keys are URL absolute paths with their leading slash, matched exactly against
        /// Request.Url.AbsolutePath in Serve.
        /// </summary>
        private readonly Dictionary<string, byte[]> zips = new Dictionary<string, byte[]>();
        public readonly string Url;

        /// <param name="files">name in the key, then the name and text the zip holds</param>
        public UpdateServer(string version, params string[][] files)
        {
            zips["/ClientConfig.xml.zip"] = Zip("ClientConfig.xml", "<SOHS><Version>" + version + "</Version></SOHS>");
            DataSet key = new DataSet("FileEncrypt");
            DataTable table = key.Tables.Add("files");
            table.Columns.Add("fileName", typeof(string));
            table.Columns.Add("encryptStr", typeof(string));
            foreach (string[] file in files)
            {
                // Each file array needs at least three entries. The hash covers the UTF-8 bytes of
                // file[2], and BitConverter's "AB-CD-.." form loses its dashes to give uppercase
                // hex. It is stored under file[0], which can differ from the entry name file[1]
                // inside the zip.
                table.Rows.Add(file[0], BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(file[2]))).Replace("-", ""));
                // The URL comes from the key name, not the entry name: a key name "a.dll" is
                // served at "/a.dll.zip".
                zips["/" + file[0] + ".zip"] = Zip(file[1], file[2]);
            }
            StringWriter keyText = new StringWriter();
            // WriteSchema puts the table schema into the XML with the rows, so a reader can
            // rebuild the two string columns from the file alone.
            key.WriteXml(keyText, XmlWriteMode.WriteSchema);
            zips["/FileEncrypt.key.zip"] = Zip("FileEncrypt.key", keyText.ToString());
            zips["/DLAction.bat.zip"] = Zip("DLAction.bat", "exit 0");
            // Port 0 lets the OS choose a free loopback port. The port is read and the probe
            // stopped so the HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            // A background thread does not keep the test process alive if Dispose is never called.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Builds a zip with a single entry holding the text as UTF-8.
        /// </summary>
        private static byte[] Zip(string name, string text)
        {
            MemoryStream buffer = new MemoryStream();
            using (ZipOutputStream zip = new ZipOutputStream(buffer))
            {
                zip.PutNextEntry(new ZipEntry(name));
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                zip.Write(bytes, 0, bytes.Length);
            }
            // The bytes are read only after the using block, because the archive is finished when
            // the zip stream is disposed; MemoryStream.ToArray still works on a closed stream.
            return buffer.ToArray();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose closes the listener, and the return ends the
                // thread.
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                byte[] body;
                // A path with no entry gives 404 and leaves body null, so nothing is written.
                context.Response.StatusCode = zips.TryGetValue(context.Request.Url.AbsolutePath, out body) ? 200 : 404;
                if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
