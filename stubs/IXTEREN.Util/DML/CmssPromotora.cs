// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: the short record of a
// promoter (code, name, CNPJ) that its products list for one another.
using System;
using System.Collections.Generic;

namespace IXTEREN.Util.DML
{
    [Serializable]
    public class CmssPromotora
    {
        public int CodigoPromotora { get; set; }
        public string NomePromotora { get; set; }
        public string CNPJ { get; set; }
    }

    [Serializable]
    public class CmssPromotoras : List<CmssPromotora>
    {
        public CmssPromotoras() : base() { }
    }
}
