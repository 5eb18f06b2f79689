/*
 * Pairs a callback delegate with a code string so both can be passed as one object.
 */
using POB2CNPOB.Util.Val;

namespace POB2CNPOB.Util.Bean.POBXML
{
    public class PareXmlThreadParameter
    {
        public VerConfig.CallBackDataDelegate cbd;
        public string code;
    }
}
