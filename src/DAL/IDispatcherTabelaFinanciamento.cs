/*
 * Declares the data-access contract for financing tables, implemented only inside this assembly.
 * It covers creating, changing and deleting a table, either by its id or by proposal type,
 * promoter and employer. Lookups return a single TabFin, a TabsFin set or a description string.
 */
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.DAL
{
    internal interface IDispatcherTabelaFinanciamento
    {
        void AlterarTabelaFinanciamento(int pIdTabela, string pCodigoTabela, string pNomeTabela, int pCodigoProduto, int pPrazo, double pCoeficiente, double pTaxa, double pValorTC, double pValorDespesas, int pCarencia, double pPorcentagemComissao, bool pIntegracaoOnline, TiposCartao.TipoFormalizacao pTipoFormalizacao, string pLoginUsuario);

        string ConsultarDescricaoTabela(int pIDTabela);

        TabsFin ConsultarListaTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador);

        /// <summary>
        /// Both ConsultarPrazoTabelasConsignado overloads take pTipoProposta last, while
        /// ConsultarListaTabelasFinanciamento takes it first, so positional arguments must follow
        /// each signature.
        /// </summary>
        TabsFin ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoProposta);

        TabsFin ConsultarPrazoTabelasConsignado(string pCodigoPromotora, int pCodigoEmpregador, string pCodigoTabela, int pTipoProposta, int pTipoProduto);

        TabFin ConsultarTabelaFinanciamento(int pID);

        TabsFin ConsultarTabelasFinanciamento(int pTipoProposta, string pCodigoPromotora, int pCodigoEmpregador);

        TabsFin ConsultarTabelasFinanciamento(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto, int pPrazo);

        TabsFin ConsultarTabelasFinanciamentoConsignado(string pCodigoPromotora, int pCodigoEmpregador, int pTipoDeProposta, int pTipoProduto);

        /// <summary>
        /// Here and in IncluirTabelaFinanciamento the promoter code is an int, while every lookup
        /// that takes one uses a string, so callers convert between the two.
        /// </summary>
        void ExcluirTabelaFinanciamento(int pTipoProposta, int pCodigoPromotora, int pCodigoEmpregador, string pLoginUsuario);

        void ExcluirTabelaFinanciamentoPorID(int pID, string pLoginUsuario);

        void IncluirTabelaFinanciamento(int pCodigoProduto, int pTipoProposta, int pCodigoPromotora, int pCodigoEmpregador, string pCodigoTabela, string pNomeTabela, int pPrazo, double pCoeficiente, double pTaxa, double pValorTC, double pValorDespesas, int pCarencia, double pPorcentagemComissao, bool pIntegracaoOnline, TiposCartao.TipoFormalizacao pTipoFormalizacao, string pLoginUsuario);
    }
}
