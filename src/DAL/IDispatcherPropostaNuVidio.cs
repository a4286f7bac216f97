/*
 * Declares storage for three external identifiers per proposal (invite, call and customer): one
 * insert, two lookups and one update for each identifier.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using static IXTEREN.Padrao.DML.Tipos;
using IXTEREN.Cartao.Interfaces.Models;

namespace IXTEREN.Cartao.DAL
{
    public interface IDispatcherPropostaNuVidio
    {
        void IncluirPropostaNuVidio(int pNumeroProposta, string pIDInvite, string pIDCall, string pIDCustomer);
        PropostaNuVidio ConsultarPropostaNuVidio(int pNumeroProposta);
        /// <summary>
        /// Finds the record from the invite ID alone; it is the only lookup here not keyed by
        /// proposal number.
        /// </summary>
        PropostaNuVidio ConsultarPropostaNuVidioPorIDInvite(string pIDInvite);
        void AtualizarIDInvite(int pNumeroProposta, string pIDInvite);
        void AtualizarIDCall(int pNumeroProposta, string pIDCall);
        void AtualizarIDCustomer(int pNumeroProposta, string pIDCustomer);
    }
}
