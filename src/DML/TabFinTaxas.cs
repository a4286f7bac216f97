/*
 * Serializable row of rates for the range from PrazoINI to PrazoFIM. Nothing here checks that such
 * ranges are ordered or do not overlap.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TabFinTaxas

    [Serializable]
    public class TabFinTaxas
    {
        public int PrazoINI { get; set; }
        public int PrazoFIM { get; set; }
        public double Taxa { get; set; }
        public double VlrMinSaque { get; set; }
        public double TaxaCessao { get; set; }
        public double TaxaCessao2 { get; set; }
        public double PorcentagemComissao { get; set; }
    }

    #endregion
}
