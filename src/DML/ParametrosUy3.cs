/*
 * Two string settings for UY3, a URL and a basic token.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosUy3

    [Serializable]
    public class ParametrosUy3
    {
        public string URLUY3 { get; set; }
        public string BasicTokenUY3 { get; set; }
    }

    #endregion
}
