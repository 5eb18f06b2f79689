/*
 * One dictionary entry with a type code, a source string, the string compared against input and
 * the output format string; ModUtil's V2 methods read regexString from one entry and formatString
 * from its partner.
 */
namespace POB2CNPOB.Util.Bean
{
    public class DicBean
    {
        public int type
        {
            get; set;
        }
        public string SourString
        {
            get; set;
        }
        public string regexString
        {
            get; set;
        }
        public string formatString
        {
            get; set;
        }
    }
}
