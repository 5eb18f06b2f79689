/*
 * Data shapes for a character-list request and its reply. GetCharactersBean carries a callback and
 * an account name. GetCharactersRetBean is one element of the JSON list that
 * JsonPra.pareGetCharacters deserializes, so its property names must line up with the JSON keys.
 * InfluencesBean is a set of six independent flags.
 */
using POB2CNPOB.Util.Val;

namespace POB2CNPOB.Util.Bean
{
    public class GetCharactersBean
    {
        public VerConfig.CallBackDataDelegate cbd;
        public string account;
    }

    public class GetCharactersRetBean
    {
        public string name
        {
            get; set;
        }
        public string league
        {
            get; set;
        }
        public int classId
        {
            get; set;
        }
        public int ascendancyClass
        {
            get; set;
        }
        public string Class
        {
            get; set;
        }
        /// <summary>
        /// Level and experience are kept as strings, so deserialization accepts them whether the
        /// JSON holds numbers or text.
        /// </summary>
        public string level
        {
            get; set;
        }
        public string experience
        {
            get; set;
        }
    }

    public class InfluencesBean
    {
        public bool shaper
        {
            get; set;
        }
        public bool elder
        {
            get; set;
        }
        public bool warlord
        {
            get; set;
        }
        public bool hunter
        {
            get; set;
        }
        public bool redeemer
        {
            get; set;
        }
        public bool crusader
        {
            get; set;
        }
    }
}
