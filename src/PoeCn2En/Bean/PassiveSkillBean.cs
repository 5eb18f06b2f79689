/*
 * A passive skill entry in which id, hash and name are all strings, hash included.
 */
using System;

namespace PoeCn2En.Bean
{
    public class PassiveSkillBean
    {
        public String id;
        public String hash;
        public String name;
    }
}
