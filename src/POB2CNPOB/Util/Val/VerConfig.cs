/*
 * Holds the version string and the callback signature, plus the outside service addresses and
 * Pastebin key, each taken from an environment variable when one is set.
 */
using System;

namespace POB2CNPOB.Util.Val
{
    /// <summary>
    /// 版本号、回调委托，以及两个外部服务的地址（可由环境变量 POE_URL、PASTEBIN_URL、PASTEBIN_KEY 指向本机）
    /// </summary>
    public class VerConfig
    {
        public static string ver = "v1.0";

        public delegate void CallBackDataDelegate(bool isok, string message, object data);

        /** 国际服角色接口 */
        public static string url_poe = setting("POE_URL", "https://www.pathofexile.com");
        /** Pastebin */
        public static string url_pastebin = setting("PASTEBIN_URL", "https://pastebin.com");
        public static string pastebin_key = setting("PASTEBIN_KEY", "");

        private static string setting(string name, string def)
        {
            string value = Environment.GetEnvironmentVariable(name);
            // An unset or empty variable gives the default. Trailing slashes are trimmed so that
            // paths such as "/raw/" join without a double slash.
            return string.IsNullOrEmpty(value) ? def : value.TrimEnd('/');
        }
    }
}
