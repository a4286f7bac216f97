/*
 * Two string settings for QiSign, a URL and an API key.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosQiSign

    [Serializable]
    public class ParametrosQiSign
    {
        public string URLQiSign { get; set; }
        public string ApiKeyQiSign { get; set; }
    }

    #endregion
}
