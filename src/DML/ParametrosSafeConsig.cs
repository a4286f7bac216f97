/*
 * A serializable holder for a single string, URLSafeConsig.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosSafeConsig

    [Serializable]
    public class ParametrosSafeConsig
    {
        public string URLSafeConsig { get; set; }
    }

    #endregion
}
