/*
 * Declares the report queries. Each returns an untyped DataSet, so callers read its tables and
 * columns by name, and a renamed column breaks them at run time. Most reports take the user's
 * login plus a start and end date. The interface has no access modifier, so it is internal to its
 * assembly.
 */
using System;
using System.Data;
using static IXTEREN.Cartao.DML.TiposCartao;
using static IXTEREN.Acesso.DML.TiposAcesso;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.DAL
{
    interface IDispatcherRelatorios
    {
        DataSet ObterDemonstrativoProposta(int pNumeroProposta, string pLogin, string pSiglaCliente);
        DataSet ObterOrigensCadastradas(string pLoginUsuario, TipoOrigem pTipoOrigem, int pCodigoOrigem);
        DataSet ObterPropostasCadastradas(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim);
        DataSet ObterRelatorioDeAtualizacaoCadastralCSV(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim);
        /// <summary>
        /// pEmpregadores is optional and defaults to an empty string, so calls written without it
        /// still compile. pTipoRelatorio is a free string chosen by the caller, not an enum, so the
        /// compiler does not check its value.
        /// </summary>
        DataSet ObterRelatorioDeComissoes(string pLoginUsuario, DateTime pDataIni, DateTime pDataFim
                                        , int pCodigoMatriz, int pCodigoPromotora, int pUsuarioCadastro
                                        , string pTipoRelatorio, string pEmpregadores = "");
        DataSet ObterRelatorioDeProducao(string pLoginUsuario
                         , TipoOrigem pTipoOrigem
                         , int pCodigoOrigem
                         , int pStatusOrigem
                         , DateTime pDataIni
                         , DateTime pDataFim
                         , int pTpData
                         , int pValorLiquidoSolicitado);
        /// <summary>
        /// Compared with ObterRelatorioDeProducao, this adds pCodigoEmpregador before the dates and
        /// drops pValorLiquidoSolicitado. Because the positions differ, argument lists cannot be
        /// copied positionally from one call to the other.
        /// </summary>
        DataSet ObterRelatorioDeProducaoAnalitico(string pLoginUsuario
                                                , TipoOrigem pTipoOrigem
                                                , int pCodigoOrigem
                                                , int pStatusOrigem
                                                , int pCodigoEmpregador
                                                , DateTime pDataIni
                                                , DateTime pDataFim
                                                , int pTpData);
        /// <summary>
        /// Filters by pCodigoMatriz instead of the TipoOrigem and pCodigoOrigem pair that
        /// ObterRelatorioDeProducaoAnalitico takes; the remaining filters keep the same order.
        /// </summary>
        DataSet ObterRelatorioDeProducaoAnaliticoCSV(string pLoginUsuario
                                                   , int pCodigoMatriz
                                                   , int pStatusOrigem
                                                   , int pCodigoEmpregador
                                                   , DateTime pDataIni
                                                   , DateTime pDataFim
                                                   , int pTpData);
        DataSet ObterRelatorioDeProducaoAtividade(string pLogin
                                           , int pCodigoEmpregador
                                           , int pCodigoPromotora
                                           , int pEsteira
                                           , string pAtividade
                                           , DateTime pDataIni
                                           , DateTime pDataFim
                                           , int pValorLiquidoSolicitado);
        /// <summary>
        /// Takes a reference date and two strings but no login. Among the reports here, only this
        /// one and ObterRelatorioTabelaFinanciamento take no login.
        /// </summary>
        DataSet ObterRelatorioLesteAnalitico(DateTime pDataReferencia
                                           , string pSitProp
                                           , string pCodConv);
        DataSet ObterRelatorioTabelaFinanciamento(DateTime pDataReferencia
                                                , int pCodigoPromotora
                                                , int pCodigoEmpregador);
    }
}
