/*
 * Like PropertieBean but without type: a name, int values and displayMode.
 */
using System;
using Newtonsoft.Json;

namespace PoeCn2En.Bean
{
    public class RequirementBean
    {
        public String name;
        public int[] values;
        public int displayMode;
    }
}
