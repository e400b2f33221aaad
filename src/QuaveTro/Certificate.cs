/*
 * Installs a process-wide server certificate check for ServicePointManager connections that
 * accepts a certificate only when the platform's validation reports no policy errors.
 */
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace QuaveTro
{
    /// <summary>
    /// 证书策略：服务器证书没有任何错误时才接受
    /// </summary>
    public static class Certificate
    {
        public static void SetCertificatePolicy()
        {
            ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
        }

        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Any flag, such as a name mismatch or a chain error, rejects the connection.
            return errors == SslPolicyErrors.None;
        }
    }
}
