/*
 * Serializable link between an internal proposal number and two string numbers named for Maxima,
 * with who registered it, when, and the proposal's situation and type.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe MaximaProposta

    [Serializable]
    public class MaximaProposta
    {
        public int NumeroProposta { get; set; }
        public string NumeroPropostaMaxima { get; set; }
        public string NumeroContratoMaxima { get; set; }
        public DateTime DataCadastro { get; set; }
        public string LoginCadastro { get; set; }
        public TiposCartao.TipoSituacaoProposta SituacaoProposta { get; set; }
        public TiposCartao.TipoProposta TipoProposta { get; set; }
    }

    #endregion
}
