/*
 * Records one installment of a cession operation. It sends the operation's identifiers, the CPF,
 * the installment number, date and value, and a summed value to a single insert procedure.
 */
using System;

namespace IXTEREN.Cartao.DAL
{
    internal class DispatcherCessaoLecca : DispatcherBaseJD, IDispatcherCessaoLecca
    {
        #region Constantes - Nome procedures
        private const string PROC_CESSAO_LECCA_INCLUIR = "IXTEREN_SP_CESSAO_LECCA_INCLUIR_V1";
        #endregion

        /// <summary>
        /// pValorParcela and pSomaValorParcela are separate doubles; the method passes both as
        /// given and computes nothing itself.
        /// </summary>
        public void IncluirOperacaoCessaoLecca(string pCodigoRegistro, string pCodigoCliente, int pNumeroProposta, string pNumeroContrato,
                                                       string pNumeroCessao, string pCPF, int pNumeroParcela, DateTime pDataParcela,
                                                       double pValorParcela, double pSomaValorParcela)
        {
            // Here the current local time comes first, unlike the other inserts where it comes
            // last, so the procedure's first parameter is the timestamp.
            object[] param = new object[] {
                                            DateTime.Now,
                                            pCodigoRegistro,
                                            pCodigoCliente,
                                            pNumeroProposta,
                                            pNumeroContrato,
                                            pNumeroCessao,
                                            pCPF,
                                            pNumeroParcela,
                                            pDataParcela,
                                            pValorParcela,
                                            pSomaValorParcela
                                          };

            // Chamar procedure inclusão
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_CESSAO_LECCA_INCLUIR, ref param);
        }
    }
}
