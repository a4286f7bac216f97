/*
 * Serializable record of one INSS benefit lookup for a CPF: the login that ran it, when it ran,
 * and a JSON payload kept as a plain string.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe BeneficioINSS

    [Serializable]
    public class BeneficioINSS
    {
        public int ID { get; set; }
        public string Login { get; set; }
        public string CPF { get; set; }
        public DateTime DataConsulta { get; set; }
        public string JSON { get; set; }
    }

    #endregion
}
