using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosZetra

    [Serializable]
    public class ParametrosZetra
    {
        public string SenhaZetra { get; set; }
        public string URLZetra { get; set; }
        public string UsuarioZetra { get; set; }
    }

    #endregion
}
