/*
 * Fetches images and sends GET, form POST and JSON POST requests through HttpWebRequest, then
 * reads response bodies as UTF-8 text. Each request method builds a fresh request. For https URLs
 * it first sets process-wide ServicePointManager options, which stay in force for every later
 * request in the application. Callers pass the HttpWebResponse from CreateGetHttpResponse or
 * CreatePostHttpResponse to GetResponseString to get the body. The GET and JSON POST methods
 * return null on failure, while the form POST lets exceptions reach the caller, so each caller
 * must handle the failure style of the method it uses.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.IO;
using System.Drawing;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AlvaTro.Helper
{
    public class HttpHelper
    {
        /// <summary>
        /// 根据网址获得图片
        /// </summary>
        /// <param name="url">网址</param>
        /// <returns>图片对象</returns>
        public static Image loadNetImage(String url) {
            // Any failure, whether network, HTTP status or data that is not an image, lands in the
            // empty catch, and the method then returns null.
            try
            {
                using (var buffer = WebRequest.Create(url).GetResponse().GetResponseStream())
                {
                    // 图片要一直读它的流，所以先拷进内存流，内存流随图片留着
                    MemoryStream memory = new MemoryStream();
                    buffer.CopyTo(memory);
                    return Image.FromStream(memory);
                }
            }
            catch (Exception ) { 
            }
            return null;
        }
        #region 获取请求
          /// <summary>
        /// get请求
        /// </summary>
        /// <param name="url"></param>
        /// <param name="timeout"></param>
        /// <param name="userAgent"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static HttpWebResponse CreateGetHttpResponse(string url, int timeout, string userAgent, CookieCollection cookies)
        {
            // Logs through P.t, which prints only when P.isdebug is true.
            P.t("CreateGetHttpResponse url=" + url);
            HttpWebRequest request = null;
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    // Both assignments are global. The callback rejects any certificate with
                    // policy errors, and the protocol set stays Tls | Tls12 for every later
                    // connection, not just this request.
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
                catch (Exception)
                {
                    // If setting the global options throws, the request is still created with
                    // whatever options were already in place.
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }

            request.Method = "GET";
            // HttpWebRequest.Timeout is in milliseconds, so 5000 waits five seconds for the
            // response.
            request.Timeout = timeout;

            if (cookies != null)
            {
                // A new container per request holds only the cookies passed in, and cookies the
                // server sets land in this container, not in any shared one.
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            try
            {
                // HTTP error statuses such as 404 raise WebException here, so they also end in
                // null rather than a response.
                return request.GetResponse() as HttpWebResponse;
            }
            catch (Exception e)
            {
                WebException we = e as WebException;
                if (we != null && we.Response != null)
                {
                    // The caller never sees the error response, so closing it here is what frees
                    // its connection.
                    we.Response.Close();
                }
                // Null covers timeouts, name lookup failures and error statuses alike, so check it
                // before calling GetResponseString.
                return null;
            }
        }
        #endregion

        #region 发送请求
        /// <summary>
        ///  postForm 
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <param name="timeout"></param>
        /// <param name="userAgent"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpResponse(string url, IDictionary<string, string> parameters, int timeout, string userAgent, CookieCollection cookies)
        {
            P.t("post url=" + url);
            HttpWebRequest request = null;
            //HTTPSQ请求
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls12;
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
                catch (Exception)
                {
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }
            request.Method = "POST";
            // The body built below is form-encoded to match this content type, and with null or
            // empty parameters no body is written and the POST goes out empty.
            request.ContentType = "application/x-www-form-urlencoded";
            request.Timeout = timeout;

            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }
            //发送POST数据  
            if (!(parameters == null || parameters.Count == 0))
            {
                StringBuilder buffer = new StringBuilder();
                // The first key is written bare and bumps j, and every later key gets a leading &.
                // For {a: "x y", b: "1"} this yields a=x+y&b=1. Only values go through
                // HttpUtility.UrlEncode, and keys are appended unchanged.
                int j = 0;
                foreach (string key in parameters.Keys)
                {
                    if (j > 0)
                    {
                        buffer.AppendFormat("&{0}={1}", key, HttpUtility.UrlEncode(parameters[key]));
                    }
                    else
                    {
                        buffer.AppendFormat("{0}={1}", key, HttpUtility.UrlEncode(parameters[key]));
                        j++;
                    }
                }
                // Writing the bytes to the request stream sends the body before GetResponse is
                // called.
                byte[] data = Encoding.UTF8.GetBytes(buffer.ToString());
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            // There is no try here, so timeouts and error statuses throw WebException to the
            // caller instead of returning null.
            return request.GetResponse() as HttpWebResponse;
        }
        /// <summary>
        /// postJson
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <param name="timeout"></param>
        /// <param name="userAgent"></param>
        /// <param name="cookies"></param>
        /// <returns></returns>
        public static HttpWebResponse CreatePostHttpJsonStringResponse(string url, string parameters, int timeout, string userAgent,
                                                    CookieCollection cookies)
        {
            HttpWebRequest request = null;
            //HTTPSQ请求
            if (url.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    ServicePointManager.ServerCertificateValidationCallback = CheckValidationResult;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls |
                                                           SecurityProtocolType.Tls12;
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
                catch (Exception)
                {
                    request = WebRequest.Create(url) as HttpWebRequest;
                }
            }
            else
            {
                request = WebRequest.Create(url) as HttpWebRequest;
            }
            request.Method = "POST";
            request.ContentType = "application/json";
            request.Timeout = timeout;
            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }

            //发送POST数据  
            if (parameters != null)
            {
                // The string is sent unchanged as the body, so it must already be JSON text; a
                // null string sends no body.
                byte[] data = Encoding.UTF8.GetBytes(parameters);
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            try
            {
                // Only WebException is caught, and only around GetResponse. Failures while writing
                // the body, or other exception types, propagate.
                return request.GetResponse() as HttpWebResponse;
            }
            catch (WebException ex)
            {
                var response = ex.Response as HttpWebResponse;
                if (response != null)
                {
                    // The status code goes straight to the console whatever P.isdebug says; the
                    // response is then closed and null is returned.
                    Console.WriteLine("code="+(int)response.StatusCode);
                    response.Close();
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 获得http请求返回的json
        /// </summary>
        /// <param name="webresponse">  CreateGetHttpResponse CreatePostHttpResponse</param>
        /// <returns></returns>
        public static String GetResponseString(HttpWebResponse webresponse) {

            // A null webresponse throws NullReferenceException here, so a null result from the
            // request methods must be checked first.
            using (Stream stream = webresponse.GetResponseStream()) {
                // Decodes as UTF-8 and ignores any charset the server sends; only a byte order
                // mark in the body can override it.
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
               
                try
                {
                    return reader.ReadToEnd();
                }
                catch (Exception e)
                {
                    P.t("ResponseUri="+webresponse.ResponseUri.ToString());
                    P.t("e="+e.Message+"\r\n"+e.StackTrace);
                    // A failed read logs the URI and error via P.t and returns an empty string,
                    // which callers cannot tell apart from an empty body.
                    return "";
                }
            }

        }

        /// <summary>
        ///证书验证 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns></returns>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            // Accepts only certificates with no SslPolicyErrors flags, so a name mismatch or
            // broken chain fails the TLS handshake.
            if (errors == SslPolicyErrors.None)
                return true;
            return false;
        }
    }
}
