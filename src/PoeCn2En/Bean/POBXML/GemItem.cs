/*
 * Gem entry fields; level and quality are strings, not numbers, so they hold the text as given.
 */
using System;

namespace PoeCn2En.Bean.POBXML
{
    public class GemItem
    {
        public Boolean enabled;
        public String slot;
        public String skillId;
        public String level;
        public String quality;
        public String nameSpec;
    }
}
