using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Record of a process in the Aarin service for one proposal. The string fields start as empty
    /// strings, so code reading them gets "" instead of null until they are filled.
    /// </summary>
    [Serializable()]
    public class PropostaAarin
    {
        /// <summary>
        /// Número da Proposta
        /// </summary>
        public int NumeroProposta { get; set; }

        /// <summary>
        /// Identificador Interno
        /// </summary>
        public string IdInterno { get; set; } = string.Empty;

        /// <summary>
        /// Identificador Pessoa Aarin
        /// </summary>
        public string IdPessoa { get; set; } = string.Empty;

        /// <summary>
        /// Identificador Processo Aarin
        /// </summary>
        public string IdProcesso { get; set; } = string.Empty;

        /// <summary>
        /// Status do Processo
        /// </summary>
        public string Status { get; set; } = string.Empty;

        /// <summary>
        /// Tipo do Processo
        /// </summary>
        public string Tipo { get; set; } = string.Empty;

        /// <summary>
        /// Data do Último Retorno
        /// </summary>
        public DateTime DataBase { get; set; }
    }

    /// <summary>
    /// Serializable list of Aarin records; the list constructor copies the items.
    /// </summary>
    [Serializable()]
    public class PropostasAarin : List<PropostaAarin>
    {
        public PropostasAarin() { }
        public PropostasAarin(List<PropostaAarin> pList) : base(pList) { }
    }
}
