/*
 * Plain mutable data object for one biometric record; it has no logic or validation.
 */
using System;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Registro de biometria da AARIN.
    /// </summary>
    public class AarinBiometria
    {
        public string PersonId { get; set; }
        public int NumeroSequencial { get; set; }
        public string TaskId { get; set; }
        public string PrimaryExternalId { get; set; }
        public bool Confirmed { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Only this string starts empty instead of null; the other strings stay null until set.
        /// </summary>
        public string AccountId { get; set; } = string.Empty;
        public DateTime? CreatedAt { get; set; }
        public DateTime? UpdatedAt { get; set; }
    }
}
