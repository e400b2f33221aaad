/*
 * COM result codes as int constants. The failure codes have the top bit set, so the unchecked
 * casts make them negative ints. A failure therefore compares below zero, while S_OK and S_FALSE
 * do not.
 */
namespace LuaFrameWork.SMGui.CustomerControls.HTMLEditor
{
    internal struct HRESULT
    {
        public const int S_OK = 0;
        public const int S_FALSE = 1;
        public const int E_NOTIMPL = unchecked((int)0x80004001);
        public const int E_INVALIDARG = unchecked((int)0x80070057);
        public const int E_NOINTERFACE = unchecked((int)0x80004002);
        public const int E_FAIL = unchecked((int)0x80004005);
        public const int E_UNEXPECTED = unchecked((int)0x8000FFFF);
    }
}
