/*
 * Typed record for one item socketed into another, with fields named after the JSON keys so that
 * Json.NET can bind them. Unlike ItemBean, sockets, properties and requirements are typed lists
 * that start empty, so a reply missing those keys still leaves empty lists rather than null. Value
 * fields such as socket and colour stay 0 when absent.
 */
using System;
using System.Collections.Generic;

namespace PoeCn2En.Bean
{
    /// <summary>
    /// 镶嵌的宝石
    /// </summary>
    public class SocketedItemBean
    {
        public bool verified;
        public int w;
        /// <summary>
        /// 镶嵌的物品宽
        /// </summary>
        public int h;
        /// <summary>
        /// 物品等级
        /// </summary>
        public int ilvl;
        /// <summary>
        /// 物品的图标
        /// </summary>
        public String icon;
        /// <summary>
        /// 是否是支持宝石
        /// </summary>
        public bool support;
        /// <summary>
        /// 物品的id
        /// </summary>
        public String id;
        /// <summary>
        /// 宝石的名字但这是中文的名字
        /// </summary>
        public String name;
        /// <summary>
        /// 宝石的类型
        /// </summary>
        public String typeLine;
        /// <summary>
        /// 是否已经鉴定
        /// </summary>
        public bool identified;
        /// <summary>
        /// 是否以及堕落
        /// </summary>
        public bool corrupted;
        /// <summary>
        /// 是否已经被锁定
        /// </summary>
        public bool lockedToCharacter;
        /// <summary>
        /// 宝石同时被镶嵌的1/多个宝石的说明
        /// </summary>
        public String secDescrText;
        /// <summary>
        /// 宝石的属性
        /// </summary>
        public String[] explicitMods;
        /// <summary>
        /// 物品的说明 
        /// </summary>
        public String descrText;
        /// <summary>
        /// 物品的类型 
        /// </summary>
        public int frameType;
        /// <summary>
        /// 在那个插槽里面  1-6
        /// </summary>
        public int socket;
        /// <summary>
        /// 物品的颜色 
        /// </summary>
        public int colour;
        /// <summary>
        /// Each JSON element becomes a SocketBean, PropertieBean or RequirementBean bound by field
        /// name. An element whose shape does not fit, such as a string where an int array is
        /// expected, makes deserialisation throw.
        /// </summary>
        public List<SocketBean> sockets=new List<SocketBean>();
        public List<PropertieBean> properties=new List<PropertieBean>();
        public List<RequirementBean> requirements=new List<RequirementBean>();
    }
}
