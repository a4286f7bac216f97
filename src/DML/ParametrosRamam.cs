/*
 * Two string settings for Ramam, a URL and a token.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosRamam

    [Serializable]
    public class ParametrosRamam
    {
        public string UrlRamam { get; set; }
        public string TokenRamam { get; set; }
    }

    #endregion
}
