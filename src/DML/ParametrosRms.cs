/*
 * Three RmsSys string settings: a URL, a token and a plan type, stored as text.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosRms

    [Serializable]
    public class ParametrosRms
    {
        public string URLRmsSys { get; set; }
        public string TokenRmsSys { get; set; }
        public string RmsTipoPlano { get; set; }
    }

    #endregion
}
