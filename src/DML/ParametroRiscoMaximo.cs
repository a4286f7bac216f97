/*
 * A serializable pair of an integer age limit and a double operation ceiling, held in lists by
 * Parametros.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametroRiscoMaximo

    [Serializable]
    public class ParametroRiscoMaximo
    {
        public int IdadeMaxima { get; set; }
        public double ValorMaximoOperacao { get; set; }
    }

    #endregion
}
