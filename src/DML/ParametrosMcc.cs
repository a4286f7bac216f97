/*
 * Two string settings, the MCC cessão API URL and its token.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosMcc

    [Serializable]
    public class ParametrosMcc
    {
        public string URLApiCessaoMCC { get; set; }
        public string TokenCessaoMCC { get; set; }
    }

    #endregion
}
