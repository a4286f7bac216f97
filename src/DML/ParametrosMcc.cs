using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosMcc

    [Serializable]
    public class ParametrosMcc
    {
        public string TokenCessaoMCC { get; set; }
        public string URLApiCessaoMCC { get; set; }
    }

    #endregion
}
