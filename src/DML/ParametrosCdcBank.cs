/*
 * Four CDCBank string settings: a URL, a user, a Senha and a template name, none validated.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCdcBank

    [Serializable]
    public class ParametrosCdcBank
    {
        public string URLCDCBank { get; set; }
        public string UsuarioCDCBank { get; set; }
        public string SenhaCDCBank { get; set; }
        public string TemplateCDCBank { get; set; }
    }

    #endregion
}
