using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Card product percentages and the minimum and maximum withdrawal amounts; nothing here checks
    /// that a minimum is no larger than its maximum.
    /// </summary>
    [Serializable()]
    public class ProdutoCartao
    {
        /// <summary>
        /// Código do Produto
        /// </summary>
        public int CodigoProduto { get; set; }

        /// <summary>
        /// Porcentagem de Compras
        /// </summary>
        public double PorcentagemCompras { get; set; }

        /// <summary>
        /// Porcentagem Saque Rotativo
        /// </summary>
        public double PorcentagemSaqueRotativo { get; set; }

        /// <summary>
        /// Porcentagem Saque Complementar
        /// </summary>
        public double PorcentagemSaqueComplementar { get; set; }

        /// <summary>
        /// Valor mínimo de Saque Rotativo
        /// </summary>
        public double ValorMinimoSaqueRotativo { get; set; }

        /// <summary>
        /// Valor Máximo de Saque Rotativo
        /// </summary>
        public double ValorMaximoSaqueRotativo { get; set; }

        /// <summary>
        /// Valor Mínimo de Saque Complementar
        /// </summary>
        public double ValorMinimoSaqueComplementar { get; set; }

        /// <summary>
        /// Valor Máximo de Saque Complementar
        /// </summary>
        public double ValorMaximoSaqueComplementar { get; set; }
    }
}
