/*
 * Four D4Sign string settings: a URL, an API key, a crypt key and an IDCofre value, matching
 * ParametrosClicksign.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosD4sign

    [Serializable]
    public class ParametrosD4sign
    {
        public string URLD4Sign { get; set; }
        public string APIKEYD4Sign { get; set; }
        public string CryptKeyD4Sign { get; set; }
        public string IDCofreD4Sign { get; set; }
    }

    #endregion
}
