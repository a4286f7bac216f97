/*
 * Public contract for consigned card proposal services: the base proposal service plus a lookup of
 * the parcelado part by proposal number.
 */
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.Interfaces.Services
{
    public interface IPropostaCartaoConsignadoService : IPropostaService
    {
        IPropostaParcelado ConsultarPropostaParcelado(int pNumeroProposta);
    }
}
