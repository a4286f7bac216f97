/*
 * Three Zetra string settings, a user, a Senha and a URL, each null until assigned.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosZetra

    [Serializable]
    public class ParametrosZetra
    {
        public string UsuarioZetra { get; set; }
        public string SenhaZetra { get; set; }
        public string URLZetra { get; set; }
    }

    #endregion
}
