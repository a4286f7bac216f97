/*
 * Three string settings, a URL, a user and a Senha, whose property names use KapMug rather than
 * the class name.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosFormalizacaoDigital

    [Serializable]
    public class ParametrosFormalizacaoDigital
    {
        public string URLKapMug { get; set; }
        public string UsuarioKapMug { get; set; }
        public string SenhaKapMug { get; set; }
    }

    #endregion
}
