/*
 * A serializable holder for a single string, read and written through NomeBancoAvancard.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosAvancard

    [Serializable]
    public class ParametrosAvancard
    {
        public string NomeBancoAvancard { get; set; }
    }

    #endregion
}
