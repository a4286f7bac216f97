/*
 * Holds general settings of mixed types. Three strings default to null, the two int codes
 * CodContrPlano and CodCliente default to 0, and ValorMaximoCPF defaults to 0.0.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosGerais

    [Serializable]
    public class ParametrosGerais
    {
        public string ConvenioConsultaRefin { get; set; }
        public string CodigoBaixaRefin { get; set; }
        public string EsteiraAutomaticaAcionamentoDUDC { get; set; }
        public int CodContrPlano { get; set; }
        public int CodCliente { get; set; }
        public double ValorMaximoCPF { get; set; }
    }

    #endregion
}
