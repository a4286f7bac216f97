/*
 * Two string settings for VortX, an API URL and a token.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosVortx

    [Serializable]
    public class ParametrosVortx
    {
        public string URLApiVortX { get; set; }
        public string TokenVortX { get; set; }
    }

    #endregion
}
