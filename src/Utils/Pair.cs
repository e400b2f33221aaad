/*
 * Mutable generic holder for two values with settable First and Second properties. Its Obsolete
 * attribute is marked as an error, so any code that refers to Pair fails to compile and must use
 * KeyValuePair, whose key and value cannot be reassigned.
 */
using System;
using System.Collections.Generic;

namespace Pridedor.Liger.Utils 
{

    /// <summary>
    /// ペアを表すクラス
    /// </summary>
    [Obsolete("use 'KeyValuePair' class.", true)]
    public class Pair<F, S> {

        /// <summary>第一要素を保持するスロット</summary>
        private F first;

        /// <summary>第二要素を保持するスロット</summary>
        private S second;


        /// <summary>第一要素を返す</summary>
        /// <returns>第一要素</returns>
        public F First {
            get { return first; }
            set { first = value; }
        }

        /// <summary>第二要素を返す</summary>
        /// <returns>第二要素</returns>
        public S Second {
            get { return second; }
            set { second = value; }
        }

        /// <summary>
        /// ペアを構築する
        /// </summary>
        /// <param name="first">第一要素</param>
        /// <param name="second">第二要素</param>
        public Pair(F first, S second) {
            this.first = first;
            this.second = second;
        }

    }

} // namespace Pridedor.Liger.Utils
