/*
 * Three SAASiape string settings: a URL, a user and a Senha, separate from the ParametrosSaa
 * group.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosSaaSiape

    [Serializable]
    public class ParametrosSaaSiape
    {
        public string URLSAASiape { get; set; }
        public string UsuarioSAASiape { get; set; }
        public string SenhaSAASiape { get; set; }
    }

    #endregion
}
