/*
 * Item record shaped for Json.NET binding by field name. Value fields missing from the JSON keep
 * their defaults (false or 0), while strings, string arrays and JArray fields stay null, so
 * readers must check them before use. Mod lists are plain string arrays, whereas socketedItems,
 * requirements, properties and sockets stay raw JArray, so their entries are read as JSON tokens.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POB2CNPOB.Util.Bean;

namespace PoeCn2En.Bean
{
    public class ItemBean
    {
        public bool verified;
        public int w;
        public int h;
        public int ilvl;
        public String icon;
        /// <summary>
        /// 联盟
        /// </summary>
        /// <value>The league.</value>
        public String league;
        public String id;
        public String name;
        /// <summary>
        /// 是否合成
        /// </summary>
        public bool synthesised;
        /// <summary>
        /// 老头子
        /// </summary>
        public bool elder;
        /// <summary>
        /// 创世者
        /// </summary>
        public bool shaper;
        /// <summary>
        /// InfluencesBean comes from the POB2CNPOB.Util.Bean namespace rather than this one, and
        /// stays null when the JSON has no influences key.
        /// </summary>
        public InfluencesBean influences;
        /// <summary>
        /// 如果是最高级物品,则名称改变
        /// </summary>
        /// <value>The type line.</value>
        public String typeLine;
        /// <summary>
        /// 是否鉴定
        /// </summary>
        public bool identified;
        /// <summary>
        /// 是否堕落
        /// </summary>
        public bool corrupted;
        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool lockedToCharacter;
        /// <summary>
        /// 显示
        /// </summary>
        public String[] explicitMods;//["+<value> to Intelligence","+<value> to maximum Mana"],
        /// <summary>
        /// 碎块属性
        /// </summary>
        public String[] fracturedMods;
        /// <summary>
        /// 隐形属性
        /// </summary>
        public String[] implicitMods;
        /// <summary>
        /// 胚子的属性
        /// </summary>
        public String[] craftedMods;
        /// <summary>
        /// 附加属性  这个只是备用属性  到poe.ninja上似乎没有
        /// </summary>
        public String[] enchantMods;
        /// <summary>
        /// Each entry stays raw JSON; an indexer such as socketedItems[0]["typeLine"] yields a
        /// JToken, not a typed value.
        /// </summary>
        public JArray socketedItems;
        /// <summary>
        /// 装备类型需求
        /// </summary>
        public JArray requirements;
        /// <summary>
        /// 物品颜色
        /// </summary>
        public int frameType;
        /// <summary>
        /// 物品中数量
        /// </summary>
        public int stackSize;
        /// <summary>
        /// 最大物品数
        /// </summary>
        public int maxStackSize;
        /// <summary>
        /// 物品在仓库中的位置
        /// </summary>
        public int x;
        /// <summary>
        /// 物品在仓库中的位置
        /// </summary>
        public int y;
        /// <summary>
        /// 物品仓库的位置  Stash0 -- Stash28
        /// </summary>
        public String inventoryId;
        /// <summary>
        /// 描述 这个不知道是啥，似乎是背包上的装备的信息
        /// </summary>
        public String descrText;
        /// <summary>
        /// 风韵文本
        /// </summary>
        public String[] flavourText;
        /// <summary>
        /// 属性
        /// </summary>
        public JArray properties;
        /// <summary>
        /// 插槽
        /// </summary>
        public JArray sockets;
    }
}
