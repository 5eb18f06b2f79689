/*
 * Holds a callback delegate together with an account name and a character name, so all three can
 * be passed as one object.
 */
using POB2CNPOB.Util.Val;

namespace POB2CNPOB.Util.Bean.DTO
{
    class EquipmentThreadParameter
    {
        public VerConfig.CallBackDataDelegate cbd;
        public string account;
        public string character;
    }
}
