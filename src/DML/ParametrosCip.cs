/*
 * A serializable holder for a single string, URLApiCip.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosCip

    [Serializable]
    public class ParametrosCip
    {
        public string URLApiCip { get; set; }
    }

    #endregion
}
