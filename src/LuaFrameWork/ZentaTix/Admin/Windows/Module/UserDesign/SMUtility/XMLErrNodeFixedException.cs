/*
 * Exception that carries only a message, passed straight to the base Exception.
 */
using System;

namespace ZentaTix.Admin.Windows.Module.UserDesign.SMUtility
{
    public class XMLErrNodeFixedException : Exception
    {
        public XMLErrNodeFixedException(string message)
            :base(message)
        {
        }
    }
}
