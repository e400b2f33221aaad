/*
 * Delivers published messages to the actions registered for the same name and type, on
 * ThreadQueue's single background thread. Publish copies the current action list under the lock
 * and enqueues it with the message, so delivery follows publication order and is unaffected by
 * later registration changes.
 */
using System;
using System.Collections.Generic;

namespace Pridedor.Liger.Utils.Queue
{
    /// <summary>
    /// 名前と型をキーにしたPub/Subサービスです（シングルトン）。
    /// Publishした時点の登録アクションへ、ワーカースレッドから配信します。
    /// </summary>
    public class MessageService
    {
        /// <summary>
        /// シングルトンインスタンス
        /// </summary>
        private static readonly MessageService instance = new MessageService();

        /// <summary>
        /// キーごとの登録アクション
        /// </summary>
        private readonly Dictionary<string, List<Action<object>>> actions = new Dictionary<string, List<Action<object>>>();

        /// <summary>
        /// 配信キュー
        /// </summary>
        private readonly ThreadQueue<object[]> queue;

        /// <summary>
        /// シングルトンのためコンストラクタは非公開です
        /// </summary>
        private MessageService()
        {
            // The worker thread starts when the singleton is built and runs for the rest of the
            // process.
            queue = new ThreadQueue<object[]>(Deliver);
        }

        /// <summary>
        /// シングルトンアクセッサ
        /// </summary>
        public static MessageService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// アクションを登録します（同じアクションの重複登録は無視します）
        /// </summary>
        public void Regist(string name, Type type, Action<object> action)
        {
            lock (actions)
            {
                List<Action<object>> list;
                if (!actions.TryGetValue(Key(name, type), out list))
                {
                    list = new List<Action<object>>();
                    actions[Key(name, type)] = list;
                }
                // Delegates compare equal when target and method match, so registering the same
                // handler twice keeps one entry.
                if (!list.Contains(action))
                {
                    list.Add(action);
                }
            }
        }

        /// <summary>
        /// アクションの登録を解除します
        /// </summary>
        public void Unregist(string name, Type type, Action<object> action)
        {
            lock (actions)
            {
                List<Action<object>> list;
                if (actions.TryGetValue(Key(name, type), out list))
                {
                    // An emptied list stays in the dictionary; Publish skips it through the Count
                    // test.
                    list.Remove(action);
                }
            }
        }

        /// <summary>
        /// メッセージを配信します
        /// </summary>
        public void Publish(string name, Type type, object message)
        {
            lock (actions)
            {
                List<Action<object>> list;
                if (actions.TryGetValue(Key(name, type), out list) && list.Count > 0)
                {
                    queue.Enqueue(new object[] { list.ToArray(), message });
                }
            }
        }

        /// <summary>
        /// 登録キー
        /// </summary>
        private static string Key(string name, Type type)
        {
            // Example: name "Price" with typeof(string) gives "Price|System.String".
            return name + "|" + type.FullName;
        }

        /// <summary>
        /// ワーカースレッドでの配信
        /// </summary>
        private static void Deliver(object[] item)
        {
            // An exception from one action ends this loop, so later actions in the same snapshot
            // miss that message; ThreadQueue logs it and moves to the next item.
            foreach (Action<object> action in (Action<object>[])item[0])
            {
                action(item[1]);
            }
        }
    }
}
