/*
 * Four CERQ string settings: a service URL, a token URL, and a client ID and client secret pair.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCerq

    [Serializable]
    public class ParametrosCerq
    {
        public string URLCERQ { get; set; }
        public string URLTOKENCERQ { get; set; }
        public string ClientIDCERQ { get; set; }
        public string ClientSecretCERQ { get; set; }
    }

    #endregion
}
