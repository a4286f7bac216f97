using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Connects a proposal type to the financial history code used for that type within a product.
    /// </summary>
    [Serializable()]
    public class ProdutoHistoricoFinanceiro
    {
        /// <summary>
        /// Tipo de Proposta para o Histórico Fianceiro
        /// </summary>
        public TiposCartao.TipoProposta TipoProposta { get; set; }

        /// <summary>
        /// Histórico Financeiro 
        /// </summary>
        public int HistoricoFinanceiro { get; set; }
    }
}
