/*
 * Declares how one assignment record is stored per installment, with the client, proposal,
 * contract and CPF identifiers, the installment date and value, and a summed installment value.
 */
using System;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherCessaoLecca
    {
        void IncluirOperacaoCessaoLecca(string pCodigoRegistro,
            string pCodigoCliente,
            int pNumeroProposta,
            string pNumeroContrato,
            string pNumeroCessao,
            string pCPF,
            int pNumeroParcela,
            DateTime pDataParcela,
            double pValorParcela,
            double pSomaValorParcela);
    }
}
