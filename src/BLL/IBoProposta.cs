/*
 * Declares the business-layer lookup of a proposal by its number.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.BLL
{
    public interface IBoProposta
    {
        Proposta ConsultarProposta(int numeroProposta);
    }
}
