using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosVortx

    [Serializable]
    public class ParametrosVortx
    {
        public string TokenVortX { get; set; }
        public string URLApiVortX { get; set; }
    }

    #endregion
}
