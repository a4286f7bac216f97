using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCerq

    [Serializable]
    public class ParametrosCerq
    {
        public string ClientIDCERQ { get; set; }
        public string ClientSecretCERQ { get; set; }
        public string URLCERQ { get; set; }
        public string URLTOKENCERQ { get; set; }
    }

    #endregion
}
