using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosMonbank

    [Serializable]
    public class ParametrosMonbank
    {
        public string ApiKeyMonBank { get; set; }
        public string URLMonBank { get; set; }
    }

    #endregion
}
