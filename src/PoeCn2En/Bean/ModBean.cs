/*
 * An integer type plus three strings that start empty rather than null.
 */
using System;


namespace PoeCn2En.Bean
{
    public class ModBean
    {
        public int type;
        public String SourString = "";
        public String regexString = "";
        public String formatString = "";
    }
}
