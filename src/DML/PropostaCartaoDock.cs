using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Identifiers and states of the card at Dock for one proposal. IdCartaoDock is an int, while
    /// the client and account ids are strings.
    /// </summary>
    [Serializable()]
    public class PropostaCartaoDock
    {
        /// <summary>
        /// Links the Dock records to the proposal.
        /// </summary>
        public int NumeroProposta { get; set; }

        /// <summary>
        /// ID do Cliente na Dock
        /// </summary>
        public string IdClienteDock { get; set; }

        /// <summary>
        /// ID da Conta Cartão na Dock
        /// </summary>
        public string IdContaDock { get; set; }

        /// <summary>
        /// ID do Cartão na Dock
        /// </summary>
        public int IdCartaoDock { get; set; }

        /// <summary>
        /// Número do Cartão na Dock
        /// </summary>
        public string NumeroCartaoDock { get; set; }

        /// <summary>
        /// Data de Validade do Cartão na Dock
        /// </summary>
        public DateTime DataValidadeCartaoDock { get; set; }

        /// <summary>
        /// Situação do Cartão na Dock
        /// </summary>
        public TiposCartao.SituacaoCartaoDock SituacaoCartaoDock { get; set; }

        /// <summary>
        /// Situação do Processo da Dock
        /// </summary>
        public TiposCartao.SituacaoProcessoDock SituacaoProcessoDock { get; set; }
    }
}
