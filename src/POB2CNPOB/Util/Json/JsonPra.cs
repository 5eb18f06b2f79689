/*
 * Turns JSON text into the program's beans with Newtonsoft.Json. One method builds a single
 * ModBean field by field, and the other deserializes a whole character list and reports failure by
 * returning null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using POB2CNPOB.Util.Bean;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AlvaTro;

namespace POB2CNPOB.Util.Json
{
    public class JsonPra
    {
        /// <summary>
        /// Expects an object with type, formatString, SourString and regexString keys. A missing
        /// key makes ToString run on null and throw, and a non-integer type makes int.Parse throw,
        /// so callers must catch.
        /// </summary>
        public static PoeCn2En.Bean.ModBean Str2ModBean(string jsonText)
        {
            PoeCn2En.Bean.ModBean obj = new PoeCn2En.Bean.ModBean();
            JObject jsonObject = (JObject)JsonConvert.DeserializeObject(jsonText);
            obj.type = int.Parse(jsonObject["type"].ToString());
            obj.formatString = jsonObject["formatString"].ToString();
            obj.SourString = jsonObject["SourString"].ToString();
            obj.regexString = jsonObject["regexString"].ToString();
            return obj;
        }

        public static List<GetCharactersRetBean> pareGetCharacters(string jsonText)
        {
            List<GetCharactersRetBean> result = new List<GetCharactersRetBean>();
            try
            {
                result = JsonConvert.DeserializeObject<List<GetCharactersRetBean>>(jsonText);
            }
            catch (Exception e)
            {
                // On any parse failure the message goes to P.t and the caller gets null rather
                // than an empty list, so callers must check for null.
                P.t(e.Message);
                return null;
            }
            return result;
        }
    }
}
