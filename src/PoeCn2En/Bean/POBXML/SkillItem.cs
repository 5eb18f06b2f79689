/*
 * A skill group: an enabled flag, a slot name and a Gems list that starts empty.
 */
using System;
using System.Collections.Generic;

namespace PoeCn2En.Bean.POBXML
{
    public class SkillItem
    {
        public Boolean enabled;
        public String slot;
        public List<GemItem> Gems = new List<GemItem>();
    }
}
