/*
 * Serializable row of a price-factor table: table id, base date, term and rate, with the factor
 * held as a double.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe FatorPrice

    [Serializable]
    public class FatorPrice
    {
        public int IDTabela { get; set; }
        public DateTime DataBase { get; set; }
        public double Fator { get; set; }
        public int Prazo { get; set; }
        public double Taxa { get; set; }
    }

    #endregion
}
