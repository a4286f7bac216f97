using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosFormalizacaoDigital

    [Serializable]
    public class ParametrosFormalizacaoDigital
    {
        public string SenhaKapMug { get; set; }
        public string URLKapMug { get; set; }
        public string UsuarioKapMug { get; set; }
    }

    #endregion
}
