/*
 * Six BMP string settings: three URLs, one of them for reports, two token-related URLs, and two
 * separate client IDs, ClientIDBMP and ClientIDBMP2.
 */
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    #region Classe ParametrosBmp

    [Serializable]
    public class ParametrosBmp
    {
        public string URLBMP { get; set; }
        public string URLBMPReports { get; set; }
        public string ClientIDBMP { get; set; }
        public string ClientIDBMP2 { get; set; }
        public string URLJWTBMP { get; set; }
        public string URLTokenBMP { get; set; }
    }

    #endregion
}
