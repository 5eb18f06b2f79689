/*
 * Debug output gated by the static isdebug flag. t prints with a ">:" prefix only when the flag is
 * true, and json puts the tag in 【】 before the Json.NET text, for example ">:【a】{"x":1}".
 */
using System;

namespace AlvaTro {
    class P {
        /** 打开调试模式 */
        public static bool isdebug = false;

        /// <summary>
        /// json输出
        /// </summary>
        /// <param name="tag">标签</param>
        /// <param name="info">对象</param>
        public static void json(string tag,object info) {
            t("【" + tag + "】" + Newtonsoft.Json.JsonConvert.SerializeObject(info));
        }

        /// <summary>
        /// 调试打印输出
        /// </summary>
        /// <param name="info"></param>
        public static void t(String info)
        {
            if(isdebug){
                Console.WriteLine(">:" + info);
            }
        }
    }
}
