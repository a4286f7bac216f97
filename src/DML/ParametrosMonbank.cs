/*
 * Two string settings for MonBank, a URL and an API key.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosMonbank

    [Serializable]
    public class ParametrosMonbank
    {
        public string URLMonBank { get; set; }
        public string ApiKeyMonBank { get; set; }
    }

    #endregion
}
