using System;

namespace PoeCn2En.Bean
{
    /// <summary>
    /// 镶嵌的宝石的属性
    /// </summary>
    public class SocketBean
    {
        /// <summary>
        /// 在那个组里面 有几个宝石就有几个SocketBean
        /// </summary>
        public int group;
        /// <summary>
        /// 属性
        /// </summary>
        public String attr;
    }
}
