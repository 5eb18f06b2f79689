/*
 * Pairs a character with its items, and items starts as an empty list, so a reply without that key
 * still leaves a usable list.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PoeCn2En.Bean
{
    public class CharacterIteamBean
    {
        /// <summary>
        /// 角色名
        /// </summary>
        public CharacterBean character;
        
        /// <summary>
        /// 装备列表
        /// </summary>
        public List<ItemBean> items = new List<ItemBean>();
    }
}
