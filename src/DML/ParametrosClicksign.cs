/*
 * Four ClickSign string settings: a URL, an API key, a crypt key and an IDCofre value.
 * ParametrosD4sign has the same shape.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosClicksign

    [Serializable]
    public class ParametrosClicksign
    {
        public string URLClickSign { get; set; }
        public string APIKEYClickSign { get; set; }
        public string CryptKeyClickSign { get; set; }
        public string IDCofreClickSign { get; set; }
    }

    #endregion
}
