/*
 * Declares an empty WriteData class with no members.
 */
namespace DataAccess.XmlDataReader
{
    public class WriteData
    {
    }
}
