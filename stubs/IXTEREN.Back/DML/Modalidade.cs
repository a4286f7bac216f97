// Stand-in for the maker's back-office library IXTEREN.Back, which can't be had: a financing
// modality and a financial history entry, as the back office keeps them.
using System;

namespace IXTEREN.Back.DML
{
    [Serializable]
    public class Modalidade
    {
        /// <summary>
        /// The days of the year interest is counted on: 360, 365, or 252 (business days).
        /// </summary>
        public double BaseCalculoJuros { get; set; }
    }

    [Serializable]
    public class HistoricoFinanceiro
    {
        public string Descricao { get; set; }
        public TiposBack.TipoHistoricoLiberacao TipoHistoricoLiberacao { get; set; }
    }
}
