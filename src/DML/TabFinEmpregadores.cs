/*
 * Serializable link between a table and an employer that carries both ids and both names.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TabFinEmpregadores

    [Serializable]
    public class TabFinEmpregadores
    {
        public int IDTabela { get; set; }
        public int CodigoEmpregador { get; set; }
        public string NomeTabela { get; set; }
        public string NomeEmpregador { get; set; }
    }

    #endregion
}
