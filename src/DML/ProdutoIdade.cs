using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// One age band of a product: up to IdadeMaxima years it uses this RMC factor and this maximum
    /// operation value.
    /// </summary>
    [Serializable()]
    public class ProdutoIdade
    {
        /// <summary>
        /// Código do Produto
        /// </summary>
        public int CodigoProduto { get; set; }

        /// <summary>
        /// Idade Máxima na simulação em anos
        /// </summary>
        public int IdadeMaxima { get; set; }

        /// <summary>
        /// Fator da RMC
        /// </summary>
        public double FatorRMC { get; set; }

        /// <summary>
        /// Valor Máximo do Empréstimo
        /// </summary>
        public double ValorMaximoOperacao { get; set; }
    }
}
