/*
 * A name and boolean value pair in the POBXML bean namespace.
 */
using System;

namespace PoeCn2En.Bean.POBXML
{
    public class Condition
    {
        public String name;
        public Boolean value;
    }
}
