/*
 * Serializable record of one API token, with the system it belongs to and when it was registered.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe APIToken

    [Serializable]
    public class APIToken
    {
        public int IDToken { get; set; }
        public string Sistema { get; set; }
        /// <summary>
        /// Unlike the other properties, these four keep snake_case names matching the token fields
        /// they carry.
        /// </summary>
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public DateTime DataHoraCadastro { get; set; }
    }

    #endregion
}
