/*
 * Four CrediLink string settings: a URL, a user, a Senha and a Sigla value.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCredilink

    [Serializable]
    public class ParametrosCredilink
    {
        public string URLCrediLink { get; set; }
        public string UsuarioCrediLink { get; set; }
        public string SenhaCrediLink { get; set; }
        public string SiglaCrediLink { get; set; }
    }

    #endregion
}
