// Stand-in for the ET99 USB token API (a hardware device with its native driver library), which
// cannot be had here. It is a plain device stand-in: no token is ever plugged in, so finding a
// token reports "no token" and every call on a token handle reports an invalid handle. MD5_HMAC,
// which the vendor library computes on the host without a token, is computed for real.
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The ET99 token functions the suite calls, with their return codes (0 is success).
/// </summary>
public static class ET99API
{
    public const uint ET_SUCCESS = 0;
    public const uint ET_HARD_ERROR = 0xF0000002;
    public const uint ET_UNIT_NOT_FOUND = 0xF0000003;
    public const uint ET_INVALID_PARAMETER = 0xF0000004;
    public const uint ET_INVALID_HANDLE = 0xF0000006;

    public static uint et_FindToken(byte[] pid, out int count)
    {
        count = 0;
        return ET_UNIT_NOT_FOUND;
    }

    public static uint et_OpenToken(ref IntPtr handle, byte[] pid, int index)
    {
        handle = IntPtr.Zero;
        return ET_UNIT_NOT_FOUND;
    }

    public static uint et_CloseToken(IntPtr handle)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_Verify(IntPtr handle, int flags, byte[] pin)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_ChangeUserPIN(IntPtr handle, byte[] oldPin, byte[] newPin)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_GetSN(IntPtr handle, byte[] sn)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_GenPID(IntPtr handle, int seedLength, byte[] seed, StringBuilder pid)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_GenSOPIN(IntPtr handle, int seedLength, byte[] seed, StringBuilder soPin)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_SetupToken(IntPtr handle, byte soPinRetries, byte userPinRetries, byte userReadOnly, byte soPinRetries2)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_Read(IntPtr handle, ushort offset, int length, byte[] buffer)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_Write(IntPtr handle, ushort offset, int length, byte[] buffer)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_SetKey(IntPtr handle, int keyID, byte[] key)
    {
        return ET_INVALID_HANDLE;
    }

    public static uint et_HMAC_MD5(IntPtr handle, int keyID, int textLength, byte[] text, byte[] digest)
    {
        return ET_INVALID_HANDLE;
    }

    /// <summary>
    /// HMAC-MD5 of the text under the key, into digest (16 bytes); tokenKey (32 bytes) receives
    /// the key as a token would store it: the key itself, or its MD5 when longer than 32 bytes,
    /// padded with zeros.
    /// </summary>
    public static uint MD5_HMAC(byte[] text, int textLength, byte[] key, int keyLength, byte[] tokenKey, byte[] digest)
    {
        if (text == null || key == null || tokenKey == null || digest == null || textLength > text.Length || keyLength > key.Length
            || tokenKey.Length < 32 || digest.Length < 16)
            return ET_INVALID_PARAMETER;
        byte[] k = new byte[keyLength];
        Array.Copy(key, k, keyLength);
        if (k.Length > 32)
        {
            using (MD5 md5 = MD5.Create())
                k = md5.ComputeHash(k);
        }
        Array.Clear(tokenKey, 0, 32);
        Array.Copy(k, tokenKey, k.Length);
        using (HMACMD5 hmac = new HMACMD5(k))
        {
            Array.Copy(hmac.ComputeHash(text, 0, textLength), digest, 16);
        }
        return ET_SUCCESS;
    }

    public static string ShowResultText(uint result)
    {
        switch (result)
        {
            case ET_SUCCESS: return "成功";
            case ET_UNIT_NOT_FOUND: return "没有找到U盾";
            case ET_INVALID_HANDLE: return "无效的U盾句柄";
            case ET_INVALID_PARAMETER: return "参数错误";
            case ET_HARD_ERROR: return "U盾硬件错误";
            default: return "U盾错误：0x" + result.ToString("X8");
        }
    }
}
