/*
 * Character summary fields bound by name, except that Json.NET maps the JSON key "class" onto
 * className, since class is a C# keyword.
 */
using System;
using Newtonsoft.Json;

namespace PoeCn2En.Bean
{
    public class CharacterBean
    {
        public String name;
        public String league;
        public int classId;
        public String ascendancyClass;
        [JsonProperty("class")]
        public String className;
        public int level;
    }
}
