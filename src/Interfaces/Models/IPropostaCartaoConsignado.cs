/*
 * Extends the base proposal with a settable parcelado proposal and a read-only complementary
 * withdrawal amount.
 */
using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.Interfaces.Models
{
    public interface IPropostaCartaoConsignado : IBaseProposta
    {
        IPropostaParcelado PropostaParcelado { get; set; }

        double ValorSaqueComplementar { get; }
    }
}
