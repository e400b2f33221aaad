/*
 * Manual publish/subscribe test against the MessageService singleton. Handlers are registered
 * under name and type pairs, one pair several times, and then every topic is published in three
 * rounds. The first round runs with all handlers registered, the second after the string handler
 * is removed, and the third after the rest are removed. Messages in the later rounds are labelled
 * as ones that should not appear. Short sleeps separate the phases.
 */
using System;
using System.Collections;



namespace Pridedor.Liger.Utils.Queue
{
    /// <summary>
    /// Each handler receives the published payload as object. The scalar handlers only print
    /// ToString, so the string payloads published below print without error even on topics
    /// registered with Int32, Int64 or Double.
    /// </summary>
    public class MessageServiceTest
    {
        /// <summary>
        /// 32bit Integer
        /// </summary>
        Action<object> int32Action = delegate(object I32)
        {
            Console.WriteLine(I32.ToString());
        };
        /// <summary>
        /// 64bit Integer
        /// </summary>
        Action<object> int64Action = delegate(object I64)
        {
            Console.WriteLine(I64.ToString());
        };
        /// <summary>
        /// 倍精度実数型
        /// </summary>
        Action<object> DoubleAction = delegate(object Dou)
        {
            Console.WriteLine(Dou.ToString());
        };
        /// <summary>
        /// ストリングアクション
        /// </summary>
        Action<object> StringAction = delegate(object str1)
        {
            Console.WriteLine(str1.ToString());
        };
        /// <summary>
        /// アレイ型アクション
        /// </summary>
        Action<object> ArrayAction = delegate(object arryList)
        {
            // The cast to ArrayList means any other payload type throws InvalidCastException
            // inside this handler.
            ArrayList aryList = (ArrayList)arryList;

            for (int i = 0; i < aryList.Count; i++)
            {
                Console.WriteLine(aryList[i].ToString());
            }
           
        };
        /// <summary>
        /// Test Class のアクション
        /// </summary>
        Action<object> ClassAction = delegate(object outputclass)
        {
            // Likewise, only a TestClass payload can be handled here.
            TestClass tc = (TestClass)outputclass;
            Console.WriteLine(tc.ToString());
            //引数Objectを個別のクラスにキャストしてアクセス

        };
        public void MessageService_Test()
        {

            //配信用コンテナ生成
            ArrayList arry = new ArrayList();

            //クラスのコンテナを生成
            TestClass tc = new TestClass();

            //コンテナに配信物生成
            arry.Add("リスト第一ライン");
            arry.Add("リスト第二ライン");

            int outputInt32 = 32;
            Int64 outputInt64 = 64;
            Double outputDouble = 64.32;
            string outputString = "string sample";

            //MessageServiceのシングルトンインスタンスを生成
            MessageService ms = MessageService.Instance;

            Console.WriteLine("==================Regist=========================");
            //TestAction登録
            ms.Regist("32ビット整数", typeof(System.Int32),int32Action);
            ms.Regist("64ビット整数", typeof(System.Int64), int64Action);
            //重複テスト
            ms.Regist("32ビット整数", typeof(System.Int32), int32Action); 
            //API引数のObject
            ms.Regist("ストリング", typeof(System.String), StringAction);
            // The same name, type and handler are registered again. How many times the handler
            // then runs for one publish depends on how MessageService treats duplicate
            // registrations.
            ms.Regist("32ビット整数", typeof(System.Int32), int32Action);
            ms.Regist("32ビット整数", typeof(System.Int32), int32Action);
            ms.Regist("64ビット浮動小数点数", typeof(System.Double), DoubleAction);
            // The topic type is System.Array, but the payload published is an ArrayList, which
            // does not derive from Array. Delivery therefore depends on how MessageService matches
            // types.
            ms.Regist("アレイリスト", typeof(System.Array), ArrayAction);
            ms.Regist("クラス", typeof(TestClass), ClassAction);
            System.Threading.Thread.Sleep(100);

            Console.WriteLine("==================publish=========================");
            // The Int32 topic receives a string made by joining a prefix with 32, not an Int32
            // value.
            ms.Publish("32ビット整数", typeof(System.Int32),"一回目"+outputInt32);
            ms.Publish("64ビット整数", typeof(System.Int64), "一回目" + outputInt64);
            ms.Publish("ストリング", typeof(System.String),"一回目"+ outputString);//4引数で送信しちゃった場合
            ms.Publish("64ビット浮動小数点数", typeof(System.Double), "一回目" + outputDouble);
            ms.Publish("アレイリスト", typeof(System.Array), arry);
            ms.Publish("クラス", typeof(TestClass),tc);
            System.Threading.Thread.Sleep(100);

            Console.WriteLine("==================RegistKey_003 Unregist=========================");
            // Only the string handler is removed, so in this round every topic except the string
            // one is still expected to print.
            ms.Unregist("ストリング", typeof(System.String), StringAction);
            ms.Publish("32ビット整数", typeof(System.Int32), "二回目" + outputInt32);
            ms.Publish("64ビット整数", typeof(System.Int64), "二回目" + outputInt64);
            ms.Publish("ストリング", typeof(System.String), "二回目：RegistKey_003→出ないはず！！！！");
            ms.Publish("64ビット浮動小数点数", typeof(System.Double), "二回目" + outputDouble);
            ms.Publish("アレイリスト", typeof(System.Array), arry);
            ms.Publish("クラス", typeof(TestClass), tc);
            System.Threading.Thread.Sleep(100);
            Console.WriteLine("==================ALL Unregist=========================");
            // Each remaining topic gets one Unregist call, even though the 32-bit topic was
            // registered four times above.
            ms.Unregist("32ビット整数", typeof(System.Int32), int32Action);
            ms.Unregist("64ビット整数", typeof(System.Int64), int64Action);

            ms.Unregist("64ビット浮動小数点数", typeof(System.Double), DoubleAction);
            ms.Unregist("アレイリスト", typeof(System.Array), ArrayAction);
            ms.Unregist("クラス", typeof(TestClass), ClassAction);

            ms.Publish("32ビット整数", typeof(System.Int32), "三回目：RegistKey_001→出ないはず！！！！");
            ms.Publish("64ビット整数", typeof(System.Int64), "三回目：RegistKey_002→出ないはず！！！！");
            ms.Publish("ストリング", typeof(System.String), "三回目：RegistKey_003→出ないはず！！！！");
            ms.Publish("64ビット浮動小数点数", typeof(System.Double), "三回目：RegistKey_004→出ないはず！！！！");
            // This topic now receives a string. If its handler were still called, the ArrayList
            // cast would throw.
            ms.Publish("アレイリスト", typeof(System.Array), "三回目：RegistKey_005→出ないはず！！！！");
            ms.Publish("クラス", typeof(TestClass), "三回目：RegistKey_006→出ないはず！！！！");


        }
    }

    /// <summary>
    /// Pub/Sub情報配置用のテスト・・・
    /// </summary>
    public class TestClass
    {
        /// <summary>
        /// Returns the full type name, which ClassAction prints.
        /// </summary>
        public override string ToString()
        {
            return GetType().ToString();
        }
    }
}
