/*
 * Serializable snapshot of a customer's consigned margins under a layout and registration number,
 * with three separate margin amounts held as doubles.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe MargemConsig

    [Serializable]
    public class MargemConsig
    {
        public string Layout { get; set; }
        public string Matricula { get; set; }
        public string CPF { get; set; }
        public string NomeCliente { get; set; }
        public DateTime DataNascimento { get; set; }
        public double MargemRCC { get; set; }
        public double MargemCartaoBenficio { get; set; }
        public double MargemEmprestimo { get; set; }
    }

    #endregion
}
