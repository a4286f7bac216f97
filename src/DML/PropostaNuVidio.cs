/*
 * Holds a proposal number with three string IDs, for an invite, a call and a customer, all null by
 * default.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe PropostaNuVidio

    [Serializable]
    public class PropostaNuVidio
    {
        public int NumeroProposta { get; set; }
        public string IDInvite { get; set; }
        public string IDCall { get; set; }
        public string IDCustomer { get; set; }
    }

    #endregion
}
