/*
 * Three SAA string settings, a URL, a user and a Senha, each null until assigned.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosSaa

    [Serializable]
    public class ParametrosSaa
    {
        public string URLSAA { get; set; }
        public string UsuarioSAA { get; set; }
        public string SenhaSAA { get; set; }
    }

    #endregion
}
