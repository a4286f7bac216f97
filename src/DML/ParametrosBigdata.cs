/*
 * Four string settings for BigData: a URL, a user, a Senha and a token, all null by default.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosBigdata

    [Serializable]
    public class ParametrosBigdata
    {
        public string URLBigData { get; set; }
        public string UsuarioBigData { get; set; }
        public string SenhaBigData { get; set; }
        public string TokenBigData { get; set; }
    }

    #endregion
}
