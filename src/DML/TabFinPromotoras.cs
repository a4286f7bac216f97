/*
 * Serializable link between a table and a promoter. The table appears both as the numeric IDTabela
 * and as the string CodigoTabFin.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TabFinPromotoras

    [Serializable]
    public class TabFinPromotoras
    {
        public int IDTabela { get; set; }
        public int CodigoPromotora { get; set; }
        public string CodigoTabFin { get; set; }
        public string NomeTabela { get; set; }
        public string NomePromotora { get; set; }
    }

    #endregion
}
