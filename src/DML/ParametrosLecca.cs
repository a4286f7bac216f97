using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosLecca

    [Serializable]
    public class ParametrosLecca
    {
        public string TokenLecca { get; set; }
        public string URLApiLecca { get; set; }
    }

    #endregion
}
