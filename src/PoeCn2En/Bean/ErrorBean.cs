/*
 * Error reply with an integer code and a message; with no access modifier, the class is internal
 * to its assembly.
 */
using System;
//有的转换失败后默认返回ErrorBean
namespace PoeCn2En.Bean
{
    class ErrorBean
    {
        /// <summary>
        ///_ERROR_：服务器异常
        ///  _ERROR_T：请求频繁
        ///  _SERVER_REJECTED：服务器拒绝
        /// </summary>
        public int code;
        /// <summary>
        /// 错误信息
        /// </summary>
        public String message;
    }
}
