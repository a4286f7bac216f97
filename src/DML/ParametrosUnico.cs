/*
 * Five Unico string settings: an access-token URL, an API URL, a JWT API URL, an API key and a
 * template value.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosUnico

    [Serializable]
    public class ParametrosUnico
    {
        public string URLUnicoAccessToken { get; set; }
        public string URLUnicoApi { get; set; }
        public string URLJWTApi { get; set; }
        public string ApiKeyUnico { get; set; }
        public string TemplateUnico { get; set; }
    }

    #endregion
}
