/*
 * Text fields for one equipment item, plus two mod lists that start empty, so Add works without a
 * null check.
 */
using System;
using System.Collections.Generic;

namespace PoeCn2En.Bean.POBXML
{
    public class EquItems
    {
        public String Rarity;
        public String FirtName;
        public String LastName;
        public String Quality;
        public int Implicits;
        public List<String> ImplicitsMods = new List<String>();
        public List<String> Mods = new List<String>();
    }
}
