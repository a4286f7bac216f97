using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TabFinEmpregadores

    [Serializable]
    public class TabFinEmpregadores
    {
        public int CodigoEmpregador { get; set; }
        public int IDTabela { get; set; }
        public string NomeEmpregador { get; set; }
        public string NomeTabela { get; set; }
    }

    #endregion
}
