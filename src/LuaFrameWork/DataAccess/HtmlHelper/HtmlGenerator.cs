/*
 * Declares one operation, Generate, which takes an HtmlBean and returns nothing.
 */
using DataAccess.HtmlHelper;

namespace DataAccess.HtmlHelper
{
    public interface HtmlGenerator
    {
        void Generate(HtmlBean bean);
    }
}
