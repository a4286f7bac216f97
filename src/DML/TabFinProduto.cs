/*
 * Serializable product settings as a financing table holds them. It holds values only and enforces
 * no relation between the minimum percentage and the minimum amount released.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe TabFinProduto

    [Serializable]
    public class TabFinProduto
    {
        public int CodigoProduto { get; set; }
        public TiposCartao.TipoProposta TipoProposta { get; set; }
        public string NomeProduto { get; set; }
        public TiposCartao.TipoFormalizacao TipoFormalizacao { get; set; }
        public double PorcentagemMinimaValorLiberado { get; set; }
        public double ValorMinimoLiberado { get; set; }
        public int QuantidadeParcelasPagas { get; set; }
        /// <summary>
        /// This is a string, not a bool, so its accepted values are set by the code that fills it.
        /// </summary>
        public string PagamentoBoleto { get; set; }
        public TiposCartao.TipoProduto TipoProduto { get; set; }
    }

    #endregion
}
