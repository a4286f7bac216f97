using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TabFinPromotoras

    [Serializable]
    public class TabFinPromotoras
    {
        public int CodigoPromotora { get; set; }
        public string CodigoTabFin { get; set; }
        public int IDTabela { get; set; }
        public string NomePromotora { get; set; }
        public string NomeTabela { get; set; }
    }

    #endregion
}
