/*
 * Five Cartos string settings: a service URL, a separate token URL, a user, a Senha and a template
 * ID.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCartos

    [Serializable]
    public class ParametrosCartos
    {
        public string URLCartos { get; set; }
        public string URLTokenCartos { get; set; }
        public string UsuarioCartos { get; set; }
        public string SenhaCartos { get; set; }
        public string TemplateIDCartos { get; set; }
    }

    #endregion
}
