/*
 * Ten string settings in three sets sharing the Maxima prefix. Autorizador has a URL, a user, a
 * Senha and an authorization value. Consignado has a URL, a client ID, a user and a Senha. Card
 * has a URL and a user. All are independent strings that start out null.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosMaxima

    [Serializable]
    public class ParametrosMaxima
    {
        public string URLMaximaAutorizador { get; set; }
        public string UsuarioMaximaAutorizador { get; set; }
        public string SenhaMaximaAutorizador { get; set; }
        public string AutorizacaoMaximaAutorizador { get; set; }
        public string URLMaximaConsignado { get; set; }
        public string ClientIDMaximaConsignado { get; set; }
        public string UsuarioMaximaConsignado { get; set; }
        public string SenhaMaximaConsignado { get; set; }
        public string URLMaximaCard { get; set; }
        public string UsuarioMaximaCard { get; set; }
    }

    #endregion
}
