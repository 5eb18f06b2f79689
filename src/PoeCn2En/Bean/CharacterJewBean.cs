/*
 * An item list plus two integer lists, hashes and jewel_slots, all starting empty rather than
 * null.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace PoeCn2En.Bean
{
    public class CharacterJewBean
    {
        public List<ItemBean> items = new List<ItemBean>();

        public List<int> hashes = new List<int>();

        public List<int> jewel_slots = new List<int>();
    }
}
