/*
 * Three NeoConsig string settings: a URL, and a client ID and client secret pair.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosNeoConsig

    [Serializable]
    public class ParametrosNeoConsig
    {
        public string URLNeoConsig { get; set; }
        public string ClientIdNeoConsig { get; set; }
        public string ClientSecretNeoConsig { get; set; }
    }

    #endregion
}
