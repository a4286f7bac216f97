/*
 * Business-layer entry point for financing tables: lookups, paged search with a matching count,
 * status changes, CSV extraction, and the writes that replace a table's rates, products, promoters
 * and employers. Every method creates a fresh DispatcherTabFin and forwards its arguments, so the
 * class keeps no state between calls. The three multi-step writes enlist that dispatcher in a
 * DispatcherTransacionalIXTEREN, open the transaction, run a delete followed by per-item inserts,
 * and commit. Any exception inside their try blocks triggers a rollback and is rethrown as a plain
 * Exception whose message is a Portuguese prefix followed by the original message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using IXTEREN.Acesso.BLL;
using IXTEREN.Acesso.DML;
using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Declares no fields, so an instance can be created per request and its methods called in any
    /// order.
    /// </summary>
    public class BoTabFin : IExtrairDadosCSV
    {
        #region Métodos públicos da classe

        public TabFin ConsultarTabelaFinanciamento_ID(int pIDTabela)
        {
            var dsp = new DispatcherTabFin();

            return dsp.ConsultarTabelaFinanciamento_ID(pIDTabela);
        }

        public TabFin ConsultarTabelaFinanciamento_Codigo(string pCodigoTabela)
        {
            var dsp = new DispatcherTabFin();

            return dsp.ConsultarTabelaFinanciamento_Codigo(pCodigoTabela);
        }

        public string ConsultarDescricaoTabela(int pIDTabela)
        {
            var dsp = new DispatcherTabFin();

            return dsp.ConsultarDescricaoTabela(pIDTabela);
        }

        /// <summary>
        /// Creates a table and attaches its rates and products inside one transaction;
        /// pIDTabOriginal is forwarded to the dispatcher as given.
        /// </summary>
        public void IncluirTabelaFinanciamento(int pIDTabOriginal, string pCodigoTabela, string pNomeTabela,
            DateTime pDataVigenciaInicial, DateTime pDataVigenciaFinal, string pObservacao, string pNumeroCessao,
            List<TabFinTaxas> pTaxas, List<TabFinProduto> pProdutos, string pLoginUsuario)
        {
            var trans = new DispatcherTransacionalIXTEREN();
            var dspTabFin = new DispatcherTabFin();

            // Enlists dspTabFin before the transaction opens; every writing method here follows
            // the same order: add, BeginTrans, writes, then Commit or Rollback.
            trans.AddDispatcher(dspTabFin);

            trans.BeginTrans();

            try
            {
                // The code returned here, not pCodigoTabela or pIDTabOriginal, keys every later
                // delete and insert in this method.
                var CodigoNovaTabela = dspTabFin.IncluirTabelaFinanciamento(pIDTabOriginal, pCodigoTabela, pNomeTabela,
                    pDataVigenciaInicial, pDataVigenciaFinal, pObservacao, pNumeroCessao, pLoginUsuario);

                // The delete for the new code runs before the inserts, and then each item in
                // pTaxas is written with one insert, in list order, with its fields passed
                // unchanged.
                dspTabFin.ExcluirTabelaFinanciamentoTaxas(CodigoNovaTabela);

                // A null pTaxas or pProdutos throws NullReferenceException here; the catch then
                // rolls back and rethrows it with the wrapped message.
                pTaxas.ForEach(item =>
                    dspTabFin.IncluirTabelaFinanciamentoTaxas(CodigoNovaTabela, item.PrazoINI, item.PrazoFIM, item.Taxa,
                        item.VlrMinSaque, item.PorcentagemComissao, item.TaxaCessao, item.TaxaCessao2));

                dspTabFin.ExcluirTabelaFinanciamentoProduto(CodigoNovaTabela);

                pProdutos.ForEach(item => dspTabFin.IncluirTabelaFinanciamentoProduto(CodigoNovaTabela,
                    item.TipoProposta, item.CodigoProduto, item.TipoFormalizacao, item.PorcentagemMinimaValorLiberado,
                    item.ValorMinimoLiberado, item.PagamentoBoleto, item.QuantidadeParcelasPagas));

                // Reached only when every delete and insert above has returned without throwing.
                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                // Only the message text survives; the original exception is not attached as
                // InnerException, so its type and stack trace are not available to callers.
                throw new Exception("Erro na inclusão da Tabela de Financiamento: " + e.Message);
            }
        }

        /// <summary>
        /// Runs without a transaction: the extrato entry is written first, and its code is then
        /// passed to the status update.
        /// </summary>
        public void AlterarStatusTabelaFinanciamento(int pIDTabela, TiposCartao.TipoSituacao pStatus, string pLoginUsuario,
            DateTime pDataAlteracao, string pObservacao, string pIPlogado, int pCodigoUsuario)
        {
            var dsp = new DispatcherTabFin();
            var boExtratoTransacao = new BoExtratoTransacao(TiposAcesso.TipoProduto.Cartao);
            // For example, a returned code of 42 becomes the last argument of the status update
            // below, linking this change to that extrato entry.
            int codigoExtratoTransacao = boExtratoTransacao.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario,
                            TiposAcesso.RotinaTransacao.Tabela);

            dsp.AlterarStatusTabelaFinanciamento(pIDTabela, pStatus, pLoginUsuario, pDataAlteracao,
                pObservacao, codigoExtratoTransacao);
        }

        public TabsFin ConsultarTabFin_ListaPaginada(string pCodigoTabela, string pNomeTabela,
            int pCodigoPromotora, int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus,
            TiposCartao.TipoProposta pTipoProposta, int pStartRow, int pMaxRows,
            string pOrderByField, string pOrderByDirection)
        {
            var dsp = new DispatcherTabFin();

            // pStartRow and pMaxRows set the row window, and pOrderByField and pOrderByDirection
            // set the sort; none of them is checked here.
            return dsp.ConsultarTabFin_ListaPaginada(pCodigoTabela, pNomeTabela, pCodigoPromotora, pCodigoEmpregador,
                pStatus, pTipoProposta, pStartRow, pMaxRows, pOrderByField, pOrderByDirection);
        }

        /// <summary>
        /// Uses the same filters as ConsultarTabFin_ListaPaginada but without the row window.
        /// Passing the same filter values to both keeps the total consistent with the paged list.
        /// </summary>
        public int ConsultarTabFin_QtdListaPaginada(string pCodigoTabela, string pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TiposCartao.TipoSituacao pStatus, TiposCartao.TipoProposta pTipoProposta, string pOrderByField, string pOrderByDirection)
        {
            var dsp = new DispatcherTabFin();

            return dsp.ConsultarTabFin_QtdListaPaginada(pCodigoTabela, pNomeTabela, pCodigoPromotora, pCodigoEmpregador,
                pStatus, pTipoProposta, pOrderByField, pOrderByDirection);
        }

        public List<TabFinPromotoras> ConsultarTabelaFinanciamentoPromotoras(string pTipoConsulta, int pCodigo)
        {
            var dsp = new DispatcherTabFin();

            return dsp.ConsultarTabelaFinanciamentoPromotoras(pTipoConsulta, pCodigo);
        }

        /// <summary>
        /// Replaces the promoters linked to a table: one delete for pIDTabela, then one insert per
        /// item, all between BeginTrans and Commit.
        /// </summary>
        public void AtualizarListaPromotoras(int pIDTabela, List<TabFinPromotoras> pPromotoras, string pIPlogado, int pCodigoUsuario)
        {
            var dspTabFin = new DispatcherTabFin();
            var trans = new DispatcherTransacionalIXTEREN();

            trans.AddDispatcher(dspTabFin);

            trans.BeginTrans();

            try
            {
                var boExtratoTransacao = new BoExtratoTransacao(TiposAcesso.TipoProduto.Cartao);
                // The extrato entry is created inside the try, so a failure here also leads to the
                // rollback and the wrapped message. It is recorded under RotinaTransacao.Tabela.
                int codigoExtratoTransacao = boExtratoTransacao.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, TiposAcesso.RotinaTransacao.Tabela);

                // The extrato code goes only to the delete, not to the inserts. With an empty
                // pPromotoras, this delete is the only write that runs.
                dspTabFin.ExcluirTabelaFinanciamentoPromotoras(pIDTabela, 0, codigoExtratoTransacao);

                pPromotoras.ForEach(item => dspTabFin.IncluirTabelaFinanciamentoPromotora(pIDTabela,
                    item.CodigoPromotora));

                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Exception("Erro na atualização das Promotoras: " + e.Message);
            }
        }

        public List<TabFinEmpregadores> ConsultarTabelaFinanciamentoEmpregadores(string pTipoConsulta, int pCodigo)
        {
            var dsp = new DispatcherTabFin();

            return dsp.ConsultarTabelaFinanciamentoEmpregadores(pTipoConsulta, pCodigo);
        }

        /// <summary>
        /// Same flow as AtualizarListaPromotoras, applied to employers.
        /// </summary>
        public void AtualizarListaEmpregadores(int pIDTabela, List<TabFinEmpregadores> pEmpregadores, string pIPlogado, int pCodigoUsuario)
        {
            var dspTabFin = new DispatcherTabFin();
            var trans = new DispatcherTransacionalIXTEREN();

            trans.AddDispatcher(dspTabFin);

            trans.BeginTrans();

            try
            {
                var boExtratoTransacao = new BoExtratoTransacao(TiposAcesso.TipoProduto.Cartao);
                // Recorded under RotinaTransacao.Empregador, whereas the promoter update uses
                // RotinaTransacao.Tabela.
                int codigoExtratoTransacao = boExtratoTransacao.IncluirExtratoTransacao(pIPlogado, pCodigoUsuario, TiposAcesso.RotinaTransacao.Empregador);

                dspTabFin.ExcluirTabelaFinanciamentoEmpregadores(pIDTabela, 0, codigoExtratoTransacao);

                pEmpregadores.ForEach(item => dspTabFin.IncluirTabelaFinanciamentoEmpregador(pIDTabela,
                    item.CodigoEmpregador));

                trans.Commit();
            }
            catch (Exception e)
            {
                trans.Rollback();
                throw new Exception("Erro na atualização dos Empregadores: " + e.Message);
            }
        }

        /// <summary>
        /// Consulta as tabelas de financiamento disponíveis para o convênio
        /// </summary>
        /// <param name="pTipoProposta">TipoCartao.TipoProposta</param>
        /// <param name="pCodigoPromotora">CodigoPromotora</param>
        /// <param name="pCodigoEmpregador">CodigoEmpregador</param>
        /// <returns>TabsFin</returns>
        public TabsFin ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador)
        {
            var disp = new DispatcherTabFin();
            return disp.ConsultarTabelasFinanciamento(pTipoProposta, pCodigoPromotora, pCodigoEmpregador);
        }


        /// <summary>
        /// Consulta as tabelas de consignado disponíveis para o convênio
        /// </summary>
        /// <param name="pCodigoPromotora">CodigoPromotora</param>
        /// <param name="pCodigoEmpregador">CodigoEmpregador</param>
        /// <param name="pTipoDeProposta">TipoDeProposta</param>
        /// <param name="pTipoProduto">TipoProduto</param>
        /// <returns>TabsFin</returns>
        public TabsFin ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto)
        {
            var disp = new DispatcherTabFin();
            return disp.ConsultarTabelasFinanciamentoConsignado(pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto);
        }

        /// <summary>
        /// This overload differs from the earlier ConsultarTabelasFinanciamento in parameter order
        /// and types, and it adds pPrazo.
        /// </summary>
        public TabsFin ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto, int pPrazo)
        {
            var disp = new DispatcherTabFin();
            return disp.ConsultarTabelasFinanciamento(pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto, pPrazo);
        }

        /// <summary>
        /// Unlike the overloads above, the promoter code is an int here. The three optional filters
        /// default to 0 and are forwarded as given.
        /// </summary>
        public TabsFin ConsultarTabelasFinanciamentoDisponiveis(int pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta = 0, int pTipoProduto = 0, int pPrazo = 0)
        {
            return new DispatcherTabFin().ConsultarTabelasFinanciamentoDisponiveis(pCodigoPromotora, pCodigoEmpregador, pTipoDeProposta, pTipoProduto, pPrazo);
        }

        /// <summary>
        /// Still forwards to the dispatcher; the Obsolete attribute only steers callers toward the
        /// newer module named in its message.
        /// </summary>
        [Obsolete("Descontinuado! Favor utilizar o novo módulo de Tabelas!")]
        public void SincronizarTabelaFinanciamento(int pIDTabela, string pLoginUsuario)
        {
            var dsp = new DispatcherTabFin();
            dsp.SincronizarTabelaFinanciamento(pIDTabela, pLoginUsuario);
        }

        public TabsFin ConsultarListaTabsFin()
        {
            var dsp = new DispatcherTabFin();

            return dsp.ConsultarListaTabsFin();
        }

        /// <summary>
        /// Carrega os registros das tabelas TabFinProduto/TabFin em um DataSet para a geração do arquivo CSV.
        /// </summary>
        /// <param name="pLoginUsuario">Login usuario logado</param>
        public DataSet GetDataSetToCSV(string pLoginUsuario)
        {
            // pLoginUsuario is forwarded unchanged, and the DataSet is returned exactly as the
            // dispatcher builds it.
            DispatcherTabFin dsp = new DispatcherTabFin();

            return dsp.GetDataSetToCSV(pLoginUsuario);
        }

        #endregion Métodos públicos da classe
    }
}
