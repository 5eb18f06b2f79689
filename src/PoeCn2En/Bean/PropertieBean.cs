/*
 * A named property with an int array of values, plus displayMode and type.
 */
using System;
using Newtonsoft.Json;

namespace PoeCn2En.Bean
{
    public class PropertieBean
    {
        public String name;
        public int[] values;
        public int displayMode;
        public int type;
    }
}
