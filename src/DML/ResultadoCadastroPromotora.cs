/*
 * Serializable holder of the codes and login returned as one result. When they are not filled, the
 * numeric codes default to 0 and the strings to null.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ResultadoCadastroPromotora

    [Serializable]
    public class ResultadoCadastroPromotora
    {
        public int CodigoPromotora { get; set; }
        public int CodigoGerente { get; set; }
        public int CodigoOperador { get; set; }
        public int CodigoPontoVenda { get; set; }
        public string LoginUsuario { get; set; }
        public string CodigoExternoUsuario { get; set; }
        public int CodigoUsuario { get; set; }
    }

    #endregion
}
