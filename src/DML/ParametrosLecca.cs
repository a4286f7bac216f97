/*
 * Two string settings for Lecca, an API URL and a token.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosLecca

    [Serializable]
    public class ParametrosLecca
    {
        public string URLApiLecca { get; set; }
        public string TokenLecca { get; set; }
    }

    #endregion
}
