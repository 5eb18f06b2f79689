/*
 * A jewel slot entry: an id string paired with a PassiveSkillBean.
 */
using System;

namespace PoeCn2En.Bean
{
    /// <summary>
    /// 珠宝位置列表
    /// </summary>
    public class JewelSlotsBean
    {
        public String id;
        public PassiveSkillBean passiveSkill;
        
    }
}
