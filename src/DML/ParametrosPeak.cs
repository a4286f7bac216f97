/*
 * Four Peak string settings: two URLs, UrlPeak and UrlAPIPEAK, plus a user and a Senha.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosPeak

    [Serializable]
    public class ParametrosPeak
    {
        public string UrlPeak { get; set; }
        public string UsuarioPeak { get; set; }
        public string SenhaPeak { get; set; }
        public string UrlAPIPEAK { get; set; }
    }

    #endregion
}
