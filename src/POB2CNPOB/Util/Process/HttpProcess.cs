/*
 * Fetches one account's characters over HTTP and reports the outcome through a callback carried in
 * the request bean, not through a return value. getCharacters sends a GET with the URL-encoded
 * account name and hands the response text to the JSON parser. It then calls the callback with
 * true and the parsed list, or with false, a message and true when the response is null, the parse
 * gives null or the try block throws.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using AlvaTro;
using AlvaTro.Helper;

namespace POB2CNPOB.Util.Process
{
    public class HttpProcess
    {
        /// <summary>
        /// Built from the configured base address once, when the class is initialised.
        /// </summary>
        private static string url_getCharacters = Val.VerConfig.url_poe + "/character-window/get-characters";

    /**
         * 获取角色
         * 功能：
         * 1.通过用户名，获取对应该用户名角色
         * 2.通过搜索框搜索
         */
    public static void getCharacters(object obj)
    {
        // The bean carries both the account name and the callback used to report the result.
        Bean.GetCharactersBean getCharactersBean = obj as Bean.GetCharactersBean;
        Val.VerConfig.CallBackDataDelegate cbd = getCharactersBean.cbd;
            try
            {
                // 5-second timeout. The account name is URL-encoded into the query.
                HttpWebResponse response = HttpHelper.CreateGetHttpResponse(url_getCharacters + "?accountName=" + HttpUtility.UrlEncode(getCharactersBean.account),5000, "", null);
                // A null response is treated as a failed request; the message shows the queried
                // address with the account name as given, not encoded.
                if (response == null)
                {
                    cbd(false, "获取失败，请确认用户名没有错误，并且该用户公开了角色，并且网络可以正常访问：" + url_getCharacters + "?accountName=" + getCharactersBean.account, true);
                    return;
                }
                string html = HttpHelper.GetResponseString(response);
                P.t("responestr=" + html);
                // A null list is reported as a failure; any non-null list, even an empty one,
                // counts as success.
                List<Util.Bean.GetCharactersRetBean> retList = Json.JsonPra.pareGetCharacters(html);
                if(retList != null)
                {
                    cbd(true, "成功", retList);
                }
                else
                {
                    cbd(false, "获取角色失败", true);
                }
            }
            catch (Exception e)
            {
                    // Any exception from the request, reading or parsing is reported with its
                    // message and stack trace instead of propagating.
                    cbd(false, "网络错误：" + e.Message + "\r\n" + e.StackTrace, true);
            }
        }
    }
}
