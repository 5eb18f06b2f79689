/*
 * Moves build codes to and from Pastebin. One method posts a code and returns the new paste's link
 * with a ?pob=cn mark added. The other takes a link and reads the raw paste by its id. Both take
 * their addresses and developer key from VerConfig and use a 10 s timeout.
 */
using System.Collections.Generic;
using System.Net;
using AlvaTro.Helper;
using POB2CNPOB.Util.Val;

namespace POB2CNPOB.Util.Process
{
    /// <summary>
    /// Pastebin 分享链接与代码互转
    /// </summary>
    public class PastebinUtil
    {
        /// <summary>
        /// 读取分享链接背后的代码，链接最后一段是 paste 的 id
        /// </summary>
        public static string url2Code(string link)
        {
            string id = link.Trim().TrimEnd('/');
            id = id.Substring(id.LastIndexOf('/') + 1);
            HttpWebResponse response = HttpHelper.CreateGetHttpResponse(VerConfig.url_pastebin + "/raw/" + id, 10000, "", null);
            return response == null ? "" : HttpHelper.GetResponseString(response).Trim();
        }

        /// <summary>
        /// 把代码发成新的 paste，返回它的链接，并加上国服标记 ?pob=cn
        /// </summary>
        public static string code2Url(string code)
        {
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                {"api_dev_key", VerConfig.pastebin_key },
                {"api_option", "paste" },
                {"api_paste_code", code }
            };
            HttpWebResponse response = HttpHelper.CreatePostHttpResponse(VerConfig.url_pastebin + "/api/api_post.php", parameters, 10000, "", null);
            return HttpHelper.GetResponseString(response).Trim() + "?pob=cn";
        }
    }
}
