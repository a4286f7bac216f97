using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosWsLanlaLor

    [Serializable]
    public class ParametrosWsLanlaLor
    {
        public int CodPontoDeVendaWsLanlaLor { get; set; }
        public int CodPromotoraWsLanlaLor { get; set; }
        public string SenhaWsLanlaLor { get; set; }
        public string URLWsLanlaLor { get; set; }
        public string UsuarioWsLanlaLor { get; set; }
    }

    #endregion
}
