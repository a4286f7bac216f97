/*
 * Three serializable string settings, URLBankTools, UsuarioBankTools and SenhaBankTools, each null
 * until assigned and never checked here.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosBankTools

    [Serializable]
    public class ParametrosBankTools
    {
        public string URLBankTools { get; set; }
        public string UsuarioBankTools { get; set; }
        public string SenhaBankTools { get; set; }
    }

    #endregion
}
