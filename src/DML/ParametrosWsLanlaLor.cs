/*
 * WsLanlaLor settings: a URL, a user and a Senha as strings, plus integer promotora and
 * point-of-sale codes that default to 0.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosWsLanlaLor

    [Serializable]
    public class ParametrosWsLanlaLor
    {
        public string URLWsLanlaLor { get; set; }
        public string UsuarioWsLanlaLor { get; set; }
        public string SenhaWsLanlaLor { get; set; }
        public int CodPromotoraWsLanlaLor { get; set; }
        public int CodPontoDeVendaWsLanlaLor { get; set; }
    }

    #endregion
}
