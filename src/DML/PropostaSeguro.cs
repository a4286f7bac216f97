/*
 * Holds insurance data for a proposal: a contracted flag that defaults to false, and the insured
 * amount, premium and IOF as doubles defaulting to 0.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaSeguro

    [Serializable]
    public class PropostaSeguro
    {
        public bool ContratouSeguro { get; set; }
        public double ValorSegurado { get; set; }
        public double ValorSeguro { get; set; }
        public double ValorIOFSeguro { get; set; }
    }

    #endregion
}
