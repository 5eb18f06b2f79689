/*
 * A slot name paired with an Int32 itemId, which is 0 when unset.
 */
using System;

namespace PoeCn2En.Bean.POBXML
{
    public class ItemSlot
    {

        public String name;
        /// <summary>
        /// 装备的
        /// </summary>
        public Int32 itemId;
    }
}
