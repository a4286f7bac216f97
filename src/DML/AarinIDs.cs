/*
 * Mutable data object grouping the identifiers tied to one proposal number, with no logic of its
 * own.
 */
using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Identificadores da AARIN vinculados a uma proposta.
    /// </summary>
    public class AarinIDs
    {
        /// <summary>
        /// All six strings start empty rather than null, while NumeroProposta starts at 0 and
        /// CreatedAt stays null until set.
        /// </summary>
        public string AccountId { get; set; } = string.Empty;
        public string PersonId { get; set; } = string.Empty;
        public string ProcessId { get; set; } = string.Empty;
        public string TaskId { get; set; } = string.Empty;
        public string PrimaryExternalId { get; set; } = string.Empty;
        public string PartnerId { get; set; } = string.Empty;
        public int NumeroProposta { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}
