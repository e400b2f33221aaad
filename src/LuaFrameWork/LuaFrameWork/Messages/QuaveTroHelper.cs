/*
 * Declares an empty helper class whose only member is a parameterless constructor.
 */
namespace LuaFrameWork.Messages
{
    /// <summary>
    /// 版本库相关的DTS消息的帮助类
    /// 这个类可以在主线程或者子线程调用 
    /// </summary>
    public class QuaveTroHelper
    {
        public QuaveTroHelper()
        {
           
        }

    }
}
