/*
 * Five BPO string settings: a bank name, two URLs (digital and plain), a user and a Senha.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosBpo

    [Serializable]
    public class ParametrosBpo
    {
        public string NomeBancoBPO { get; set; }
        public string URLDigitalBPO { get; set; }
        public string URLBPO { get; set; }
        public string UsuarioBPO { get; set; }
        public string SenhaBPO { get; set; }
    }

    #endregion
}
