using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosRms

    [Serializable]
    public class ParametrosRms
    {
        public string RmsTipoPlano { get; set; }
        public string TokenRmsSys { get; set; }
        public string URLRmsSys { get; set; }
    }

    #endregion
}
