/*
 * Serializable record linking a proposal number to an addendum type, with a user code and a date
 * for joining and, separately, for cancelling.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe Aditivo

    [Serializable]
    public class Aditivo
    {
        public int ID { get; set; }
        public int NumeroProposta { get; set; }
        public TiposCartao.TipoPropostaAditivo TipoAditivo { get; set; }
        public int CodigoUsuarioAdesao { get; set; }
        public DateTime DataAdesao { get; set; }
        /// <summary>
        /// These are non-nullable, so when never set they read 0 and DateTime.MinValue instead of
        /// null.
        /// </summary>
        public int CodigoUsuarioCancelamento { get; set; }
        public DateTime DataCancelamento { get; set; }
    }

    #endregion
}
