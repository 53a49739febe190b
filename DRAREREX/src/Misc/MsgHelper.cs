using System;
using System.Collections.Generic;

namespace DRAREREX.Misc
{
    /// <summary>
    /// Lists kept in a Msg as a key_count parameter and key_0, key_1 ... parameters.
    /// </summary>
    public static class MsgHelper
    {
        /// <summary>
        /// The items, each read from the name of its parameter.
        /// </summary>
        public static List<T> GetList<T>(Msg msg, string key, Func<string, T> readByParamName)
        {
            var list = new List<T>();
            for (var i = 0; i < msg.GetCount(key); i++)
            {
                list.Add(readByParamName(key + "_" + i));
            }
            return list;
        }

        public static void SetList(Msg msg, string key, List<string> items)
        {
            msg.SetParam(key + "_count", items.Count.ToString());
            for (var i = 0; i < items.Count; i++)
            {
                msg.SetParam(key + "_" + i, items[i]);
            }
        }

        public static Guid GetGuid(Msg msg, string name)
        {
            return msg.GetParamAsGuid(name);
        }
    }
}
