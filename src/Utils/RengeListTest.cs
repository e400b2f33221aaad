/*
 * Manual tests of RangeList<string, string>, mostly for speed. Each test fills a list with keys
 * and values made from consecutive integers, then prints what GetRange returns for a start key
 * alone or for a start and end key, including cases where a bound is not present in the list.
 */
using System;
using System.Collections.Generic;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// RangeList<T, U> のテストクラス
    /// </summary>
    public class RengeListTest
    {

        /// <summary>
        /// 主にPerformanceテスト
        /// </summary>
        public void GetListTest100()
        {
            //テスト用のデータをいっぱい作ります
            RangeList<string, string> testRange = new RangeList<string, string>();
            for (int i = 0; i < 1000000; i++)
            {
                // Keys are decimal strings such as "0", "1" and "999999", added in numeric order.
                // Compared as strings they do not sort numerically ("10" sorts before "2"), which
                // matters if RangeList orders keys by string comparison.
                testRange.Add(new KeyValuePair<string, string>(Convert.ToString(i), Convert.ToString(i)));
            }
            //リスト例を取得し表示します

            foreach (KeyValuePair<string, string> pairResult in testRange.GetRange("100"))
            {
                // The single-argument GetRange begins at key "100". How many pairs follow is
                // decided by RangeList.
                Console.WriteLine(pairResult.Key + " " + pairResult.Value);
            }


        }

        /// <summary>
        /// キーの件数が100以下の場合のテスト
        /// </summary>
        public void GetListTest100_ERROR()
        {
            //テスト用のデータをいっぱい作ります
            RangeList<string, string> testRange = new RangeList<string, string>();
            // Only keys "0" to "49" are added, so the start key "100" is not in the list.
            for (int i = 0; i < 50; i++)
            {
                testRange.Add(new KeyValuePair<string, string>(Convert.ToString(i), Convert.ToString(i)));
            }
            //リスト例を取得し表示します

            foreach (KeyValuePair<string, string> pairResult in testRange.GetRange("100"))
            {
                Console.WriteLine(pairResult.Key + " " + pairResult.Value);
            }


        }
        /// <summary>
        /// 範囲を指定しての呼び出しをしてみる
        /// </summary>
        public void GetListTest500000_500100()
        {
            //テスト用のデータをいっぱい作ります
            RangeList<string, string> testRange = new RangeList<string, string>();
            for (int i = 0; i < 1000000; i++)
            {
                testRange.Add(new KeyValuePair<string, string>(Convert.ToString(i), Convert.ToString(i)));
            }
            //リスト例を取得し表示します

            foreach (KeyValuePair<string, string> pairResult in testRange.GetRange("500000", "500100"))
            {
                // Both bounds, "500000" and "500100", exist in the list. Whether the end key
                // itself is returned is decided by RangeList.
                Console.WriteLine(pairResult.Key + " " + pairResult.Value);
            }


        }

        /// <summary>
        /// RangeStartが見つからない時のテスト
        /// </summary>
        public void GetListTestNULL_500100()
        {
            //テスト用のデータをいっぱい作ります
            RangeList<string, string> testRange = new RangeList<string, string>();
            // This test adds ten million entries, ten times as many as the other tests, before
            // asking for a range whose start key "XXXXXXX" is never added.
            for (int i = 0; i < 10000000; i++)
            {
                testRange.Add(new KeyValuePair<string, string>(Convert.ToString(i), Convert.ToString(i)));
            }
            //リスト例を取得し表示します

            foreach (KeyValuePair<string, string> pairResult in testRange.GetRange("XXXXXXX", "500100"))
            {
                Console.WriteLine(pairResult.Key + " " + pairResult.Value);
            }


        }

        /// <summary>
        /// RangeEndが見つからない時のテスト
        /// </summary>
        public void GetListTest999900_ERROR()
        {
            //テスト用のデータをいっぱい作ります
            RangeList<string, string> testRange = new RangeList<string, string>();
            for (int i = 0; i < 1000000; i++)
            {
                testRange.Add(new KeyValuePair<string, string>(Convert.ToString(i), Convert.ToString(i)));
            }
            //リスト例を取得し表示します

            foreach (KeyValuePair<string, string> pairResult in testRange.GetRange("999900", "XXXXXX"))
            {
                // The end key "XXXXXX" is never added, so the range has a start that exists but no
                // matching end.
                Console.WriteLine(pairResult.Key + " " + pairResult.Value);
            }


        }

    }

}
