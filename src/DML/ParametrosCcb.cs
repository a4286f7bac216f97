/*
 * Four string settings prefixed CCBZIP_. CCBZIP_Ativo is text rather than bool, so callers must
 * compare strings to read it.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCcb

    [Serializable]
    public class ParametrosCcb
    {
        public string CCBZIP_AWSAccessKey { get; set; }
        public string CCBZIP_AWSSecretKey { get; set; }
        public string CCBZIP_AWSRegion { get; set; }
        public string CCBZIP_Ativo { get; set; }
    }

    #endregion
}
