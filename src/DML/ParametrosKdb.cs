/*
 * Eight KDB string settings: four URLs (including URLKDB_BMP and URLKMargem), a client ID, a user,
 * a Senha and a PWA API key.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosKdb

    [Serializable]
    public class ParametrosKdb
    {
        public string URLKDB { get; set; }
        public string ClientIDKDB { get; set; }
        public string UsuarioKDB { get; set; }
        public string SenhaKDB { get; set; }
        public string URLPWAKDB { get; set; }
        public string ApiKeyPWAKDB { get; set; }
        public string URLKDB_BMP { get; set; }
        public string URLKMargem { get; set; }
    }

    #endregion
}
