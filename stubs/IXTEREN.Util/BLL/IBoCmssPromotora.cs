// Stand-in for the maker's utility library IXTEREN.Util, which can't be had: the contract of a
// product that lists its active promoters for the others.
using IXTEREN.Util.DML;

namespace IXTEREN.Util.BLL
{
    public interface IBoCmssPromotora
    {
        CmssPromotoras ConsultarListaPromotoras();
    }
}
