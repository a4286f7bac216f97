/*
 * Holds web-service authorizer settings: three strings (URL, user, token) and
 * OperadorCertificadoWsAutorizador, a bool that defaults to false.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosWebServiceFuncao

    [Serializable]
    public class ParametrosWebServiceFuncao
    {
        public string URLWsAutorizador { get; set; }
        public string UsuarioWsAutorizador { get; set; }
        public string TokenWsAutorizador { get; set; }
        public bool OperadorCertificadoWsAutorizador { get; set; }
    }

    #endregion
}
