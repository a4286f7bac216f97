/*
 * Declares the public storage operations for financing tables. These cover the table itself, its
 * rate bands by term, and the products, employers and promoters linked to it. They also cover
 * status changes, a synchronization call and lookups by ID, by code and by filters.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DAL
{
    public interface IDispatcherTabFin
    {
        void AlterarStatusTabelaFinanciamento(int pIDTabela, TipoSituacao pStatus
											, string pLoginUsuario
											, DateTime pDataAlteracao
											, string pObservacao
											, int pIDTrans);
		string ConsultarDescricaoTabela(int pIDTabela);
        TabsFin ConsultarListaTabsFin();
		List<TabFinEmpregadores> ConsultarTabelaFinanciamentoEmpregadores(string pTipoConsulta, int pCodigo);
		List<TabFinPromotoras> ConsultarTabelaFinanciamentoPromotoras(string pTipoConsulta, int pCodigo);
		TabFin ConsultarTabelaFinanciamento_Codigo(string pCodigoTabela);
		TabFin ConsultarTabelaFinanciamento_ID(int pIDTabela);
		TabsFin ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador);
		/// <summary>
		/// This overload puts the promoter code first and adds product type and term. Because the
		/// two overloads place int and string parameters in different positions, the compiler
		/// chooses between them by argument count and types.
		/// </summary>
		TabsFin ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto, int pPrazo);
		TabsFin ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto);
		TabsFin ConsultarTabFin_ListaPaginada(string pCodigoTabela, string pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TipoSituacao pStatus
											, TipoProposta pTipoProposta
											, int pStartRow, int pMaxRows, string pOrderByField, string pOrderByDirection);
		/// <summary>
		/// The count counterpart of the paged list: it takes the same filters and ordering
		/// arguments, without pStartRow and pMaxRows.
		/// </summary>
		int ConsultarTabFin_QtdListaPaginada(string pCodigoTabela, string pNomeTabela, int pCodigoPromotora, int pCodigoEmpregador, TipoSituacao pStatus
											, TipoProposta pTipoProposta
											, string pOrderByField, string pOrderByDirection);
		/// <summary>
		/// Takes the employer code before the table ID, while
		/// ExcluirTabelaFinanciamentoEmpregadores takes them the other way round. All three
		/// arguments are int, so a swap compiles and acts on the wrong pair.
		/// </summary>
		void ExcluirEmpregadorTabelaFinanciamento(int pCodigoEmpregador, int pIDTabela, int pIDTrans);
		/// <summary>
		/// The same reversed order applies here relative to ExcluirTabelaFinanciamentoPromotoras,
		/// which takes pIDTabela first.
		/// </summary>
		void ExcluirPromotorasTabelaFinanciamento(int pCodigoPromotora, int pIDTabela, int pIDTrans);
		void ExcluirTabelaFinanciamentoEmpregadores(int pIDTabela, int pCodigoEmpregador, int pIDTrans);
		void ExcluirTabelaFinanciamentoProduto(int pIDTabela);
		void ExcluirTabelaFinanciamentoPromotoras(int pIDTabela, int pCodigoPromotora, int pIdTrans);
		void ExcluirTabelaFinanciamentoTaxas(int pIDTabela);
		int IncluirTabelaFinanciamento(int pIDTabOriginal, string pCodigoTabela, string pNomeTabela, DateTime pDataVigenciaInicial, DateTime pDataVigenciaFinal, string pObservacao, string pNumeroCessao, string pLoginUsuario);
		void IncluirTabelaFinanciamentoEmpregador(int pIDTabela, int pCodigoEmpregador);
		void IncluirTabelaFinanciamentoProduto(int pIDTabela, TipoProposta pTipoProposta, int pCodigoProduto, TipoFormalizacao pTipoFormalizacao, double pPorcentagemMinimaTroco, double pValorMinimoTroco, string pPagamentoBoleto, int pQtdParcelasPagas);
		void IncluirTabelaFinanciamentoPromotora(int pIDTabela, int pCodigoPromotora);
		/// <summary>
		/// A band is bounded by pPrazoINI and pPrazoFIM. The rate, minimum withdrawal, commission
		/// percentage and two cessão rates are consecutive doubles, so their order must match the
		/// declaration exactly.
		/// </summary>
		void IncluirTabelaFinanciamentoTaxas(int pIDTabela, int pPrazoINI, int pPrazoFIM, double pTaxa, double pVlrMinSaque, double pPorcentagemComissao, double pTaxaCessao, double pTaxaCessao2);
        void SincronizarTabelaFinanciamento(int pIDTabela, string pLoginUsuario);
    }
    //-----------------------------------------------------------------
}
