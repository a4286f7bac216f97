/*
 * Wraps DispatcherAditivo to add, cancel and look up an addendum of a proposal, identified by
 * proposal number plus addendum type. Each call builds a fresh dispatcher and stamps its date with
 * DateTime.Today.
 */
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using System;
using TiposCartao = IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.BLL
{
    public class BoAditivo
    {
        public int IncluirAditivo(int pNumeroProposta, TiposCartao.TipoPropostaAditivo pTipoAditivo, int pCodigoUsuarioAdesao)
        {
            Aditivo aditivo = new Aditivo();
            aditivo.NumeroProposta = pNumeroProposta;
            aditivo.TipoAditivo = pTipoAditivo;
            aditivo.CodigoUsuarioAdesao = pCodigoUsuarioAdesao;
            // Only the date part is kept: the time is midnight of the current local day.
            aditivo.DataAdesao = DateTime.Today;
            return new DispatcherAditivo().IncluirAditivo(aditivo);
        }

        public void CancelarAditivo(int pNumeroProposta, TiposCartao.TipoPropostaAditivo pTipoAditivo, int pCodUsuCancel)
        {
            // The cancellation is dated with today's date and carries the cancelling user's code.
            new DispatcherAditivo().CancelarAditivo(pNumeroProposta, pTipoAditivo, pCodUsuCancel, DateTime.Today);
        }

        public Aditivo ConsultarAditivo(int pNumeroProposta, TiposCartao.TipoPropostaAditivo pTipoAditivo)
        {
            return new DispatcherAditivo().ConsultarAditivo(pNumeroProposta, pTipoAditivo);
        }
    }
}
