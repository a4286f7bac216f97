/*
 * Records one installment of a cession operation by forwarding every argument, in the same order,
 * to a dispatcher created for the call. Nothing is validated, converted or returned here, so the
 * argument order must match the dispatcher's signature exactly.
 */
using System;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.BLL.Interfaces;
using IXTEREN.Padrao.DML.TiposHistorico;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.Interfaces;
using IXTEREN.Cartao.Interfaces.Providers;
using IXTEREN.Padrao.HelpersFramework;

namespace IXTEREN.Cartao.BLL
{
    public class BoCessaoLecca
    {
        /// <summary>
        /// Both amounts are doubles and go through without rounding or range checks. The date and
        /// installment number are likewise not checked against each other.
        /// </summary>
        public void IncluirOperacaoCessaoLecca(string pCodigoRegistro, string pCodigoCliente, int pNumeroProposta, string pNumeroContrato, string pNumeroCessao,
                                              string pCPF, int pNumeroParcela, DateTime pDataParcela, double pValorParcela, double pSomaValorParcela)
        {
            DispatcherCessaoLecca dsp = new DispatcherCessaoLecca();
            dsp.IncluirOperacaoCessaoLecca(pCodigoRegistro, pCodigoCliente, pNumeroProposta, pNumeroContrato, pNumeroCessao, pCPF, pNumeroParcela, pDataParcela, pValorParcela, pSomaValorParcela);

        }




    }
}
