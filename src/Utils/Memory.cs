using System;
using System.Runtime.Remoting;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// ∏ﬁ∏∏Æ ≈◊Ω∫∆Æ
    /// </summary>
    public static class Memory
    {
        /// <summary>
        /// ∏ﬁ∏∏Æ ªÁøÎ∑Æ¿ª πŸ¿Ã∆Æ ¥‹¿ß∑Œ ±∏«’¥œ¥Ÿ.
        /// 
        /// gc∞° ∂ß æ»∂ﬂ ¿÷¿Ω ¡÷¿« : ªÁøÎ ∏ﬁ∏∏Æ¿« º˚±ÍøÕ ∫§≈Õª˝º∫¿ª ∏ﬁ∏∏Æ «“¥Á Ω√µµ∏¶ ¡÷±‚¿˚¿∏∑Œ πﬂª˝Ω√≈µ¥œ¥Ÿ.
        /// </summary>
        /// <returns></returns>
        public static long GetUsedMemory()
        {
            // gc∞° ∂ß ¥ı¥‹∂ﬂ π˛¥≠¡ˆ æ»¿∫ ¡÷¿« : ∏ﬁ∏∏Æ¿« º˚±ÍøÕ ∫§≈Õª˝º∫¿ª ∏ﬁ∏∏Æ «“¥Á Ω√µµ∏¶ ¡÷±‚¿˚¿∏∑Œ πﬂª˝Ω√≈µ¥œ¥Ÿ.
            return GC.GetTotalMemory(false);
        }

        /// <summary>
        /// ∏ﬁ∏∏Æ ªÁøÎ∑Æ¿ª πŸ¿Ã∆Æ ¥‹¿ß∑Œ ±∏«’¥œ¥Ÿ.
        /// 
        /// gc∞° ∑Ø¿Ã ªÁøÎ∏ﬁ∏∏Æ ø° ∆˜«‘µ«¡ˆ æ ±‚∂ßπÆø° ¡ˆ¡ˆ∆ƒø° ∆˜«‘∆ƒ ¡˚¥œ¥Ÿ.
        /// </summary>
        /// <returns></returns>
        public static long GetUsedMemoryWaitGarbageCollection()
        {
            // gc ∑Ø¿Ã ªÁøÎ∏ﬁ∏∏Æ ø° ∆˜«‘µ«¡ˆ æ ±‚∂ßπÆø° ¡ˆ¡ˆ∆ƒø° ∆˜«‘∆ƒ ¡˚¥œ¥Ÿ.
            return GC.GetTotalMemory(true);
        }
    }
}
