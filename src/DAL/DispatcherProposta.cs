/*
 * Maps each proposal operation of the card and loan module onto one database procedure: every
 * method packs its arguments into a positional object array, in the order the procedure expects,
 * and hands it to the shared data-access helper. Writes and calls that return a single value go
 * through ExecutarRequisicao, with the array passed by ref so values written back can be read from
 * its last slot; listings go through ObterRegistros and come back as a DataSet. Read methods turn
 * rows into model objects through the private PreencherDataSet mappers, and the fuller reads then
 * issue further queries for installment, transfer, refinancing and insurance details. The class
 * declares no fields besides the procedure-name constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.Interfaces.Models;
using static IXTEREN.Padrao.DML.Tipos;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util;
using IXTEREN.Util.DAL;
using IXTEREN.Util.Tipos;

namespace IXTEREN.Cartao.DAL
{
    /// <summary>
    /// Internal, so only code in its own assembly can name it; every public member below is a
    /// single round trip or a short chain of round trips to the database, with no caching between
    /// calls.
    /// </summary>
    internal class DispatcherProposta : DispatcherBaseJD, IDispatcherProposta
    {
        /// <summary>
        /// Each constant names a database procedure that is called positionally, so the object
        /// array built for it below must match that procedure's parameter list in count and order.
        /// Pointing a constant at another procedure without reshaping the matching array shifts
        /// every value into the wrong parameter.
        /// </summary>
        private const string PROC_PROPOSTA_INCLUIR = "IXTEREN_SP_PROPOSTA_INCLUIR_V18";
        private const string PROC_PROPOSTA_SEGURO_INCLUIR = "IXTEREN_SP_PROPOSTA_SEGURO_INCLUIR_V1";
        private const string PROC_PROPOSTA_PARCELADO_INCLUIR = "IXTEREN_SP_PROPOSTA_PARCELADO_INCLUIR_V8";
        private const string PROC_PROPOSTA_ATUALIZAR_LIMITES = "IXTEREN_SP_PROPOSTA_ATUALIZAR_LIMITES_V2";
        private const string PROC_PROPOSTA_ATUALIZAR_ORIGENS = "IXTEREN_SP_PROPOSTA_ATUALIZAR_ORIGENS";
        private const string PROC_PROPOSTA_ATUALIZAR_ORIGENS_LOTE = "IXTEREN_SP_PROPOSTA_ATUALIZAR_ORIGENS_LOTE_V1";
        private const string PROC_PROPOSTA_ATUALIZAR_FORMALIZACAO = "IXTEREN_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO";
        private const string PROC_PROPOSTA_ATUALIZAR_IDFORMALIZACAO = "IXTEREN_SP_PROPOSTA_ATUALIZAR_IDFORMALIZACAO_V1";
        private const string PROC_PROPOSTA_ATUALIZAR_IDCERQ = "IXTEREN_SP_PROPOSTA_ATUALIZAR_IDCERQ";
        private const string PROC_PROPOSTA_ATUALIZAR_NRCARTAO = "IXTEREN_SP_PROPOSTA_ATUALIZAR_NRCARTAO";
        private const string PROC_PROPOSTA_ATUALIZAR_IDEXT = "IXTEREN_SP_PROPOSTA_ATUALIZAR_IDEXT_V2";
        private const string PROC_PROPOSTA_DTBASE_ATUALIZAR = "IXTEREN_SP_PROPOSTA_DTBASE_ATUALIZAR";
        private const string PROC_PROPOSTA_PARCELADO_ATUALIZAR = "IXTEREN_SP_PROPOSTA_PARCELADO_ATUALIZAR_V7";

        /// <summary>
        /// Query procedures, plus the per-field updates and the sub-record inserts for workflow
        /// steps, documents, addresses and beneficiaries. The workflow search and the risk query
        /// each serve both a row listing and a count, chosen by an 'N' or 'S' value the caller
        /// places in the array.
        /// </summary>
        private const string PROC_PROPOSTA_CONSULTAR_AJUDA = "IXTEREN_SP_PROPOSTA_CONSULTAR_AJUDA_V3";
        private const string PROC_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO = "IXTEREN_SP_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO_V22";
        private const string PROC_PROPOSTA_VINCULARCLIENTE = "IXTEREN_SP_PROPOSTA_VINCULAR_CLIENTE";
        private const string PROC_PROPOSTA_ATUALIZAR_NROPER = "IXTEREN_SP_PROPOSTA_ATUALIZAR_NROPER_V2";
        private const string PROC_PROPOSTA_ATUALIZAR_NROPEREXT = "IXTEREN_SP_PROPOSTA_ATUALIZAR_NROPEREXT_V2";
        private const string PROC_PROPOSTA_ATUALIZAR_NRLOTE = "IXTEREN_SP_PROPOSTA_ATUALIZAR_NRLOTE";
        private const string PROC_PROPOSTA_ATUALIZAR_OPERCONS = "IXTEREN_SP_PROPOSTA_ATUALIZAR_OPERCONS_V2";
        private const string PROC_PROPOSTA_ATUALIZAR_URLCCB = "IXTEREN_SP_PROPOSTA_ATUALIZAR_URLCCB_V3";
        private const string PROC_PROPOSTA_ATUALIZAR_URLCCB2 = "IXTEREN_SP_PROPOSTA_ATUALIZAR_URLCCB2_V2";
        private const string PROC_PROPOSTA_ATUALIZAR_ADE = "IXTEREN_SP_PROPOSTA_ATUALIZAR_ADE_V2";
        private const string PROC_PROPOSTA_ATUALIZAR_SEGURO = "IXTEREN_SP_PROPOSTA_ATUALIZAR_SEGURO";
        private const string PROC_PROPOSTA_ATUALIZAR_CODCONVEMPR = "IXTEREN_SP_PROPOSTA_ATUALIZAR_CODCONVEMPR";
        private const string PROC_PROPOSTA_ATUALIZAR_IDCCB = "IXTEREN_SP_PROPOSTA_ATUALIZAR_IDCCB_V1";
        private const string PROC_PROPOSTA_CARTAO_INCLUIR = "IXTEREN_SP_PROPOSTA_CARTAO_INCLUIR_V1";
        private const string PROC_PROPOSTA_CARTAO_CONSULTAR = "IXTEREN_SP_PROPOSTA_CARTAO_CONSULTAR";
        private const string PROC_PROPOSTA_OBSERVACAO_INCLUIR = "IXTEREN_SP_PROPOSTA_OBSERVACAO_INCLUIR";
        private const string PROC_PROPOSTA_OBSERVACAO_CONSULTAR = "IXTEREN_SP_PROPOSTA_OBSERVACAO_CONSULTAR";
        private const string PROC_PROPOSTA_ESTEIRA_INCLUIR = "IXTEREN_SP_PROPOSTA_ESTEIRA_INCLUIR_V6";
        private const string PROC_PROPOSTA_ESTEIRA_CONSULTAR = "IXTEREN_SP_PROPOSTA_ESTEIRA_CONSULTAR_V6";
        private const string PROC_PROPOSTA_ESTEIRA_RETORNARFLUXO = "IXTEREN_SP_PROPOSTA_ESTEIRA_RETORNARFLUXO_V5";
        private const string PROC_PROPOSTA_ESTEIRA_APROVAR = "IXTEREN_SP_PROPOSTA_ESTEIRA_APROVAR_V5";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_V20";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDFORMALIZACAO = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_IDFORMALIZACAO_V2";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V14";
        private const string PROC_PROPOSTA_CONSULTAR_USUARIO = "IXTEREN_SP_PROPOSTA_CONSULTAR_USUARIO_V23";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_CONTRATO = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_CONTRATO_V20";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDEXT = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_IDEXT_V16";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDCCB = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_IDCCB_V1";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDORIGINADOR = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_IDORIGINADOR_V2";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_CPF = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_CPF_V17";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRLOTE = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_NRLOTE_V13";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRCARTAO = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_NRCARTAO_V8";
        private const string PROC_PROPOSTA_SEGURO_CONSULTAR = "IXTEREN_SP_PROPOSTA_SEGURO_CONSULTAR_V1";
        private const string PROC_PROPOSTA_PARCELADO_CONSULTAR = "IXTEREN_SP_PROPOSTA_PARCELADO_CONSULTAR_V6";
        private const string PROC_PROPOSTA_DOCUMENTOS_CONSULTAR = "IXTEREN_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_V3";
        private const string PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO = "IXTEREN_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO_V4";
        private const string PROC_PROPOSTA_DOCUMENTOS_INCLUIR = "IXTEREN_SP_PROPOSTA_DOCUMENTOS_INCLUIR_V3";
        private const string PROC_PROPOSTA_DOCUMENTOS_EXCLUIR = "IXTEREN_SP_PROPOSTA_DOCUMENTOS_EXCLUIR";
        private const string PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_PARAMETROS = "IXTEREN_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_PARAMETROS_V7";
        private const string PROC_PROPOSTA_ENDERECO_INCLUIR = "IXTEREN_SP_PROPOSTA_ENDERECOINCLUIR_V2";
        private const string PROC_PROPOSTA_ENDERECO_CONSULTAR = "IXTEREN_SP_PROPOSTA_ENDERECO_CONSULTAR";
        private const string PROC_PROPOSTA_ENDERECO_ALTERAR = "IXTEREN_SP_PROPOSTA_ENDERECO_ALTERAR_V2";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_V6";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_NSU = "IXTEREN_SP_PROPOSTA_BENEFICIARIO_CONSULTAR_NSU_V3";
        private const string PROC_PROPOSTA_BENEFICIARIO_ALTERAR = "IXTEREN_SP_PROPOSTA_BENEFICIARIO_ALTERAR_V3";
        private const string PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_NSU = "IXTEREN_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_NSU_V2";
        private const string PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_DTLIB = "IXTEREN_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_DTLIB_V3";
        private const string PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_LIBERACAO = "IXTEREN_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_LIBERACAO_V1";
        private const string PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_IDEXT = "IXTEREN_SP_PROPOSTA_BENEFICIARIO_ATUALIZAR_IDEXT_V1";

        /// <summary>
        /// Transfer rows for debt-purchase proposals: read by ConsultarPropostaTransfer and written
        /// by the three DadosTransf methods.
        /// </summary>
        private const string PROC_PROPOSTA_TRANSF_CONSULTAR = "IXTEREN_SP_PROPOSTA_TRANSFER_CONSULTAR_V4";
        private const string PROC_PROPOSTA_TRANSF_INCLUIR = "IXTEREN_SP_PROPOSTA_TRANSFER_INCLUIR_V3";
        private const string PROC_PROPOSTA_TRANSF_ALTERAR = "IXTEREN_SP_PROPOSTA_TRANSFER_ALTERAR_V1";
        private const string PROC_PROPOSTA_TRANSF_EXCLUIR = "IXTEREN_SP_PROPOSTA_TRANSFER_EXCLUIR_V3";

        /// <summary>
        /// Lock rows that tie a proposal to a user login and workflow activity; written by
        /// IncluirBloqueioProposta, removed by ExcluirBloqueioProposta, listed by
        /// ConsultarBloqueioProposta.
        /// </summary>
        private const string PROC_PROPOSTA_BLOQUEIO_CONSULTAR = "IXTEREN_SP_PROPOSTA_BLOQUEIO_CONSULTAR";
        private const string PROC_PROPOSTA_BLOQUEIO_INCLUIR = "IXTEREN_SP_PROPOSTA_BLOQUEIO_INCLUIR";
        private const string PROC_PROPOSTA_BLOQUEIO_EXCLUIR = "IXTEREN_SP_PROPOSTA_BLOQUEIO_EXCLUIR_V2";

        /// <summary>
        /// Refinancing header per refinanced contract; its installments use the two REFIN_PARCELAS
        /// procedures declared just below.
        /// </summary>
        private const string PROC_PROPOSTA_REFIN_INCLUIR = "IXTEREN_SP_CARTAO_RPOPOSTA_REFIN_INC_V4";
        private const string PROC_PROPOSTA_REFIN_CONSULTAR = "IXTEREN_SP_PROPOSTA_REFIN_CONSULTAR_V3";

        private const string PROC_PROPOSTA_PARCELAS_CONSULTAR = "IXTEREN_SP_PROPOSTA_PARCELAS_CONSULTAR_V2";

        private const string PROC_PROPOSTA_REFIN_PARCELAS_INCLUIR = "IXTEREN_SP_PROPOSTA_REFIN_PARCELAS_INCLUIR_V2";
        private const string PROC_PROPOSTA_REFIN_PARCELAS_CONSULTAR = "IXTEREN_SP_PROPOSTA_REFIN_PARCELAS_CONSULTAR_V1";

        /// <summary>
        /// Change history, then the three back-office integration calls, each sent with the
        /// proposal number, the user and the current time.
        /// </summary>
        private const string PROC_PROPOSTA_HISTORICO_CONSULTAR = "IXTEREN_SP_PROPOSTA_HISTORICO_CONSULTAR_V2";
        private const string PROC_PROPOSTA_INTEGRACAO_BACKOFFICE = "IXTEREN_SP_PROPOSTA_INTEGRACAO_BACKOFFICE_V31";
        private const string PROC_PROPOSTA_INTEGRACAO_SEGURO_BACKOFFICE = "IXTEREN_SP_PROPOSTA_INTEGRACAO_SEGURO_BACKOFFICE_V7";
        private const string PROC_PROPOSTA_INTEGRACAO_SEGURO_PRESTAMISTA_BACKOFFICE = "IXTEREN_SP_PROPOSTA_INTEGRACAO_PRESTAMISTA_BACKOFFICE_V11";

        /// <summary>
        /// Installment rows and payment-release rows of a proposal.
        /// </summary>
        private const string PROC_PROPOSTA_PARCELAS_INCLUIR = "IXTEREN_SP_PROPOSTA_PARCELAS_INCLUIR_V2";
        private const string PROC_PROPOSTA_PARCELAS_EXCLUIR = "IXTEREN_SP_PROPOSTA_PARCELAS_EXCLUIR";
        private const string PROC_PROPOSTA_LIBERACAO_INCLUIR = "IXTEREN_SP_PROPOSTA_LIBERACAO_INCLUIR";
        private const string PROC_PROPOSTA_LIBERACAO_ATUALIZAR = "IXTEREN_SP_PROPOSTA_LIBERACAO_ATUALIZAR";

        /// <summary>
        /// Split beneficiaries, the risk query, and the formalization URL and document procedures.
        /// </summary>
        private const string PROC_PROPOSTA_SPLIT_INCLUIR = "IXTEREN_SP_PROPOSTA_SPLIT_INCLUIR_V4";
        private const string PROC_PROPOSTA_SPLIT_CONSULTAR = "IXTEREN_SP_PROPOSTA_SPLIT_CONSULTAR";
        private const string PROC_PROPOSTA_PROPOSTA_RISCO = "IXTEREN_SP_PROPOSTA_RISCO_V1";
        private const string PROC_PROPOSTA_ATUALIZAR_URLFORMALIZ = "IXTEREN_SP_PROPOSTA_ATUALIZAR_URLFORMALIZ";
        private const string PROC_PROPOSTA_INCLUIR_FORMALIZACAO_DOCUMENTOS = "IXTEREN_SP_PROPOSTA_INC_FORMALIZACAO_DOCS";
        private const string PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS = "IXTEREN_SP_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_V1";
        private const string PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_PELA_CHAVE = "IXTEREN_SP_PROP_UPD_RECEIVE_DOCS_FORMALIZACAO";
        private const string PROC_PROPOSTA_ATUALIZA_DOCUMENTOS_FORMALIZACAO_RECEBIDOS = "IXTEREN_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO_RECEBIDOS";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_ANDAMENTO_CPF = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_ANDAMENTO_CPF_V4";
        private const string PROC_PROPOSTA_CONSULTAR_PROPOSTA_INTEGRADA = "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_INTEGRADA_V1";
        private const string PROC_PROPOSTA_CONSULTAR_SEGURO_PROPINTEGRADA = "IXTEREN_SP_PROPOSTA_CONSULTAR_SEGURO_PROPINTEGRADA_V1";

        /// <summary>
        /// External card, account, payment and signature records linked to a proposal by its
        /// number.
        /// </summary>
        private const string PROC_PROPOSTA_CARTAO_DOCK_CONSULTAR = "IXTEREN_SP_PROPOSTA_CARTAO_DOCK_CONSULTAR_V1";
        private const string PROC_PROPOSTA_CARTAO_DOCK_INCLUIR = "IXTEREN_SP_PROPOSTA_CARTAO_DOCK_INCLUIR_V3";
        private const string PROC_PROPOSTA_CARTAO_DOCK_ATUALIZAR = "IXTEREN_SP_PROPOSTA_CARTAO_DOCK_ATUALIZAR_V1";
        private const string PROC_PROPOSTA_CARTAO_CONTA_DOCK_ATUALIZAR = "IXTEREN_SP_PROPOSTA_CARTAO_CONTA_DOCK_ATUALIZAR_V1";
        private const string PROC_PROPOSTA_ASSINATURA_UNICO_LIMPAR = "IXTEREN_SP_PROPOSTA_ASSINATURA_UNICO_LIMPAR_V1";
        private const string PROC_PROPOSTA_ASSINATURA_UNICO_CONSULTAR = "IXTEREN_SP_PROPOSTA_ASSINATURA_UNICO_CONSULTAR_V1";
        private const string PROC_PROPOSTA_ASSINATURA_UNICO_INCLUIR = "IXTEREN_SP_PROPOSTA_ASSINATURA_UNICO_INCLUIR_V1";
        private const string PROC_PROPOSTA_CARTAO_AARIN_INCLUIR = "IXTEREN_SP_PROPOSTA_AARIN_INCLUIR_V2";
        private const string PROC_PROPOSTA_CARTAO_AARIN_ATUALIZAR = "IXTEREN_SP_PROPOSTA_AARIN_ATUALIZAR_V1";
        private const string PROC_PROPOSTA_CARTAO_AARIN_STATUS_CONTA_ATUALIZAR = "IXTEREN_SP_PROPOSTA_AARIN_STATUS_CONTA_ATUALIZAR_V1";
        private const string PROC_PROPOSTA_CARTAO_AARIN_CONSULTAR = "IXTEREN_SP_PROPOSTA_AARIN_CONSULTAR_V1";
        private const string PROC_PROPOSTA_CARTAO_AARIN_CONSULTAR_ID = "IXTEREN_SP_PROPOSTA_AARIN_CONSULTAR_ID_V1";
        private const string PROC_PROPOSTA_CARTAO_AARIN_PGTO_INCLUIR = "IXTEREN_SP_PROPOSTA_AARIN_PAGTO_INCLUIR_V1";
        private const string PROC_PROPOSTA_CARTAO_AARIN_PGTO_ATUALIZAR = "IXTEREN_SP_PROPOSTA_AARIN_PAGTO_ATUALIZAR_V1";

        /// <summary>
        /// Creates the proposal row and returns the number the procedure generates for it. The
        /// array follows the procedure's order, not the signature's: pValorMargem, for instance,
        /// goes after pCodigoUsuario and the DateTime.Now registration stamp, and pIdOriginador and
        /// the refinancing flag come after the financial history code.
        /// </summary>
        public int IncluirProposta(TiposCartao.TipoProposta pTipoProposta, int pCodigoCliente, TipoBeneficiarioProposta pTipoBeneficiarioProposta,
                                   DateTime pDataBase, double pValorSolicitado, double pValorIOF, double pValorFinanciado, int pQtdParcelas, double pValorParcela,
                                   double pValorBruto, double pValorLiquidoCliente, double pValorCompra, double pValorRefin, double pValorAnuidade,
                                   double pValorSaqueComplementar, double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo,
                                   double pValorLimiteSaqueComplementar, double pValorLimiteCompra, double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM,
                                   double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, string pCodigoMatriz,
                                   string pCodigoPromotora, string pCodigoGerente, string pCodigoOperador, string pCodigoLoja, int pCodigoEmpregador,
                                   int pCodigoOrgao, int pCodigoSindicato, int pCodigoTabelaFinanciamento, DateTime pData1Vcto, DateTime pDataUltVcto,
                                   string pNumeroContrato, int pCodigoProponente, string pNumeroCartao, int pNumeroLote, string pOrigemProposta,
                                   bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro, double pValorMargem,
                                   int pCodigoUsuario, int pHistoricoFinanceiro, string pIdOriginador, bool isRefinParcelasVencidas = false)
        {
            // Code strings are trimmed with ?.Trim(), so " 0012 " is sent as "0012" and a null
            // stays null instead of throwing; the insurance choice travels as "S" or "N". The
            // final 0 is the slot the procedure fills with the new proposal number.
            object[] prms = {
                                pTipoProposta.ToIndex(), pCodigoCliente, pTipoBeneficiarioProposta.ToDefaultValue(), pDataBase, pValorSolicitado, pValorIOF, pValorFinanciado,
                                pQtdParcelas, pValorParcela, pValorBruto, pValorLiquidoCliente, pValorCompra, pValorRefin, pValorAnuidade,
                                pValorSaqueComplementar, pValorSaqueRotativo, pValorTarifa, pValorLimiteSaqueRotativo, pValorLimiteSaqueComplementar,
                                pValorLimiteCompra, pTaxaCLAM, pTaxaCLAA, pTaxaAPAM, pTaxaAPAA, pTaxaNOMAM, pTaxaNOMAA, pTaxaCETAM, pTaxaCETAA, pCodigoMatriz?.Trim(),
                                pCodigoPromotora?.Trim(), pCodigoGerente?.Trim(), pCodigoOperador?.Trim(), pCodigoLoja?.Trim(), pCodigoEmpregador, pCodigoOrgao, pCodigoSindicato,
                                pCodigoTabelaFinanciamento, pData1Vcto, pDataUltVcto, pNumeroContrato?.Trim(), pCodigoProponente, pNumeroCartao?.Trim(), pNumeroLote,
                                pOrigemProposta?.Trim(),
                                pContratouSeguro ? "S" : "N", pValorSegurado, pValorSeguro, pIOFSeguro, pCodigoUsuario, DateTime.Now, pValorMargem, pHistoricoFinanceiro, pIdOriginador, isRefinParcelasVencidas, 0
                            };

            // The result of TratarValoresNulos replaces prms, so the array sent, and the trailing
            // slot read afterwards, is the one it returns.
            prms = TratarValoresNulos(prms);

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_INCLUIR, ref prms);

            // Because prms is passed by ref, the helper can hand back what the procedure wrote;
            // the last element is converted to the new proposal number, which the other methods in
            // this class take as pNumeroProposta.
            return (Convert.ToInt32(prms[prms.Length - 1]));
        }

        /// <summary>
        /// Stores the installment-loan terms for a proposal identified by pNumeroProposta. Unlike
        /// IncluirProposta, the array is sent without TratarValoresNulos and without a timestamp,
        /// and it carries both the monthly and annual rate sets plus the simulation type, simulated
        /// value and simulated grace period.
        /// </summary>
        public void IncluirPropostaParcelado(int pNumeroProposta, double pValorSolicitado, double pValorIOF, double pValorFinanciado, int pQtdParcelas, double pValorParcela, double pValorBruto,
                                             double pValorTC, double pValorLiquidoCliente, DateTime pData1Vcto, DateTime pDataUltVcto, double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM,
                                             double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA, int pCodigoTabelaFinanciamento, int pTipoCalculoSimulacao, double pValorSimulado,
                                             int pCarenciaSimulada)
        {
            object[] prms = {
                                pNumeroProposta, pValorSolicitado, pValorIOF, pValorFinanciado, pQtdParcelas ,pValorParcela,
                                pValorBruto, pValorTC, pValorLiquidoCliente, pData1Vcto, pDataUltVcto , pTaxaCLAM,
                                pTaxaCLAA, pTaxaAPAM, pTaxaAPAA, pTaxaNOMAM, pTaxaNOMAA, pTaxaCETAM, pTaxaCETAA,
                                pCodigoTabelaFinanciamento, pTipoCalculoSimulacao, pValorSimulado, pCarenciaSimulada
                            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_PARCELADO_INCLUIR, ref prms);
        }

        /// <summary>
        /// Saves the insurance product chosen for the proposal; a null pProdutoSeguro throws
        /// NullReferenceException while the array is built, before any database call.
        /// ConsultarProdutoSeguro reads the same three fields back.
        /// </summary>
        public void IncluirPropostaSeguro(int pNumeroProposta, ProdutoSeguro pProdutoSeguro)
        {
            object[] prms = {
                                pNumeroProposta, pProdutoSeguro.ValorSeguro, pProdutoSeguro.Recorrencia, pProdutoSeguro.Abatimento
                            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_SEGURO_INCLUIR, ref prms);
        }

        /// <summary>
        /// Forwards to the internal overload with pPreservarCondicoes set to false, so calls made
        /// through this form never send the preserve flag. pValorSimulado and pCarenciaSimulada
        /// fall back to 0 when the caller omits them.
        /// </summary>
        public void AtualizarPropostaParcelado(int pNumeroProposta, int pIDTabela, double pValorSolicitado, double pValorIOF, double pValorFinanciado,
                                               double pValorLiquidoCliente, int pQuantidadeParcelas, double pValorParcela, double pValorBruto,
                                               double pValorTC, double pTaxaCLAA, double pTaxaAPAA, double pTaxaNOMAA, double pTaxaCETAA,
                                               DateTime pData1Vcto, DateTime pDataUltVcto, double pValorSimulado = 0, int pCarenciaSimulada = 0)
        {
            AtualizarPropostaParcelado(pNumeroProposta, pIDTabela, pValorSolicitado, pValorIOF, pValorFinanciado, pValorLiquidoCliente, pQuantidadeParcelas, pValorParcela, pValorBruto,
                                       pValorTC, pTaxaCLAA, pTaxaAPAA, pTaxaNOMAA, pTaxaCETAA, pData1Vcto, pDataUltVcto, pValorSimulado, pCarenciaSimulada, false);
        }

        /// <summary>
        /// Rewrites the installment terms of an existing proposal. Only the annual rates are sent
        /// here, and DateTime.Now is placed seventeenth, between the last due date and the
        /// simulated value, as the change time.
        /// </summary>
        internal void AtualizarPropostaParcelado(int pNumeroProposta, int pIDTabela, double pValorSolicitado, double pValorIOF, double pValorFinanciado,
                                               double pValorLiquidoCliente, int pQuantidadeParcelas, double pValorParcela, double pValorBruto,
                                               double pValorTC, double pTaxaCLAA, double pTaxaAPAA, double pTaxaNOMAA, double pTaxaCETAA,
                                               DateTime pData1Vcto, DateTime pDataUltVcto, double pValorSimulado, int pCarenciaSimulada, bool pPreservarCondicoes)
        {
            object[] prms = {
                                pNumeroProposta, pIDTabela, pValorSolicitado, pValorIOF, pValorFinanciado, pValorLiquidoCliente, pQuantidadeParcelas ,pValorParcela,
                                pValorBruto, pValorTC, pTaxaCLAA, pTaxaAPAA, pTaxaNOMAA, pTaxaCETAA, pData1Vcto, pDataUltVcto , DateTime.Now, pValorSimulado, pCarenciaSimulada
                            };

            // With the flag off the array holds 19 values; with it on, "S" is appended as a 20th.
            // Arrays cannot grow, so Concat builds a new one and prms is reassigned before it is
            // passed by ref.
            if (pPreservarCondicoes)
            {
                prms = prms.Concat(new object[] { "S" }).ToArray();
            }

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_PARCELADO_ATUALIZAR, ref prms);

        }

        /// <summary>
        /// The card record is keyed by the proposal number alone; nothing else about the card is
        /// passed from here.
        /// </summary>
        public void IncluirCartaoProposta(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_INCLUIR, ref prms);
        }

        /// <summary>
        /// Overwrites the amounts and limits first sent by IncluirProposta, such as the revolving
        /// and complementary withdrawal limits and the purchase limit. pCodigoUsuario and
        /// DateTime.Now go last as the author and time of the change.
        /// </summary>
        public void AtualizarLimitesProposta(int pNumeroProposta, double pValorSolicitado, double pValorParcela, double pValorAnuidade, double pValorSaqueComplementar,
                                             double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar,
                                             double pValorLimiteCompra, int pCodigoUsuario)
        {
            object[] prms = {
                                pNumeroProposta, pValorSolicitado, pValorParcela, pValorAnuidade, pValorSaqueComplementar, pValorSaqueRotativo , pValorTarifa, pValorLimiteSaqueRotativo,
                                pValorLimiteSaqueComplementar, pValorLimiteCompra, pCodigoUsuario, DateTime.Now
                            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_LIMITES, ref prms);
        }

        /// <summary>
        /// Changes only the base date; the other fields stored for the proposal are not part of
        /// this call.
        /// </summary>
        public void AtualizarPropostaDataBase(int pNumeroProposta, DateTime pDataBase)
        {
            object[] prms = { pNumeroProposta, pDataBase };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_DTBASE_ATUALIZAR, ref prms);
        }

        /// <summary>
        /// Uses the named-parameter form of ExecutarRequisicao: the names, values, DbTypes and
        /// directions arrays are matched by index, so all four need five entries in the same order.
        /// The internal flag is written as 1 or 0, which PreencherDataSetPropostaObservacao turns
        /// back into ObservacaoInterna by testing for a value above 0.
        /// </summary>
        public void IncluirObservacaoProposta(int pNumeroProposta, string pObservacao, int pCodigoUsuario, bool pObservacaoInterna)
        {
            string[] parameterList = { "@NRPROP", "@OBS", "@USUCAD", "@VISUOBS", "@DATAEHORA" };
            object[] objectList = { pNumeroProposta, pObservacao, pCodigoUsuario, pObservacaoInterna ? 1 : 0, DateTime.Now };


            // The timestamp is declared as DbType.Date, the date-only type, whereas the positional
            // calls elsewhere pass DateTime.Now without a declared type.
            DbType[] typeList = { DbType.Int32, DbType.String, DbType.Int32, DbType.Int32, DbType.Date };
            ParameterDirection[] directionList = { ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input, ParameterDirection.Input };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_OBSERVACAO_INCLUIR, parameterList, ref objectList, typeList, directionList);
        }

        /// <summary>
        /// Appends a workflow step holding situation, refusal reason code, user, activity number,
        /// action and process. The three enums are turned into their stored codes through
        /// ToDefaultValue and the TiposCartao converters, and the step is stamped with
        /// DateTime.Now.
        /// </summary>
        public void IncluirEsteiraProposta(int pNumeroProposta, TiposCartao.TipoSituacaoProposta pTipoSituacaoProposta, int pCodigoMotivo, int pCodigoUsuario, int pNumeroAtividade, TiposCartao.TipoAcaoEsteira pAcao, TiposCartao.ProcessoEsteira pProcessoEsteira)
        {
            object[] prms = { pNumeroProposta, pTipoSituacaoProposta.ToDefaultValue(), pCodigoMotivo, pCodigoUsuario, pNumeroAtividade, TiposCartao.ConverterTipoAcaoEsteira(pAcao), TiposCartao.ConverterProcessoEsteira(pProcessoEsteira), DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ESTEIRA_INCLUIR, ref prms);
        }

        /// <summary>
        /// pNumeroSequencial selects the step the flow goes back to; ConsultarSituacaoProposta
        /// exposes each step's sequence number as Sequencial, mapped from PENRSEQ.
        /// </summary>
        public void RetornarFluxoEsteira(int pNumeroProposta, int pNumeroSequencial, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pNumeroSequencial, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ESTEIRA_RETORNARFLUXO, ref prms);
        }

        /// <summary>
        /// Approval needs only the proposal and the user; the moment of approval is taken from the
        /// application clock, not from the caller.
        /// </summary>
        public void AprovarPropostaEsteira(int pNumeroProposta, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ESTEIRA_APROVAR, ref prms);
        }

        /// <summary>
        /// Address fields are read straight from pEndereco in CEP, street, number, complement,
        /// district, city and state order; a null pEndereco throws before the call.
        /// </summary>
        public void IncluirEnderecoProposta(int pNumeroProposta, Endereco pEndereco)
        {
            object[] prms = { pNumeroProposta, pEndereco.CEP, pEndereco.Logradouro, pEndereco.Numero, pEndereco.Complemento, pEndereco.Bairro, pEndereco.Cidade, pEndereco.UF };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ENDERECO_INCLUIR, ref prms);
        }

        /// <summary>
        /// Returns null, not an empty collection, when the procedure gives no table or no rows, so
        /// ConsultarProposta and the ConsultarProposta_Usuario overloads leave DadosTransfer null
        /// in that case. Each row becomes one PropostaTransfer, and a row with a positive release
        /// history code costs one extra lookup.
        /// </summary>
        public PropostasTransfer ConsultarPropostaTransfer(int pNumeroProposta)
        {
            PropostasTransfer oRegras = null;

            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_TRANSF_CONSULTAR, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = new PropostasTransfer();
                foreach (DataRow dr in dsPropostas.Tables[0].Rows)
                {
                    PropostaTransfer oTransfer = new PropostaTransfer
                    {
                        NumeroProposta = Convert.ToInt32(dr["PTNRPROP"]),
                        NumeroLiberacao = Convert.ToInt32(dr["PTNRLIB"]),
                        CodigoBanco = Convert.ToString(dr["PTNRBCO"]),
                        NumeroContrato = Convert.ToString(dr["PTNRCONTR"]),
                        ValorPMT = Convert.ToDouble(dr["PTVLRPMT"]),
                        LinhaDigitavel = Convert.ToString(dr["PTLNHDIG"]),
                        DataVencimentoBoleto = Convert.ToDateTime(dr["PTDTVCTOBOL"]),
                        ValorBoleto = Convert.ToDouble(dr["PTVLRBOL"]),
                        CodigoDesconto = Convert.ToString(dr["PTCODDESC"]),
                        Prazo = Convert.ToInt32(dr["PTPRAZO"]),
                        CodigoHistoricoLiberacao = Convert.ToInt32(dr["PTCODLIB"]),
                        TransfBanco = Convert.ToString(dr["PTCCBCO"]),
                        TransfAgencia = Convert.ToString(dr["PTCCAGE"]),
                        TransfConta = Convert.ToString(dr["PTCCNRCC"]),
                        TransfDVConta = Convert.ToString(dr["PTCCDVCC"]),
                    };

                    // The optional PTCODHISTLIB column wins over PTCODLIB only when it exists and
                    // is not DBNull: with PTCODLIB 12 and PTCODHISTLIB DBNull the lookup uses 12;
                    // with PTCODHISTLIB 30 it uses 30.
                    int numHistLib = oTransfer.CodigoHistoricoLiberacao;
                    if (dr.Table.Columns.Contains("PTCODHISTLIB") && dr["PTCODHISTLIB"] != DBNull.Value)
                        numHistLib = Convert.ToInt32(dr["PTCODHISTLIB"]);

                    // A code of 0 or below skips the lookup, and a null result from it does too;
                    // either way TipoHistoricoLiberacao and DescricaoHistoricoLiberacao keep
                    // whatever a new PropostaTransfer holds. The lookup goes through the business
                    // layer of another module, once per row.
                    if (numHistLib > 0)
                    {
                        IXTEREN.Back.DML.HistoricoFinanceiro histFin = new Back.BLL.BoHistoricoFinanceiro().ConsultarHistoricoFinanceiro(numHistLib);
                        if (histFin != null)
                        {
                            oTransfer.TipoHistoricoLiberacao = Back.DML.TiposBack.ConverterTipoHistoricoLiberacao(histFin.TipoHistoricoLiberacao);
                            oTransfer.DescricaoHistoricoLiberacao = histFin.Descricao;
                        }
                    }

                    oRegras.Add(oTransfer);
                }

            }
            return oRegras;
        }

        /// <summary>
        /// Adds one transfer row; the release number that identifies the row is not passed here, so
        /// it is assigned elsewhere, and AlterarPropostaDadosTransf must receive it as pNrLib to
        /// target that row.
        /// </summary>
        public void IncluirPropostaDadosTransf(int pNumeroProposta, string pCodigoBanco, string pNumeroContrato,
                                           double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto,
                                           double pValorBoleto, string pCodigoDesconto, int pPrazo,
                                           int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia,
                                           string pTransfConta, string pTransfDVConta)
        {
            object[] prms = { pNumeroProposta, pCodigoBanco, pNumeroContrato, pValorPMT, pLinhaDigitavel,
                            pDataVencimentoBoleto, pValorBoleto, pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao,
                            pTransfBanco, pTransfAgencia, pTransfConta, pTransfDVConta };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_TRANSF_INCLUIR, ref prms);
        }

        /// <summary>
        /// Same fields as the insert, with pNrLib in second place to pick which transfer row of the
        /// proposal is changed.
        /// </summary>
        public void AlterarPropostaDadosTransf(int pNumeroProposta, int pNrLib, string pCodigoBanco, string pNumeroContrato,
                                       double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto,
                                       double pValorBoleto, string pCodigoDesconto, int pPrazo,
                                       int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia,
                                       string pTransfConta, string pTransfDVConta)
        {
            object[] prms = { pNumeroProposta, pNrLib, pCodigoBanco, pNumeroContrato, pValorPMT, pLinhaDigitavel,
                            pDataVencimentoBoleto, pValorBoleto, pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao,
                            pTransfBanco, pTransfAgencia, pTransfConta, pTransfDVConta };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_TRANSF_ALTERAR, ref prms);
        }

        /// <summary>
        /// Takes only the proposal number, with no release number, unlike the change method above.
        /// </summary>
        public void ExcluirPropostaDadosTransf(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_TRANSF_EXCLUIR, ref prms);
        }

        /// <summary>
        /// Writes the refinancing header first and then one installment row per item of pParcelas,
        /// each as a separate call in that order; nothing in this method groups them. An empty
        /// collection stores the header alone, and a null one throws in the foreach after the
        /// header call has already been made.
        /// </summary>
        public void IncluirPropostaDadosRefin(int pNumeroProposta, string pCodigoCliente, string pCPF, string pMatricula, string pNumeroContrato,
                                              double pSaldo, double pValorParcela, int pPrazo, int pQtdParcAbertas, int pQtdParcVencidas, int pQtdParcAVencer,
                                              PropostaRefinParcelas pParcelas, string pNumeroContratoExterno, bool pRefinTotal)
        {
            object[] prms = { pNumeroProposta, pCodigoCliente, pCPF, pMatricula, pNumeroContrato, pSaldo, pValorParcela,
                                pPrazo, pQtdParcAbertas, pQtdParcVencidas, pQtdParcAVencer, pNumeroContratoExterno, pRefinTotal
                            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_REFIN_INCLUIR, ref prms);

            foreach (PropostaRefinParcela oParcela in pParcelas)
            {
                // CodigoBaixa is nullable; GetValueOrDefault sends 0 for null, the same value
                // IncluirPropostaDadosParcelasRefin uses when pCodigoBaixa is omitted. Each
                // installment array goes through TratarValoresNulos, while the header array above
                // does not.
                object[] prmsp = { pNumeroProposta, oParcela.NumeroContrato, oParcela.NumeroParcela, oParcela.ValorParcela, oParcela.SaldoParcela,
                                    oParcela.DataDeVencimento, oParcela.ValorConfirmado, oParcela.CodigoBaixa.GetValueOrDefault()
                                 };

                prmsp = TratarValoresNulos(prmsp);

                AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_REFIN_PARCELAS_INCLUIR, ref prmsp);
            }
        }

        /// <summary>
        /// Adds a single refinancing installment through the same procedure the loop above uses,
        /// without passing the array through TratarValoresNulos.
        /// </summary>
        public void IncluirPropostaDadosParcelasRefin(int pNumeroProposta, string pNumeroContrato, int pNumeroParcela, double pValorParcela, double pSaldoParcela,
                                                      DateTime pDataVencimento, double pValorConfirmado, int pCodigoBaixa = 0)
        {
            object[] prms = { pNumeroProposta, pNumeroContrato, pNumeroParcela, pValorParcela, pSaldoParcela, pDataVencimento, pValorConfirmado, pCodigoBaixa };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_REFIN_PARCELAS_INCLUIR, ref prms);
        }

        /// <summary>
        /// Beneficiary type and account type go through their converters to stored codes;
        /// ConsultarBeneficiarioProposta maps the same codes back with the reverse converters.
        /// </summary>
        public void AlterarBeneficiarioProposta(int pNumeroProposta, TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGCBeneficiario,
                                                TipoConta pTipoConta, string pNrBanco, string pAgencia, string pConta,
                                                string pContaDV)
        {
            object[] prms = { pNumeroProposta, pTipoBeneficiario.ConverterTipoBeneficiarioProposta(), pNomeBeneficiario,
                                pCGCBeneficiario, pTipoConta.ConverterTipoConta(), pNrBanco, pAgencia, pConta, pContaDV
                            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ALTERAR, ref prms);
        }

        /// <summary>
        /// Stores the NSU, transaction identifier and TED amount, stamped with DateTime.Now;
        /// ConsultarBeneficiarioPropostaNSU later finds the beneficiary by that NSU.
        /// </summary>
        public void AlterarBeneficiarioNSU(int pNumeroProposta, string pNSU, string pTransaction, double pValorTED)
        {
            object[] prms = { pNumeroProposta, pNSU, pTransaction, pValorTED, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_NSU, ref prms);
        }

        public void AlterarBeneficiarioIdExt(int pNumeroProposta, string pIdExt)
        {
            object[] prms = { pNumeroProposta, pIdExt };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_IDEXT, ref prms);
        }

        /// <summary>
        /// pPagamentoDevolvido is sent as 1 or 0 along with the NSU, the transaction and the
        /// release date.
        /// </summary>
        public void AlterarBeneficiarioDataLiberacao(int pNumeroProposta, string pNSU, string pTransaction, DateTime pDataLiberacao, bool pPagamentoDevolvido)
        {
            object[] prms = { pNumeroProposta, pNSU, pTransaction, pDataLiberacao, pPagamentoDevolvido ? 1 : 0 };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_DTLIB, ref prms);
        }

        /// <summary>
        /// Records the release date and amount of the beneficiary; the array goes straight to the
        /// procedure with no timestamp or null handling.
        /// </summary>
        public void AtualizarBeneficiarioLiberacao(int pNumeroProposta, DateTime pDataLiberacao, double pValor)
        {
            object[] prms = { pNumeroProposta, pDataLiberacao, pValor };
            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_BENEFICIARIO_ATUALIZAR_LIBERACAO, ref prms);
        }

        /// <summary>
        /// Reassigns proposals from one origin to another. ToDefaultValue yields a string code that
        /// is parsed into an int: "3" gives 3, while an empty or non-numeric code leaves 0, because
        /// the TryParse result is ignored.
        /// </summary>
        public void AlterarOrigemEmLote(TiposAcesso.TipoOrigem pOrigemBase, int pCodigoOrigemBase, TiposAcesso.TipoOrigem pOrigemAlterar, int pCodigoOrigemAlterar, int pNumeroProposta)
        {
            int numBase = 0;
            int.TryParse(pOrigemBase.ToDefaultValue(), out numBase);

            int numAlterar = 0;
            int.TryParse(pOrigemAlterar.ToDefaultValue(), out numAlterar);

            object[] prms = { numBase, pCodigoOrigemBase, numAlterar, pCodigoOrigemAlterar, pNumeroProposta };
            // The array passes through TratarValoresNulos before the call, like IncluirProposta's.
            prms = TratarValoresNulos(prms);

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_ORIGENS_LOTE, ref prms);
        }

        /// <summary>
        /// The extension is uppercased, so "pdf" is stored as "PDF"; a null pExtensao throws
        /// NullReferenceException. The document type is cast to its integer value, and the array
        /// puts the user before the internal flag ("S" or "N"), then the current time.
        /// </summary>
        public void IncluirDocumento(int pNumeroProposta, string pNomeArquivo, TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, bool pDocumentoInterno, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pNomeArquivo, (int)pTipoDocumento, pExtensao.ToUpper(), pTamanho, pCodigoUsuario, pDocumentoInterno ? "S" : "N", DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_DOCUMENTOS_INCLUIR, ref prms);
        }

        /// <summary>
        /// Removes by file id, the value PreencherDataSetPropostaDocumento reads from PDIDARQ, not
        /// by proposal number; the user and time are sent along.
        /// </summary>
        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            object[] prms = { pIDArquivo, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_DOCUMENTOS_EXCLUIR, ref prms);
        }

        /// <summary>
        /// Binds an existing client code to the proposal.
        /// </summary>
        public void VincularClienteNaProposta(int pNumeroProposta, int pCodigoCliente)
        {
            object[] prms = { pNumeroProposta, pCodigoCliente };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_VINCULARCLIENTE, ref prms);
        }

        /// <summary>
        /// Locks the proposal for a login at a workflow activity, stamped with DateTime.Now;
        /// ExcluirBloqueioProposta takes the same proposal and login pair to release it.
        /// </summary>
        public void IncluirBloqueioProposta(int pNumeroProposta, string pCPF, string pLogin, int pNumeroAtividade)
        {
            object[] prms = { pNumeroProposta, pCPF, pLogin, pNumeroAtividade, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_BLOQUEIO_INCLUIR, ref prms);
        }

        public void ExcluirBloqueioProposta(int pNumeroProposta, string pLogin)
        {
            object[] prms = { pNumeroProposta, pLogin };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_BLOQUEIO_EXCLUIR, ref prms);
        }

        /// <summary>
        /// Despite its name, only the organ code and the change author and time are sent.
        /// </summary>
        public void AtualizarPropostaOrigens(int pNumeroProposta, int pCodigoOrgao, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pCodigoOrgao, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_ORIGENS, ref prms);
        }

        /// <summary>
        /// The formalization type is turned into its stored code by
        /// TiposCartao.ConverterTipoFormalizacao before it is sent.
        /// </summary>
        public void AtualizarPropostaTipoFormalizacao(int pNumeroProposta, TiposCartao.TipoFormalizacao pTipoFormalizacao, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, TiposCartao.ConverterTipoFormalizacao(pTipoFormalizacao), pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_FORMALIZACAO, ref prms);
        }

        /// <summary>
        /// When the caller omits the authentication kind, Padrao is written; reading a proposal
        /// whose row lacks that column gives MultiAutenticacao instead, in
        /// PreencherDataSetProposta.
        /// </summary>
        public void AtualizarPropostaIdFormalizacao(int pNumeroProposta, string pIdFormalizacao, int pCodigoUsuario, TiposCartao.TipoAutenticacaoFormalizacao pAutenticacaoFormalizacao = TiposCartao.TipoAutenticacaoFormalizacao.Padrao)
        {
            object[] prms = { pNumeroProposta, pIdFormalizacao, pCodigoUsuario, DateTime.Now, pAutenticacaoFormalizacao.ToDefaultValue() };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_IDFORMALIZACAO, ref prms);
        }

        /// <summary>
        /// The id is a long, unlike the int proposal number beside it.
        /// </summary>
        public void AtualizarPropostaIDCerq(int pNumeroProposta, long pIDCerq)
        {
            object[] prms = { pNumeroProposta, pIDCerq };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_IDCERQ, ref prms);
        }

        public void AtualizarPropostaNumeroCartao(int pNumeroProposta, string pNumeroCartao)
        {
            object[] prms = { pNumeroProposta, pNumeroCartao };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NRCARTAO, ref prms);
        }

        public void AtualizarPropostaNROper(int pNumeroProposta, string pNumeroOperacao)
        {
            object[] prms = { pNumeroProposta, pNumeroOperacao };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NROPER, ref prms);
        }

        public void AtualizarPropostaNROperExt(int pNumeroProposta, string pNumeroOperacaoExterna)
        {
            object[] prms = { pNumeroProposta, pNumeroOperacaoExterna };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NROPEREXT, ref prms);
        }

        public void AtualizarPropostaNRLote(int pNumeroProposta, int pNumeroLote)
        {
            object[] prms = { pNumeroProposta, pNumeroLote };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_NRLOTE, ref prms);
        }

        public void AtualizarPropostaOperacaoConsignada(int pNumeroProposta, string pNumeroOperacao)
        {
            object[] prms = { pNumeroProposta, pNumeroOperacao };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_OPERCONS, ref prms);
        }

        public void AtualizarPropostaURLCCBAssinada(int pNumeroProposta, string pURLCCB)
        {
            string[] parameterList = { "@NRPROP", "@URLCCB" };
            object[] objectList = { pNumeroProposta, pURLCCB };
            DbType[] typeList = { DbType.Int32, DbType.String };
            ParameterDirection[] directionList = { ParameterDirection.Input, ParameterDirection.Input };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_URLCCB, parameterList, ref objectList, typeList, directionList);
        }

        public void AtualizarPropostaURLCCBNaoAssinada(int pNumeroProposta, string pURLCCB)
        {
            string[] parameterList = { "@NRPROP", "@URLCCB2" };
            object[] objectList = { pNumeroProposta, pURLCCB };
            DbType[] typeList = { DbType.Int32, DbType.String };
            ParameterDirection[] directionList = { ParameterDirection.Input, ParameterDirection.Input };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_URLCCB2, parameterList, ref objectList, typeList, directionList);
        }

        public void AtualizarPropostaADE(int pNumeroProposta, string pADE)
        {
            object[] prms = { pNumeroProposta, pADE };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_ADE, ref prms);
        }

        /// <summary>
        /// The external id is sent with the user and DateTime.Now; ConsultarPropostaIDExterno and
        /// the second ConsultarProposta_Usuario overload look proposals up by it.
        /// </summary>
        public void AtualizarPropostaIDExterno(int pNumeroProposta, string pIDExterno, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pIDExterno, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_IDEXT, ref prms);
        }

        /// <summary>
        /// Insurance choice uses the same "S"/"N" text as IncluirProposta, which
        /// PreencherDataSetProposta turns back into Seguro.ContratouSeguro by comparing PRSEGURO
        /// with "S".
        /// </summary>
        public void AtualizarPropostaSeguro(int pNumeroProposta, bool pContratouSeguro, double pValorSegurado,
                                            double pValorSeguro, double pIOFSeguro)
        {
            object[] prms = { pNumeroProposta, pContratouSeguro ? "S" : "N", pValorSegurado, pValorSeguro, pIOFSeguro };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_SEGURO, ref prms);
        }

        public void AtualizarPropostaCodigoConvenioEmpr(int pNumeroProposta, string pCodigoConvenioEmpr)
        {
            object[] prms = { pNumeroProposta, pCodigoConvenioEmpr };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_CODCONVEMPR, ref prms);
        }

        public void AtualizarPropostaIDCCB(int pNumeroProposta, string pIDCCB)
        {
            object[] prms = { pNumeroProposta, pIDCCB };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_IDCCB, ref prms);
        }

        /// <summary>
        /// This and the two methods after it share one shape (proposal, user, DateTime.Now) and
        /// differ only in the procedure they call.
        /// </summary>
        public void IntegrarPropostaNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_INTEGRACAO_BACKOFFICE, ref prms);
        }

        public void IntegrarPropostaSeguroNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_INTEGRACAO_SEGURO_BACKOFFICE, ref prms);
        }

        public void IntegrarPropostaSeguroPrestamistaBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            object[] prms = { pNumeroProposta, pCodigoUsuario, DateTime.Now };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_INTEGRACAO_SEGURO_PRESTAMISTA_BACKOFFICE, ref prms);
        }

        /// <summary>
        /// Principal and interest are stored apart; ConsultarParcelas adds them back together when
        /// it builds ValorParcela.
        /// </summary>
        public void IncluirPropostaParcela(int pNumeroProposta, int pNumeroParcela, double pValorPrincipal, double pValorJuros, double pValorIOC,
                                           DateTime pDataValidade, DateTime pDataVencimento, DateTime pData1Juros, DateTime pData2Juros, string pNumeroTitulo)
        {
            object[] prms = { pNumeroProposta, pNumeroParcela, pValorPrincipal, pValorJuros, pValorIOC, pDataValidade, pDataVencimento, pData1Juros, pData2Juros, pNumeroTitulo };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_PARCELAS_INCLUIR, ref prms);
        }

        /// <summary>
        /// DateTime.Now.Date keeps today's date at midnight, unlike the other stamps in this class,
        /// which keep the time of day.
        /// </summary>
        public void IncluirPropostaLiberacao(int pIDServico, int pNumeroProposta, int pNumeroLiberacao, string pLogin, double pValor, TiposCartao.StatusProcessamento pStatus)
        {
            object[] prms = { pIDServico, pNumeroProposta, pNumeroLiberacao, DateTime.Now.Date, pLogin, pValor, pStatus.ConverterStatusProcessamento() };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_LIBERACAO_INCLUIR, ref prms);
        }

        /// <summary>
        /// The release row is found by service id plus proposal number, the same pair
        /// IncluirPropostaLiberacao wrote.
        /// </summary>
        public void PropostaLiberacaoAtualizar(int pIDServico, int pNumeroProposta, TiposCartao.StatusProcessamento pStatus, DateTime pDataPagamento, double pValorPago, string pCodigoRetorno, string pMensagemRetorno)
        {
            object[] prms = { pIDServico, pNumeroProposta, pStatus.ConverterStatusProcessamento(), pDataPagamento, pValorPago, pCodigoRetorno, pMensagemRetorno };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_LIBERACAO_ATUALIZAR, ref prms);
        }

        /// <summary>
        /// Adds one split beneficiary with its amount and rate; type and account type go through
        /// the same converters as AlterarBeneficiarioProposta. No separate agency check digit is
        /// passed, while ConsultarPropostaSplit reads one from PSDVAGE.
        /// </summary>
        public void IncluirPropostaSplit(int pNumeroProposta, TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGC,
                                         TipoConta pTipoConta, string pBanco, string pAgencia, string pConta, string pDVConta, double pValor, double pTaxa)
        {
            object[] prms = { pNumeroProposta, pTipoBeneficiario.ConverterTipoBeneficiarioProposta(), pNomeBeneficiario, pCGC,
                                pTipoConta.ConverterTipoConta(), pBanco, pAgencia, pConta, pDVConta, pValor, pTaxa
                            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_SPLIT_INCLUIR, ref prms);
        }

        /// <summary>
        /// Returns an empty list, never null, when the first table has no rows; the first table
        /// itself is read without checking that the DataSet holds one.
        /// </summary>
        public List<PropostaBeneficiario> ConsultarPropostaSplit(int pNumeroProposta)
        {
            List<PropostaBeneficiario> arrRetorno = new List<PropostaBeneficiario>();
            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_SPLIT_CONSULTAR, ref prms);

            foreach (DataRow dr in dsPropostas.Tables[0].Rows)
            {
                arrRetorno.Add(new PropostaBeneficiario
                {
                    NumeroProposta = Convert.ToInt32(dr["PSNRPROP"]),
                    TipoBeneficiario = Convert.ToString(dr["PSTPBNF"]).ConverterTipoBeneficiarioProposta(),
                    NomeBeneficiario = Convert.ToString(dr["PSNOMEBNF"]),
                    CGCBeneficiario = Convert.ToString(dr["PSCGC"]),
                    TipoConta = Convert.ToInt32(dr["PSTPCONTA"]).ConverterTipoConta(),
                    NumeroBanco = Convert.ToString(dr["PSNRBCO"]),
                    NumeroAgencia = Convert.ToString(dr["PSNRAGE"]),
                    NumeroDVAgencia = Convert.ToString(dr["PSDVAGE"]),
                    NumeroConta = Convert.ToString(dr["PSNRCC"]),
                    NumeroDVConta = Convert.ToString(dr["PSDVCC"]),
                    Valor = Convert.ToDouble(dr["PSVALOR"])
                });
            }

            return arrRetorno;
        }

        public void ExcluirPropostaParcela(int pNumeroProposta, int pNumeroParcela)
        {
            object[] prms = { pNumeroProposta, pNumeroParcela };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_PARCELAS_EXCLUIR, ref prms);
        }

        /// <summary>
        /// Returns the raw DataSet, so callers read columns by name themselves.
        /// </summary>
        public DataSet ConsultarAjudaProposta(string pLoginUsuario, string pCPF, string pNomeCliente, string pNumeroContrato, string pNumeroContratoExterno)
        {
            object[] prms = { pLoginUsuario, pCPF, pNomeCliente, pNumeroContrato, pNumeroContratoExterno };

            return AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_AJUDA, ref prms);
        }

        /// <summary>
        /// Forwards to the full overload with string.Empty as the contract number.
        /// </summary>
        public PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta,
                                                               int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz,
                                                               int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador,
                                                               int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase,
                                                               string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB,
                                                               bool pOcultarAtividadesUsuarioExterno, int pStartRow, int pMaxRows)
        {
            return ConsultarEsteiraCartaoProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador,
                                                  pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, string.Empty, pOcultarAtividadesUsuarioExterno, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Pages the workflow search: pStartRow and pMaxRows are sent as they are, and the count
        /// overloads below query the same procedure, so both arrays must keep the same layout.
        /// </summary>
        public PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta,
                                                               int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz,
                                                               int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador,
                                                               int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase,
                                                               string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, string pNumeroContrato,
                                                               bool pOcultarAtividadesUsuarioExterno, int pStartRow, int pMaxRows)
        {
            PropostasEsteira oRegras = new PropostasEsteira();

            // The "N" in the 22nd slot asks for rows rather than a count; the trailing 0 is the
            // slot the count form reads back.
            object[] prms = {
                                pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, TiposCartao.ConverterTipoProposta(pTipoProposta), pNumeroProposta, pCPF, pNomeCliente,
                                pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta,
                                pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, pNumeroContrato,
                                pOcultarAtividadesUsuarioExterno, "N", pStartRow, pMaxRows, 0
                            };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO, ref prms);

            // Without a table the result is an empty collection; each row goes through
            // PreencherDataSetPropostaEsteiraCartao.
            if (dsPropostas.Tables.Count > 0)
            {
                foreach (DataRow dr in dsPropostas.Tables[0].Rows)
                {
                    oRegras.Add(PreencherDataSetPropostaEsteiraCartao(dr));
                }
            }

            return oRegras;
        }

        /// <summary>
        /// Forwards to the full count overload with string.Empty as the contract number.
        /// </summary>
        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta,
                                                     int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz,
                                                     int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador,
                                                     int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase,
                                                     string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, bool pOcultarAtividadesUsuarioExterno)
        {

            return ConsultarEsteiraCartaoQtdProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz,
                                           pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase,
                                           pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, string.Empty, pOcultarAtividadesUsuarioExterno);
        }

        /// <summary>
        /// Same procedure and filter layout as the listing, but with "S" to ask for a count and 0
        /// for both paging values; it runs through ExecutarRequisicao and reads the total from the
        /// array's last element instead of loading rows.
        /// </summary>
        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta,
                                                     int pNumeroProposta, string pCPF, string pNomeCliente, int pCodigoMatriz,
                                                     int pCodigoPromotora, int pCodigoGerente, int pCodigoOperador,
                                                     int pCodigoLoja, string pCodigoEmpregador, string pSituacaoProposta, string pFase,
                                                     string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, string pNumeroContrato, bool pOcultarAtividadesUsuarioExterno)
        {

            object[] prms = {
                                pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, TiposCartao.ConverterTipoProposta(pTipoProposta), pNumeroProposta, pCPF, pNomeCliente,
                                pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta,
                                pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, pNumeroContrato,
                                pOcultarAtividadesUsuarioExterno, "S", 0, 0, 0
                            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO, ref prms);

            // If the procedure writes nothing into the last slot, it still holds the 0 placed
            // there, so the count comes back as 0.
            return Convert.ToInt32(prms[prms.Length - 1]);
        }

        /// <summary>
        /// "N" selects the row listing from the risk procedure, returned as a raw DataSet.
        /// </summary>
        public DataSet ConsultarPropostaRisco(string pCpf)
        {
            object[] prms = { pCpf, "N", 0 };

            return AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_PROPOSTA_RISCO, ref prms);
        }

        /// <summary>
        /// Same procedure with "S"; the count comes back in the third element, the last slot of the
        /// array.
        /// </summary>
        public int ConsultarPropostaRiscoQtd(string pCpf)
        {
            object[] prms = { pCpf, "S", 0 };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_PROPOSTA_RISCO, ref prms);
            return Convert.ToInt32(prms[prms.Length - 1]);
        }

        /// <summary>
        /// Returns an empty collection, not null, when the DataSet is null or has no table or rows.
        /// </summary>
        public PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta, bool pUltimaPosicao)
        {
            PropostasSituacao oRegras = new PropostasSituacao();

            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_ESTEIRA_CONSULTAR, ref prms);

            if (dsPropostas == null || dsPropostas.Tables.Count == 0 || dsPropostas.Tables[0].Rows.Count == 0)
                return oRegras;

            // With pUltimaPosicao only the last row is kept, so the result depends on the
            // procedure's row order: with five rows, index 4 is mapped and the other four are
            // skipped.
            if (pUltimaPosicao)
            {
                oRegras.Add(this.PreencherDataSetPropostaSituacao(dsPropostas.Tables[0].Rows[dsPropostas.Tables[0].Rows.Count - 1]));
            }
            else
            {
                foreach (DataRow dr in dsPropostas.Tables[0].Rows)
                {
                    oRegras.Add(this.PreencherDataSetPropostaSituacao(dr));
                }
            }

            return oRegras;
        }

        /// <summary>
        /// Writes into MotivoRecusa and Acoes without creating them, so a new PropostaSituacao must
        /// already hold both. ETDESCRICAOEXT, ETOCULTAEXT and ETAPRCNS are read only when the
        /// column exists; the other columns must be present.
        /// </summary>
        private PropostaSituacao PreencherDataSetPropostaSituacao(DataRow dr)
        {
            PropostaSituacao oRegras = new PropostaSituacao();

            oRegras.NumeroProposta = Convert.ToInt32(dr["PENRPROP"]);
            oRegras.Sequencial = Convert.ToInt32(dr["PENRSEQ"]);
            oRegras.SituacaoProposta = TiposCartao.ConverterTipoSituacaoProposta(Convert.ToString(dr["PESITPROP"]));
            oRegras.DataSituacao = Convert.ToDateTime(dr["PEDTSIT"]);
            oRegras.CodigoUsuario = Convert.ToInt32(dr["PEUSUCAD"]);
            oRegras.LoginUsuario = Convert.ToString(dr["USLOGIN"]);
            oRegras.MotivoRecusa.CodigoMotivo = Convert.ToInt32(dr["PECODMOTI"]);
            oRegras.MotivoRecusa.DescricaoMotivo = Convert.ToString(dr["MRDESCRICAO"]);
            oRegras.NumeroAtividade = Convert.ToInt32(dr["PENRATIV"]);
            oRegras.Fase = Convert.ToInt32(dr["PEFASE"]);
            oRegras.AcaoEsteira = TiposCartao.ConverterTipoAcaoEsteira(Convert.ToString(dr["PEACAO"]));
            oRegras.DescricaoAtividade = Convert.ToString(dr["ETDESCRICAO"]);
            if (dr.ExisteCampo("ETDESCRICAOEXT"))
            {
                oRegras.DescricaoVisualizacaoExterna = Convert.ToString(dr["ETDESCRICAOEXT"]);
            }
            // CampoVerdadeiro accepts "S", "1" or "true" in any case; a missing column gives false
            // through the short-circuit.
            oRegras.OcultaUsuarioExterno = dr.ExisteCampo("ETOCULTAEXT") && CampoVerdadeiro(dr["ETOCULTAEXT"]);
            oRegras.PermiteRetornoFluxo = Convert.ToBoolean(dr["ETRETFLUXO"]);
            oRegras.PermiteAprovacaoConsecutiva = dr.ExisteCampo("ETAPRCNS") && Convert.ToString(dr["ETAPRCNS"]) == "S";
            // Convert.ToChar on a string throws unless it is exactly one character long, so each
            // action column must hold a single character.
            oRegras.Acoes.Aprovacao = Convert.ToChar(dr["ETTPACAO"]);
            oRegras.Acoes.Pendencia = Convert.ToChar(dr["ETTPACAOPEN"]);
            oRegras.Acoes.Reprovacao = Convert.ToChar(dr["ETTPACAOREP"]);
            return oRegras;
        }

        /// <summary>
        /// The first table is read without a table-count check; every row becomes one observation.
        /// </summary>
        public PropostasObservacao ConsultarObservacaoProposta(int pNumeroProposta, int pCodigoUsuario)
        {
            PropostasObservacao oRegras = new PropostasObservacao();

            object[] prms = { pNumeroProposta, pCodigoUsuario };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_OBSERVACAO_CONSULTAR, ref prms);

            foreach (DataRow dr in dsPropostas.Tables[0].Rows)
            {
                oRegras.Add(this.PreencherDataSetPropostaObservacao(dr));
            }
            return oRegras;
        }

        private PropostaObservacao PreencherDataSetPropostaObservacao(DataRow dr)
        {
            PropostaObservacao oRegras = new PropostaObservacao();

            oRegras.NumeroProposta = Convert.ToInt32(dr["OBNRPROP"]);
            oRegras.Sequencial = Convert.ToInt32(dr["OBNRSEQ"]);
            oRegras.Observacao = Convert.ToString(dr["OBOBS"]);
            oRegras.DataObservacao = Convert.ToDateTime(dr["OBDTCAD"]);
            oRegras.CodigoUsuario = Convert.ToInt32(dr["OBUSUCAD"]);
            // A stored value above 0 marks the observation as internal, matching the 1 written by
            // IncluirObservacaoProposta.
            oRegras.ObservacaoInterna = Convert.ToInt32(dr["OBVISUOBS"]) > 0;
            oRegras.LoginUsuario = Convert.ToString(dr["USLOGIN"]);
            return oRegras;
        }

        /// <summary>
        /// Loads the first row as the base proposal and returns null when there is none. It then
        /// adds details by type, one query each: installment terms for installment types, transfer
        /// rows for debt purchase, refinancing data for refinance cases, and the insurance product
        /// always, so one call may make up to five queries plus one more per refinanced contract.
        /// </summary>
        public Proposta ConsultarProposta(int pNumeroProposta)
        {
            Proposta oRegras = null;

            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
                // IsPropostaParcelado decides which types carry a separate installment record; a
                // null result from ConsultarPropostaParcelado leaves PropostaParcelado null.
                if (oRegras.TipoProposta.IsPropostaParcelado())
                {
                    oRegras.PropostaParcelado = ConsultarPropostaParcelado(pNumeroProposta);
                }
                if (oRegras.TipoProposta == TiposCartao.TipoProposta.CartaoCompraDeDivida)
                {
                    oRegras.DadosTransfer = ConsultarPropostaTransfer(pNumeroProposta);
                }

                // IsRefinParcelasVencidas was set by PreencherDataSetProposta from the same row,
                // so the refinance check sees it before deciding.
                if (oRegras.TipoProposta.IsSaqueRefin(oRegras.IsRefinParcelasVencidas))
                {
                    oRegras.DadosRefin = ConsultarPropostaDadosRefin(pNumeroProposta);
                }
                // Runs for every type; ProdutoSeguro stays null when no insurance row exists.
                oRegras.ProdutoSeguro = ConsultarProdutoSeguro(pNumeroProposta);

            }
            return oRegras;
        }

        /// <summary>
        /// Looks up by formalization id with the named-parameter reader ObterRegistros2. Only the
        /// installment details are added, not transfer, refinancing or insurance, so those
        /// properties stay as PreencherDataSetProposta left them.
        /// </summary>
        public Proposta ConsultarPropostaIdFormalizacao(string pIdFormalizacao)
        {
            Proposta oRegras = null;

            string[] parameterList = { "@IDFORMALIZACAO" };
            object[] objectList = { pIdFormalizacao };
            DbType[] typeList = { DbType.String };
            ParameterDirection[] directionList = { ParameterDirection.Input };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros2(PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDFORMALIZACAO, parameterList, ref objectList, typeList, directionList);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
                if (oRegras.TipoProposta.IsPropostaParcelado())
                {
                    oRegras.PropostaParcelado = ConsultarPropostaParcelado(oRegras.NumeroProposta);
                }
            }
            return oRegras;
        }

        /// <summary>
        /// Returns null when no row matches, while ConsultarPropostaCPF and
        /// ConsultarPropostasNRLote return an empty collection. Each row can add an installment
        /// query.
        /// </summary>
        public Propostas ConsultarPropostaContrato(string pNumeroContrato)
        {
            Propostas oRegras = null;

            object[] prms = { pNumeroContrato };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_CONTRATO, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = new Propostas();
                for (int i = 0; i < dsPropostas.Tables[0].Rows.Count; i++)
                {
                    Proposta oProposta = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[i]);

                    if (oProposta.TipoProposta.IsPropostaParcelado())
                    {
                        oProposta.PropostaParcelado = ConsultarPropostaParcelado(oProposta.NumeroProposta);
                    }

                    oRegras.Add(oProposta);
                }
            }
            return oRegras;
        }

        /// <summary>
        /// First row only, and no extra details are loaded.
        /// </summary>
        public Proposta ConsultarPropostaIDExterno(string pIDExterno)
        {
            Proposta oRegras = null;

            string[] parameterList = { "@IDEXT" };
            object[] objectList = { pIDExterno };
            DbType[] typeList = { DbType.String };
            ParameterDirection[] directionList = { ParameterDirection.Input };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros2(PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDEXT, parameterList, ref objectList, typeList, directionList);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
            }
            return oRegras;
        }

        public Proposta ConsultarPropostaIDCCB(string pIDCCB)
        {
            Proposta oRegras = null;

            string[] parameterList = { "@IDCCB" };
            object[] objectList = { pIDCCB };
            DbType[] typeList = { DbType.String };
            ParameterDirection[] directionList = { ParameterDirection.Input };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros2(PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDCCB, parameterList, ref objectList, typeList, directionList);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
            }
            return oRegras;
        }

        /// <summary>
        /// Matches on the originator id together with the promoter code; the array passes through
        /// TratarValoresNulos, so a null pIDOriginador is handled there rather than sent as is.
        /// </summary>
        public Proposta ConsultarPropostaIDOriginador(string pIDOriginador, int pCodigoPromotora)
        {
            Proposta oRegras = null;

            object[] prms = { pIDOriginador, pCodigoPromotora };
            prms = TratarValoresNulos(prms);

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_IDORIGINADOR, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
            }
            return oRegras;
        }

        /// <summary>
        /// First row only, no extra details; null when the card number matches nothing.
        /// </summary>
        public Proposta ConsultarPropostaNumeroCartao(string pNrCartao)
        {
            Proposta oRegras = null;

            object[] prms = { pNrCartao };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRCARTAO, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
            }
            return oRegras;
        }

        /// <summary>
        /// Returns an empty collection when no row matches; the first table is read without a
        /// table-count check, and installment types add one query per row.
        /// </summary>
        public Propostas ConsultarPropostaCPF(string pCPF)
        {
            Propostas oRegras = new Propostas();

            object[] prms = { pCPF };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_CPF, ref prms);

            for (int i = 0; i < dsPropostas.Tables[0].Rows.Count; i++)
            {
                Proposta oProposta = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[i]);

                if (oProposta.TipoProposta.IsPropostaParcelado())
                {
                    oProposta.PropostaParcelado = ConsultarPropostaParcelado(oProposta.NumeroProposta);
                }
                oRegras.Add(oProposta);
            }

            return oRegras;
        }

        /// <summary>
        /// Batch rows are mapped without any extra queries.
        /// </summary>
        public Propostas ConsultarPropostasNRLote(int pNumeroLote)
        {
            Propostas oRegras = new Propostas();

            object[] prms = { pNumeroLote };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_NRLOTE, ref prms);

            for (int i = 0; i < dsPropostas.Tables[0].Rows.Count; i++)
            {
                Proposta oProposta = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[i]);
                oRegras.Add(oProposta);
            }

            return oRegras;
        }

        /// <summary>
        /// Card proposals for a CPF, each row through PreencherDataSetPropostaCartao.
        /// </summary>
        public PropostasCartao ConsultarPropostaCartao(string pCPF)
        {
            PropostasCartao oRegras = new PropostasCartao();

            object[] prms = { pCPF };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CARTAO_CONSULTAR, ref prms);

            for (int i = 0; i < dsPropostas.Tables[0].Rows.Count; i++)
            {
                PropostaCartao oProposta = PreencherDataSetPropostaCartao(dsPropostas.Tables[0].Rows[i]);
                oRegras.Add(oProposta);
            }

            return oRegras;
        }

        /// <summary>
        /// Returns an empty collection for a null DataSet or no rows; the first table is assumed to
        /// exist.
        /// </summary>
        public PropostaParcelas ConsultarParcelas(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            DataSet dsPropostasParcelas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_PARCELAS_CONSULTAR, ref prms);

            PropostaParcelas parcelas = new PropostaParcelas();

            if (dsPropostasParcelas == null || dsPropostasParcelas.Tables[0].Rows.Count == 0)
                return parcelas;

            foreach (DataRow dr in dsPropostasParcelas.Tables[0].Rows)
            {
                parcelas.Add(new PropostaParcela
                {
                    NumeroParcela = dr.FieldToInt("PPNRPARC"),
                    DataVencimento = dr.FieldToDateTime("PPDTVCTO"),
                    ValorParcela = Math.Round((dr.FieldToDouble("PPVLRPR") + dr.FieldToDouble("PPVLRJR")), 2),
                    ValorPrincipal = Math.Round(dr.FieldToDouble("PPVLRPR"), 2),
                    ValorJuros = Math.Round(dr.FieldToDouble("PPVLRJR"), 2),
                    ValorIOC = Math.Round(dr.FieldToDouble("PPVLRIOC"), 2),
                    DataJuros1 = dr.FieldToDateTime("PPDT1JR"),
                    DataJuros2 = dr.FieldToDateTime("PPDT2JR"),
                    NumeroTitulo = dr.FieldToString("PPNRTIT")
                });
            }

            return parcelas;
        }

        /// <summary>
        /// Each history row becomes a Proposta through PreencherDataSetPropostaHistorico, which
        /// fills only the amounts, rates, dates and author.
        /// </summary>
        public Propostas ConsultarPropostaHistorico(int pNumeroProposta)
        {
            Propostas oRegras = new Propostas();

            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_HISTORICO_CONSULTAR, ref prms);

            foreach (DataRow dr in dsPropostas.Tables[0].Rows)
            {
                oRegras.Add(this.PreencherDataSetPropostaHistorico(dr));
            }

            return oRegras;
        }

        /// <summary>
        /// Returns a new empty instance, not null, when nothing is found, so callers cannot test
        /// for null to detect a missing record.
        /// </summary>
        public PropostaCartaoDock ConsultarPropostaCartaoDock(int pNumeroProposta)
        {
            PropostaCartaoDock oRegras = new PropostaCartaoDock();

            object[] prms = { pNumeroProposta };

            DataSet dsPropostasCartaoDock = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CARTAO_DOCK_CONSULTAR, ref prms);

            if (dsPropostasCartaoDock != null && dsPropostasCartaoDock.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dsPropostasCartaoDock.Tables[0].Rows[0];
                oRegras = PreencherDataSetPropostaCartaoDock(dr);
            }

            return oRegras;
        }

        /// <summary>
        /// Sends the stored ids, card number, expiry date and both situation enums in that order.
        /// </summary>
        public void IncluirPropostaCartaoDock(PropostaCartaoDock pPropostaCartaoDock)
        {
            object[] prms = {
                pPropostaCartaoDock.NumeroProposta,
                pPropostaCartaoDock.IdClienteDock,
                pPropostaCartaoDock.IdContaDock,
                pPropostaCartaoDock.IdCartaoDock,
                pPropostaCartaoDock.NumeroCartaoDock,
                pPropostaCartaoDock.DataValidadeCartaoDock,
                pPropostaCartaoDock.SituacaoProcessoDock,
                pPropostaCartaoDock.SituacaoCartaoDock
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_DOCK_INCLUIR, ref prms);
        }

        /// <summary>
        /// Updates the card number, expiry date and the two situation codes, passed as plain ints.
        /// </summary>
        public void AtualizarPropostaCartaoDock(int pNumeroProposta, string pNumeroCartao, DateTime pDataValidadeCartaoDock, int pSituacaoProcessoDock, int pSituacaoCartaoDock)
        {
            object[] prms = { pNumeroProposta, pNumeroCartao, pDataValidadeCartaoDock, pSituacaoProcessoDock, pSituacaoCartaoDock };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_DOCK_ATUALIZAR, ref prms);
        }

        public void AtualizarPropostaCartaoContaDock(int pNumeroProposta, string pNumeroContaDock)
        {
            object[] prms = { pNumeroProposta, pNumeroContaDock };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_CONTA_DOCK_ATUALIZAR, ref prms);
        }

        /// <summary>
        /// Named-parameter read; returns null when there is no installment record, which is what
        /// ConsultarProposta assigns to PropostaParcelado.
        /// </summary>
        public IPropostaParcelado ConsultarPropostaParcelado(int pNumeroProposta)
        {
            PropostaParcelado oRegras = null;

            string[] parameterList = { "@NRPROP" };
            object[] objectList = { pNumeroProposta };
            DbType[] typeList = { DbType.Int32 };
            ParameterDirection[] directionList = { ParameterDirection.Input };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros2(PROC_PROPOSTA_PARCELADO_CONSULTAR, parameterList, ref objectList, typeList, directionList);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetPropostaParcelado(dsPropostas.Tables[0].Rows[0]);
            }
            return oRegras;
        }

        /// <summary>
        /// Returns null when the procedure gives no rows, but an empty collection when rows come
        /// back and all are filtered out below.
        /// </summary>
        public Propostas ConsultarPropostaEsteira(string pCPF, string pNumeroBeneficio, TiposCartao.TipoSituacaoProposta pSituacaoProposta)
        {
            Propostas oRegras = null;

            object[] prms = { pCPF, pNumeroBeneficio, pSituacaoProposta.ToDefaultValue() };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = new Propostas();

                foreach (DataRow dr in dsPropostas.Tables[0].Rows)
                {
                    // Only rows whose OPDTLIQ equals Constantes.DataIndeterminada are kept; every
                    // other row is skipped.
                    if (Convert.ToDateTime(dr["OPDTLIQ"]) == Constantes.DataIndeterminada)
                    {
                        // Builds a partial Proposta with client, employer, base date, installment,
                        // type and product fields only.
                        Proposta oProposta = new Proposta();
                        oProposta.NumeroProposta = Convert.ToInt32(dr["PRNRPROP"]);
                        oProposta.CPFCliente = Convert.ToString(dr["CLCPF"]);
                        oProposta.NomeCliente = Convert.ToString(dr["CLNOMECLI"]);
                        oProposta.Matricula = Convert.ToString(dr["CLNRBENEF"]);
                        oProposta.DataNascimento = Convert.ToDateTime(dr["CLDTNASC"]);
                        oProposta.CodigoEmpregador = Convert.ToInt32(dr["PRCODEMPR"]);
                        oProposta.CodigoOrgao = Convert.ToInt32(dr["PRCODORGAO"]);
                        oProposta.DataBase = Convert.ToDateTime(dr["PRDTBASE"]);
                        oProposta.ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]);
                        oProposta.TipoProposta = TiposCartao.ConverterTipoProposta(Convert.ToInt32(dr["PRTPPROP"]));
                        oProposta.CodigoProduto = Convert.ToInt32(dr["PRCODPRD"]);

                        // The flag is read before the refinance check because IsSaqueRefin depends
                        // on it; a missing column counts as false.
                        oProposta.IsRefinParcelasVencidas = dr.ExisteCampo("PRISREFINPARCVENCIDA") ? dr.FieldToBoolean("PRISREFINPARCVENCIDA") : false;
                        if (oProposta.TipoProposta.IsSaqueRefin(oProposta.IsRefinParcelasVencidas))
                        {
                            oProposta.DadosRefin = ConsultarPropostaDadosRefin(oProposta.NumeroProposta);
                        }

                        oRegras.Add(oProposta);
                    }
                }

            }
            return oRegras;
        }

        /// <summary>
        /// Returns null when there is no row. PBTRANSACTION and PBVALOR fall back to an empty
        /// string and 0 when DBNull, while the other columns are converted directly.
        /// </summary>
        public PropostaBeneficiario ConsultarBeneficiarioProposta(int pNumeroProposta)
        {
            PropostaBeneficiario oRegras = null;

            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dsPropostas.Tables[0].Rows[0];

                oRegras = new PropostaBeneficiario();

                oRegras.TipoBeneficiario = Convert.ToString(dr["PBTPBNF"]).ConverterTipoBeneficiarioProposta();
                oRegras.NomeBeneficiario = Convert.ToString(dr["PBNOMEBNF"]);
                oRegras.CGCBeneficiario = Convert.ToString(dr["PBCGC"]);
                oRegras.TipoConta = Convert.ToInt32(dr["PBTPCONTA"]).ConverterTipoConta();
                oRegras.NumeroBanco = Convert.ToString(dr["PBNRBCO"]);
                oRegras.NumeroAgencia = Convert.ToString(dr["PBNRAGE"]);
                oRegras.NumeroDVAgencia = Convert.ToString(dr["PBDVAGE"]);
                oRegras.NumeroConta = Convert.ToString(dr["PBNRCC"]);
                oRegras.NumeroDVConta = Convert.ToString(dr["PBDVCC"]);
                oRegras.NSU = Convert.ToString(dr["PBNSU"]);
                oRegras.IDExterno = Convert.ToString(dr["PBIDEXT"]);
                oRegras.NroTransaction = dr["PBTRANSACTION"] != DBNull.Value ? Convert.ToString(dr["PBTRANSACTION"]) : String.Empty;
                oRegras.DataLiberacao = Convert.ToDateTime(dr["PBDTLIB"]);
                oRegras.QuantidadeRetornosTED = Convert.ToInt32(dr["PBQTDRET"]);
                oRegras.Valor = dr["PBVALOR"] != DBNull.Value ? Convert.ToDouble(dr["PBVALOR"]) : 0;
            }

            return oRegras;
        }

        /// <summary>
        /// Same mapping as ConsultarBeneficiarioProposta, keyed by NSU, but it also fills
        /// NumeroProposta and leaves QuantidadeRetornosTED and Valor unset.
        /// </summary>
        public PropostaBeneficiario ConsultarBeneficiarioPropostaNSU(string pNSU)
        {
            PropostaBeneficiario oRegras = null;

            object[] prms = { pNSU };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_NSU, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dsPropostas.Tables[0].Rows[0];

                oRegras = new PropostaBeneficiario();

                oRegras.NumeroProposta = Convert.ToInt32(dr["PBNRPROP"]);
                oRegras.TipoBeneficiario = Convert.ToString(dr["PBTPBNF"]).ConverterTipoBeneficiarioProposta();
                oRegras.NomeBeneficiario = Convert.ToString(dr["PBNOMEBNF"]);
                oRegras.CGCBeneficiario = Convert.ToString(dr["PBCGC"]);
                oRegras.TipoConta = Convert.ToInt32(dr["PBTPCONTA"]).ConverterTipoConta();
                oRegras.NumeroBanco = Convert.ToString(dr["PBNRBCO"]);
                oRegras.NumeroAgencia = Convert.ToString(dr["PBNRAGE"]);
                oRegras.NumeroDVAgencia = Convert.ToString(dr["PBDVAGE"]);
                oRegras.NumeroConta = Convert.ToString(dr["PBNRCC"]);
                oRegras.NumeroDVConta = Convert.ToString(dr["PBDVCC"]);
                oRegras.NSU = Convert.ToString(dr["PBNSU"]);
                oRegras.IDExterno = Convert.ToString(dr["PBIDEXT"]);
                oRegras.NroTransaction = dr["PBTRANSACTION"] != DBNull.Value ? Convert.ToString(dr["PBTRANSACTION"]) : String.Empty;
                oRegras.DataLiberacao = Convert.ToDateTime(dr["PBDTLIB"]);
            }

            return oRegras;
        }

        /// <summary>
        /// Returns null when the proposal has no insurance row; otherwise the first row's value,
        /// recurrence and abatement.
        /// </summary>
        public ProdutoSeguro ConsultarProdutoSeguro(int pNumeroProposta)
        {
            ProdutoSeguro oRegras = null;

            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_SEGURO_CONSULTAR, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dsPropostas.Tables[0].Rows[0];

                oRegras = new ProdutoSeguro();

                oRegras.ValorSeguro = Convert.ToDouble(dr["PSVALOR"]);
                oRegras.Recorrencia = Convert.ToString(dr["PSRECORRENCIA"]);
                oRegras.Abatimento = Convert.ToString(dr["PSABATIMENTO"]);
            }

            return oRegras;
        }

        /// <summary>
        /// Both overloads share one procedure: this one sends the number with an empty external id,
        /// the other sends 0 with the id. The details added afterwards are the same as in
        /// ConsultarProposta.
        /// </summary>
        public Proposta ConsultarProposta_Usuario(int pNumeroProposta, string pLoginUsuario)
        {
            Proposta oRegras = null;

            object[] prms = { pNumeroProposta, string.Empty, pLoginUsuario };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_USUARIO, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
                if (oRegras.TipoProposta.IsPropostaParcelado())
                {
                    oRegras.PropostaParcelado = ConsultarPropostaParcelado(pNumeroProposta);
                }
                if (oRegras.TipoProposta == TiposCartao.TipoProposta.CartaoCompraDeDivida)
                {
                    oRegras.DadosTransfer = ConsultarPropostaTransfer(pNumeroProposta);
                }
                if (oRegras.TipoProposta.IsSaqueRefin(oRegras.IsRefinParcelasVencidas))
                {
                    oRegras.DadosRefin = ConsultarPropostaDadosRefin(pNumeroProposta);
                }
                oRegras.ProdutoSeguro = ConsultarProdutoSeguro(pNumeroProposta);
            }

            return oRegras;
        }

        /// <summary>
        /// The proposal number is unknown up front, so the follow-up queries use the NumeroProposta
        /// read from the row.
        /// </summary>
        public Proposta ConsultarProposta_Usuario(string pIDExterno, string pLoginUsuario)
        {
            Proposta oRegras = null;

            object[] prms = { 0, pIDExterno, pLoginUsuario };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_USUARIO, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras = PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
                if (oRegras.TipoProposta.IsPropostaParcelado())
                {
                    oRegras.PropostaParcelado = ConsultarPropostaParcelado(oRegras.NumeroProposta);
                }
                if (oRegras.TipoProposta == TiposCartao.TipoProposta.CartaoCompraDeDivida)
                {
                    oRegras.DadosTransfer = ConsultarPropostaTransfer(oRegras.NumeroProposta);
                }

                if (oRegras.TipoProposta.IsSaqueRefin(oRegras.IsRefinParcelasVencidas))
                {
                    oRegras.DadosRefin = ConsultarPropostaDadosRefin(oRegras.NumeroProposta);
                }
                oRegras.ProdutoSeguro = ConsultarProdutoSeguro(oRegras.NumeroProposta);
            }

            return oRegras;
        }

        /// <summary>
        /// All documents of a proposal, each row through PreencherDataSetPropostaDocumento; an
        /// empty collection when none.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            DataSet dsPropostasDoc = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_DOCUMENTOS_CONSULTAR, ref prms);

            PropostaDocumentos documentos = new PropostaDocumentos();

            if (dsPropostasDoc.Tables.Count > 0 && dsPropostasDoc.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPropostasDoc.Tables[0].Rows)
                {
                    documentos.Add(PreencherDataSetPropostaDocumento(dr));
                }
            }

            return documentos;
        }

        /// <summary>
        /// The document type is turned into its stored integer by
        /// TiposCartao.ConverterTipoDocumentoInt.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta, TipoDocumento pTipoDocumento)
        {
            object[] prms = { pNumeroProposta, TiposCartao.ConverterTipoDocumentoInt(pTipoDocumento) };

            DataSet dsPropostasDoc = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO, ref prms);

            PropostaDocumentos documentos = new PropostaDocumentos();

            if (dsPropostasDoc.Tables.Count > 0 && dsPropostasDoc.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPropostasDoc.Tables[0].Rows)
                {
                    documentos.Add(PreencherDataSetPropostaDocumento(dr));
                }
            }

            return documentos;
        }

        /// <summary>
        /// Empty collection when the proposal has no locks.
        /// </summary>
        public PropostaBloqueios ConsultarBloqueioProposta(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_BLOQUEIO_CONSULTAR, ref prms);

            PropostaBloqueios bloqueios = new PropostaBloqueios();

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPropostas.Tables[0].Rows)
                {
                    bloqueios.Add(PreencherDataSetPropostaBloqueio(dr));
                }
            }

            return bloqueios;
        }

        /// <summary>
        /// One refinancing entry per contract row, each followed by a query for that contract's
        /// installments, so n contracts mean n + 1 round trips.
        /// </summary>
        public PropostasRefin ConsultarPropostaDadosRefin(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            DataSet dsProposta = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_REFIN_CONSULTAR, ref prms);

            PropostasRefin oRegras = new PropostasRefin();

            if (dsProposta.Tables.Count > 0 && dsProposta.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsProposta.Tables[0].Rows)
                {
                    PropostaRefin oRefin = new PropostaRefin();

                    oRefin.CodigoCliente = Convert.ToString(dr["PRCODCLI"]);
                    oRefin.CPF = Convert.ToString(dr["PRCPF"]);
                    oRefin.Matricula = Convert.ToString(dr["PRMATRICULA"]);
                    oRefin.NumeroContrato = Convert.ToString(dr["PRNROPER"]);
                    oRefin.Saldo = Convert.ToDouble(dr["PRSALDO"]);
                    oRefin.ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]);
                    oRefin.QuantidadeDeParcelas = Convert.ToInt32(dr["PRQTDPARC"]);
                    oRefin.QuantidadeParcAVencer = Convert.ToInt32(dr["PRQTDPARCAVN"]);
                    oRefin.QuantidadeParcVencidas = Convert.ToInt32(dr["PRQTDPARCVCD"]);
                    oRefin.QuantidadeParcAbertas = Convert.ToInt32(dr["PRQTDPARCAB"]);
                    oRefin.NumeroContratoExterno = Convert.ToString(dr["PRNROPEREXT"]);
                    // A DBNull PRISREFINTOTAL becomes null rather than false, so callers can tell
                    // an unknown value from a false one.
                    oRefin.IsRefinTotal = dr["PRISREFINTOTAL"] != DBNull.Value ? (bool?)Convert.ToBoolean(dr["PRISREFINTOTAL"]) : null;

                    oRefin.ParcelasRefin = ConsultarParcelasPropostaDadosRefin(pNumeroProposta, oRefin.NumeroContrato);

                    oRegras.Add(oRefin);
                }
            }

            return oRegras;
        }

        /// <summary>
        /// Installments of one refinanced contract; CodigoBaixa is not read back here, although the
        /// insert methods write it.
        /// </summary>
        public PropostaRefinParcelas ConsultarParcelasPropostaDadosRefin(int pNumeroProposta, string pNumeroContrato)
        {
            object[] prms = { pNumeroProposta, pNumeroContrato };

            DataSet dsProposta = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_REFIN_PARCELAS_CONSULTAR, ref prms);

            PropostaRefinParcelas oRegras = new PropostaRefinParcelas();

            if (dsProposta.Tables.Count > 0 && dsProposta.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsProposta.Tables[0].Rows)
                {
                    oRegras.Add(new PropostaRefinParcela
                    {
                        NumeroContrato = Convert.ToString(dr["PPNROPER"]),
                        NumeroParcela = Convert.ToInt32(dr["PPNRPARC"]),
                        ValorParcela = Convert.ToDouble(dr["PPVLRPARC"]),
                        SaldoParcela = Convert.ToDouble(dr["PPSLDPARC"]),
                        DataDeVencimento = Convert.ToDateTime(dr["PPDTVCTO"]),
                        ValorConfirmado = Convert.ToDouble(dr["PPVLRCONF"])
                    });
                }
            }

            return oRegras;
        }

        /// <summary>
        /// Shared by the three document queries; PDDOCINT, PROPERCONS, PRNROPER and EMNOMEEMP are
        /// read only when the row has them, so a column one procedure omits leaves that property at
        /// its default.
        /// </summary>
        private PropostaDocumento PreencherDataSetPropostaDocumento(DataRow dr)
        {
            PropostaDocumento oRegras = new PropostaDocumento();

            oRegras.IDArquivo = Convert.ToInt32(dr["PDIDARQ"]);
            oRegras.NumeroProposta = Convert.ToInt32(dr["PDNRPROP"]);
            oRegras.NomeArquivo = Convert.ToString(dr["PDNOMEARQ"]);
            oRegras.ExtensaoArquivo = TiposCartao.ConverterTipoExtensaoArquivo(Convert.ToString(dr["PDEXTENSAO"]));
            oRegras.Tamanho = Convert.ToInt32(dr["PDTAMANHO"]);
            oRegras.TipoDocumento = TiposCartao.ConverterTipoDocumento(Convert.ToInt32(dr["PDTIPODOC"]));
            if (dr.ExisteCampo("PDDOCINT"))
            {
                oRegras.DocumentoInterno = Convert.ToString(dr["PDDOCINT"]) == "S";
            }
            if (dr.ExisteCampo("PROPERCONS"))
            {
                oRegras.NumeroOperacaoConsignada = Convert.ToString(dr["PROPERCONS"]);
            }
            if (dr.ExisteCampo("PRNROPER"))
            {
                oRegras.NumeroOperacao = Convert.ToString(dr["PRNROPER"]);
            }

            if (dr.ExisteCampo("EMNOMEEMP"))
            {
                oRegras.NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]);
            }

            // Writes into DadosCadastro without creating it, so a new PropostaDocumento must
            // already hold one.
            oRegras.DadosCadastro.UsuarioInclusao = Convert.ToString(dr["PDUSUCAD"]);
            oRegras.DadosCadastro.DataDeCadastro = Convert.ToDateTime(dr["PDDTCAD"]);
            oRegras.DadosCadastro.UsuarioAlteracao = Convert.ToString(dr["PDUSUALT"]);
            oRegras.DadosCadastro.DataDeAlteracao = Convert.ToDateTime(dr["PDDTALT"]);

            return oRegras;
        }

        private PropostaBloqueio PreencherDataSetPropostaBloqueio(DataRow dr)
        {
            PropostaBloqueio oRegras = new PropostaBloqueio();

            oRegras.NumeroProposta = Convert.ToInt32(dr["PBNRPROP"]);
            oRegras.CPF = Convert.ToString(dr["PBCPF"]);
            oRegras.LoginUsuario = Convert.ToString(dr["PBLOGIN"]);
            oRegras.DataBloqueio = Convert.ToDateTime(dr["PBDTBLOQ"]);
            oRegras.NumeroAtividade = Convert.ToInt32(dr["PBNRATIV"]);
            oRegras.DescricaoAtividade = Convert.ToString(dr["ETDESCRICAO"]);

            return oRegras;
        }

        /// <summary>
        /// Turns a workflow-search row into a display item; several fields are stored as text
        /// descriptions rather than enums.
        /// </summary>
        private PropostaEsteira PreencherDataSetPropostaEsteiraCartao(DataRow dr)
        {
            PropostaEsteira oRegras = new PropostaEsteira();

            oRegras.NumeroProposta = Convert.ToInt32(dr["PRNRPROP"]);
            oRegras.NumeroContrato = Convert.ToString(dr["PRNROPER"]);
            oRegras.NumeroContratoExterno = Convert.ToString(dr["PRNROPEREXT"]);
            oRegras.CodigoCliente = Convert.ToInt32(dr["PRCODCLI"]);
            oRegras.CodigoProponente = Convert.ToInt32(dr["PRCODPROP"]);
            oRegras.NomeCliente = Convert.ToString(dr["PCNOMECLI"]);
            oRegras.CPFCliente = Convert.ToString(dr["PCCPF"]);
            oRegras.NumeroBeneficio = Convert.ToString(dr["PCNRBENEF"]);
            oRegras.ValorSolicitado = Convert.ToDouble(dr["PRVLRSOL"]);
            oRegras.ValorSolicitadoCliente = Convert.ToDouble(dr["PPVLRSOLCLI"]);
            oRegras.ValorFinanciado = Convert.ToDouble(dr["PRVLRFIN"]);
            oRegras.ValorSaque = Convert.ToDouble(dr["PRVLRSAQ"]);
            oRegras.ValorLimiteSaque = Convert.ToDouble(dr["PRVLRLIMSAQCOMP"]);
            oRegras.PMTSaque = Convert.ToDouble(dr["PPVLRPARC"]);
            oRegras.PrazoSaque = Convert.ToInt32(dr["PPQTDPARC"]);
            oRegras.Prazo = Convert.ToInt32(dr["PRQTDPARC"]);
            oRegras.ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]);
            oRegras.SituacaoProposta = TiposCartao.ConverterTipoSituacaoProposta(Convert.ToString(dr["PSSITPROP"]));
            oRegras.SituacaoPropostaString = Convert.ToString(dr["PSSITPROP"]);
            oRegras.DataCadastro = Convert.ToDateTime(dr["PRDTCAD"]);
            oRegras.DataAlteracao = Convert.ToDateTime(dr["PRDTALT"]);
            oRegras.LoginUsuario = Convert.ToString(dr["USLOGIN"]);
            oRegras.NomeUsuarioDigitador = Convert.ToString(dr["USNOMEUSU"]);
            oRegras.NomeEsteira = Convert.ToString(dr["EMNOMEEST"]);
            oRegras.NumeroAtividade = Convert.ToInt32(dr["PSNRATIV"]);
            oRegras.DescricaoAtividade = Convert.ToString(dr["ETDESCRICAO"]);
            if (dr.ExisteCampo("ETDESCRICAOEXT"))
            {
                oRegras.DescricaoVisualizacaoExterna = Convert.ToString(dr["ETDESCRICAOEXT"]);
            }
            oRegras.OcultaUsuarioExterno = dr.ExisteCampo("ETOCULTAEXT") && CampoVerdadeiro(dr["ETOCULTAEXT"]);
            oRegras.FaseEsteira = Convert.ToInt32(dr["ETFASE"]);
            oRegras.ProcessoEsteira = TiposCartao.ConverterProcessoEsteira(Convert.ToString(dr["ETPROCESSO"]));
            oRegras.NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]);
            oRegras.NomePromotora = Convert.ToString(dr["PRNOMEPROM"]);
            // Numbers not defined in TipoProposta, such as 99, get the NaoDefinido description
            // instead of failing.
            int numVlrTipoProposta = Convert.ToInt32(dr["PRTPPROP"]);
            if (Enum.IsDefined(typeof(TiposCartao.TipoProposta), numVlrTipoProposta))
            {
                oRegras.TipoProposta = ((TiposCartao.TipoProposta)numVlrTipoProposta).ToDescription();
            }
            else
            {
                oRegras.TipoProposta = TiposCartao.TipoProposta.NaoDefinido.ToDescription();
            }
            // The product code goes through two steps: number to TipoProduto enum, then enum to
            // its description.
            oRegras.TipoProduto = TiposCartao.ConverterDescricaoTipoProduto(TiposCartao.ConverterTipoProduto(Convert.ToInt32(dr["PRTPPROD"])));
            oRegras.NomeProduto = Convert.ToString(dr["PRNOMEPROD"]);
            // Only the exact text "SIM" marks the proposal as locked; any other value, an empty
            // string included, reads as unlocked.
            oRegras.PropostaBloqueada = Convert.ToString(dr["PROPBLOQUEIO"]) == "SIM";
            oRegras.Data1VctoBoleto = Convert.ToDateTime(dr["DT1VCTOBOLETO"]);
            oRegras.URLFormalizacao = Convert.ToString(dr["PRURLFORMALIZ"]);
            return oRegras;
        }

        /// <summary>
        /// Convert.ToString turns DBNull into an empty string, so "S", "1" and "TRUE" give true,
        /// while DBNull, "N" and "0" give false.
        /// </summary>
        private static bool CampoVerdadeiro(object valor)
        {
            string texto = Convert.ToString(valor);
            return texto == "S" || texto == "1" || string.Equals(texto, bool.TrueString, StringComparison.OrdinalIgnoreCase);
        }

        private Proposta PreencherDataSetProposta(DataRow dr)
        {
            Proposta oRegras = new Proposta();

            oRegras.NumeroProposta = Convert.ToInt32(dr["PRNRPROP"]);
            oRegras.TipoProposta = TiposCartao.ConverterTipoProposta(Convert.ToInt32(dr["PRTPPROP"]));
            oRegras.CodigoCliente = Convert.ToInt32(dr["PRCODCLI"]);
            oRegras.CodigoProponente = Convert.ToInt32(dr["PRCODPROP"]);
            oRegras.TipoPessoa = Convert.ToString(dr["CLTPFJ"]).ConverterTipoPessoa();
            oRegras.CPFCliente = Convert.ToString(dr["CLCPFCLI"]);
            oRegras.NomeCliente = Convert.ToString(dr["CLNOMECLI"]);
            oRegras.Matricula = Convert.ToString(dr["CLNRBENEF"]);
            oRegras.DataNascimento = Convert.ToDateTime(dr["CLDTNASC"]);
            oRegras.ValorSolicitado = Convert.ToDouble(dr["PRVLRSOL"]);
            oRegras.ValorIOF = Convert.ToDouble(dr["PRVLRIOF"]);
            oRegras.ValorFinanciado = Convert.ToDouble(dr["PRVLRFIN"]);
            oRegras.Prazo = Convert.ToInt32(dr["PRQTDPARC"]);
            oRegras.ValorParcela = Convert.ToDouble(dr["PRVLRPARC"]);
            oRegras.ValorBruto = Convert.ToDouble(dr["PRVLRBRUTO"]);
            oRegras.ValorLiquidoCliente = Convert.ToDouble(dr["PRVLRLIQ"]);
            oRegras.ValorCompra = Convert.ToDouble(dr["PRVLRCOMPRA"]);
            oRegras.ValorRefin = Convert.ToDouble(dr["PRVLRREFIN"]);
            oRegras.ValorDespesas = Convert.ToDouble(dr["PRVLRDSP"]);
            oRegras.ValorTC = Convert.ToDouble(dr["PRVLRTC"]);
            oRegras.ValorComissao = Convert.ToDouble(dr["PRVLRCMSS"]);
            oRegras.ValorAnuidade = Convert.ToDouble(dr["PRVLRANUID"]);
            oRegras.ValorSaqueComplementar = Convert.ToDouble(dr["PRVLRSAQCOMP"]);
            oRegras.ValorTarifaCartao = Convert.ToDouble(dr["PRVLRTARIFA"]);
            oRegras.ValorLimiteSaqueComplementar = Convert.ToDouble(dr["PRVLRLIMSAQCOMP"]);
            oRegras.ValorLimiteCompra = Convert.ToDouble(dr["PRVLRLIMCOMPRA"]);
            oRegras.ValorMargemTotal = Convert.ToDouble(dr["PRVLRRMCDSP"]);
            oRegras.TaxaCLMes = Convert.ToDouble(dr["PRTXCLAM"]);
            oRegras.TaxaCLAno = Convert.ToDouble(dr["PRTXCLAA"]);
            oRegras.TaxaAPMes = Convert.ToDouble(dr["PRTXAPAM"]);
            oRegras.TaxaAPAno = Convert.ToDouble(dr["PRTXAPAA"]);
            oRegras.TaxaNominalMes = Convert.ToDouble(dr["PRTXNOMAM"]);
            oRegras.TaxaNominalAno = Convert.ToDouble(dr["PRTXNOMAA"]);
            oRegras.TaxaCETMes = Convert.ToDouble(dr["PRTXCETAM"]);
            oRegras.TaxaCETAno = Convert.ToDouble(dr["PRTXCETAA"]);
            oRegras.Coeficiente = Convert.ToDouble(dr["PRCOEFICIENTE"]);
            oRegras.CodigoProduto = Convert.ToInt32(dr["PRCODPRD"]);
            oRegras.TipoProduto = TiposCartao.ConverterTipoProduto(Convert.ToInt32(dr["PRTPPROD"]));
            oRegras.CodigoEsteira = Convert.ToInt32(dr["PRCODEST"]);
            oRegras.CodigoBanco = Convert.ToInt32(dr["PRCODBANCO"]);
            oRegras.NomeBanco = Convert.ToString(dr["BCNOMEBANCO"]);
            oRegras.CodigoMatriz = Convert.ToInt32(dr["PRCODMAT"]);
            oRegras.NomeMatriz = Convert.ToString(dr["MANOMEMAT"]);
            oRegras.CodigoPromotora = Convert.ToInt32(dr["PRCODPROM"]);
            oRegras.NomePromotora = Convert.ToString(dr["PRNOMEPROM"]);
            oRegras.CodigoGerente = Convert.ToInt32(dr["PRCODGER"]);
            oRegras.NomeGerente = Convert.ToString(dr["GENOMEGER"]);
            oRegras.CodigoOperador = Convert.ToInt32(dr["PRCODOPE"]);
            oRegras.NomeOperador = Convert.ToString(dr["OPNOMEOPE"]);
            oRegras.CodigoLoja = Convert.ToInt32(dr["PRCODLOJA"]);
            oRegras.NomeLoja = Convert.ToString(dr["LONOMELOJA"]);
            oRegras.CodigoEmpregador = Convert.ToInt32(dr["PRCODEMPR"]);
            oRegras.NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]);
            oRegras.CodigoOrgao = Convert.ToInt32(dr["PRCODORGAO"]);
            oRegras.NomeOrgao = Convert.ToString(dr["ORNOMEORG"]);
            oRegras.CodigoSindicato = Convert.ToInt32(dr["PRCODSIND"]);
            oRegras.NomeSindicato = Convert.ToString(dr["SDNOMESIND"]);
            oRegras.IDTabelaFinanciamento = Convert.ToInt32(dr["PRIDTABFIN"]);
            oRegras.NumeroTabela = Convert.ToString(dr["PRTABELA"]);
            oRegras.NomeTabela = Convert.ToString(dr["TFNOMETAB"]);
            oRegras.DataPrimeiroVencimento = Convert.ToDateTime(dr["PRDT1VCTO"]);
            oRegras.DataUltimoVencimento = Convert.ToDateTime(dr["PRDTULTVCTO"]);
            oRegras.NumeroContrato = Convert.ToString(dr["PRNROPER"]);
            oRegras.NumeroContratoExterno = Convert.ToString(dr["PRNROPEREXT"]);
            oRegras.NumeroOperacaoConsignada = Convert.ToString(dr["PROPERCONS"]);
            oRegras.NumeroCartao = Convert.ToString(dr["PRNRCARTAO"]);
            oRegras.IDExterno = Convert.ToString(dr["PRIDEXT"]);
            oRegras.NumeroLote = Convert.ToInt32(dr["PRNRLOTE"]);
            oRegras.IDFormalizacao = Convert.ToString(dr["PRIDKAPMUG"]);
            oRegras.DataBase = Convert.ToDateTime(dr["PRDTBASE"]);
            oRegras.OrigemProposta = Convert.ToString(dr["PRORIGEM"]);
            oRegras.UrlCCBAssinada = Convert.ToString(dr["PRURLCCB"]);
            oRegras.UrlCCBNaoAssinada = Convert.ToString(dr["PRURLCCB2"]);
            oRegras.ADE = Convert.ToString(dr["PRADE"]);
            // Seguro and Beneficiario are created here, so the nested assignments that follow
            // always have an object to write into.
            oRegras.Seguro = new PropostaSeguro();
            oRegras.Seguro.ContratouSeguro = Convert.ToString(dr["PRSEGURO"]) == "S";
            oRegras.Seguro.ValorSegurado = Convert.ToDouble(dr["PRVLRSEGURADO"]);
            oRegras.Seguro.ValorSeguro = Convert.ToDouble(dr["PRVLRSEGURO"]);
            oRegras.Seguro.ValorIOFSeguro = Convert.ToDouble(dr["PRIOFSEGURO"]);
            oRegras.DataCadastro = Convert.ToDateTime(dr["PRDTCAD"]);
            oRegras.CodigoUsuario = Convert.ToString(dr["PRUSUCAD"]);
            oRegras.PropostaCadastradaNoBanco = Convert.ToString(dr["PRCADBANCO"]) == "S";
            oRegras.Beneficiario = new PropostaBeneficiario();
            oRegras.Beneficiario.TipoBeneficiario = Convert.ToString(dr["PBTPBNF"]).ConverterTipoBeneficiarioProposta();
            oRegras.Beneficiario.NomeBeneficiario = Convert.ToString(dr["PBNOMEBNF"]);
            oRegras.Beneficiario.CGCBeneficiario = Convert.ToString(dr["PBCGC"]);
            oRegras.Beneficiario.TipoConta = Convert.ToInt32(dr["PBTPCONTA"]).ConverterTipoConta();
            oRegras.Beneficiario.NumeroBanco = Convert.ToString(dr["PBNRBCO"]);
            oRegras.Beneficiario.NumeroAgencia = Convert.ToString(dr["PBNRAGE"]);
            oRegras.Beneficiario.NumeroDVAgencia = Convert.ToString(dr["PBDVAGE"]);
            oRegras.Beneficiario.NumeroConta = Convert.ToString(dr["PBNRCC"]);
            oRegras.Beneficiario.NumeroDVConta = Convert.ToString(dr["PBDVCC"]);
            oRegras.Beneficiario.NSU = Convert.ToString(dr["PBNSU"]);
            oRegras.Beneficiario.NroTransaction = dr["PBTRANSACTION"] != DBNull.Value ? Convert.ToString(dr["PBTRANSACTION"]) : String.Empty;
            oRegras.Beneficiario.IDExterno = dr["PBIDEXT"] != DBNull.Value ? Convert.ToString(dr["PBIDEXT"]) : String.Empty;
            oRegras.Beneficiario.DataLiberacao = Convert.ToDateTime(dr["PBDTLIB"]);

            if (dr["PRURLFORMALIZ"] != null)
            {
                oRegras.URLFormalizacao = Convert.ToString(dr["PRURLFORMALIZ"]);
            }

            // A DBNull convention type defaults to Padrao; any other value goes through
            // ConverterTipoCalculoConvenio.
            oRegras.TipoCalculoConvenio = dr["PRTIPOCALCULOCONVENIO"] == null || dr["PRTIPOCALCULOCONVENIO"] == DBNull.Value ? TiposCartao.TipoCalculoConvenio.Padrao : Convert.ToString(dr["PRTIPOCALCULOCONVENIO"]).ConverterTipoCalculoConvenio();

            if (dr.ExisteCampo("PRIDCCB"))
            {
                oRegras.IDCCB = Convert.ToString(dr["PRIDCCB"]);
            }

            oRegras.IDOriginador = dr.ExisteCampo("PRIDORIGINADOR") ? dr.FieldToString("PRIDORIGINADOR") : String.Empty;

            // A row without this column reads as MultiAutenticacao, not Padrao, the default
            // AtualizarPropostaIdFormalizacao writes.
            oRegras.TipoAutenticacaoFormalizacao = dr.ExisteCampo("PRAUTENTICACAOFORMALIZACAO") ?
                                                TiposCartao.ConverterTipoAutenticacaoFormalizacao(dr.FieldToString("PRAUTENTICACAOFORMALIZACAO")) : TiposCartao.TipoAutenticacaoFormalizacao.MultiAutenticacao;

            // A missing column counts as false; ConsultarProposta passes this flag to
            // IsSaqueRefin.
            oRegras.IsRefinParcelasVencidas = dr.ExisteCampo("PRISREFINPARCVENCIDA") ? dr.FieldToBoolean("PRISREFINPARCVENCIDA") : false;

            return oRegras;
        }

        /// <summary>
        /// Card proposal row: limits, RMC value and employer and organ names.
        /// </summary>
        private PropostaCartao PreencherDataSetPropostaCartao(DataRow dr)
        {
            PropostaCartao oRegras = new PropostaCartao();

            oRegras.NumeroProposta = Convert.ToInt32(dr["PCNRPROP"]);
            oRegras.CPFCliente = Convert.ToString(dr["PCCPF"]);
            oRegras.NomeCliente = Convert.ToString(dr["PCNOMECLI"]);
            oRegras.Matricula = Convert.ToString(dr["PCMATRICULA"]);
            oRegras.NomeClienteCartao = Convert.ToString(dr["PCNOMECARTAO"]);
            oRegras.ValorRMC = Convert.ToDouble(dr["PCVLRRMC"]);
            oRegras.ValorLimiteTotal = Convert.ToDouble(dr["PCVLRLIMTOT"]);
            oRegras.ValorLimiteSaque = Convert.ToDouble(dr["PCVLRLIMSAQUE"]);
            oRegras.ValorLimiteCompra = Convert.ToDouble(dr["PCVLRLIMCOMPRA"]);
            oRegras.CodigoEmpregador = Convert.ToInt32(dr["PCCODEMPR"]);
            oRegras.NomeEmpregador = Convert.ToString(dr["EMNOMEEMP"]);
            oRegras.CodigoOrgao = Convert.ToInt32(dr["PCCODORGAO"]);
            oRegras.NomeOrgao = Convert.ToString(dr["ORNOMEORG"]);

            return oRegras;
        }

        /// <summary>
        /// Maps the external card record; the two situation columns are optional.
        /// </summary>
        private PropostaCartaoDock PreencherDataSetPropostaCartaoDock(DataRow dr)
        {
            PropostaCartaoDock oRegras = new PropostaCartaoDock
            {
                NumeroProposta = Convert.ToInt32(dr["PCDNRPROP"]),
                IdClienteDock = Convert.ToString(dr["PCDIDCLIENTEDOCK"]),
                IdContaDock = Convert.ToString(dr["PCDIDCONTADOCK"]),
                IdCartaoDock = Convert.ToInt32(dr["PCDIDCARTAODOCK"]),
                NumeroCartaoDock = Convert.ToString(dr["PCDNRCARTAODOCK"]),
                DataValidadeCartaoDock = Convert.ToDateTime(dr["PCDDTVALIDCARTAODOCK"]),
            };

            // A missing column gives NaoIniciado and BloqueioPrimario; the int-to-enum cast
            // accepts any integer, so a code with no named member passes through as its raw value.
            if (!dr.ExisteCampo("PCDSITPROCDOCK")) oRegras.SituacaoProcessoDock = TiposCartao.SituacaoProcessoDock.NaoIniciado;
            else oRegras.SituacaoProcessoDock = (TiposCartao.SituacaoProcessoDock)Convert.ToInt32(dr["PCDSITPROCDOCK"]);

            if (!dr.ExisteCampo("PCDSITCARTAODOCK")) oRegras.SituacaoCartaoDock = TiposCartao.SituacaoCartaoDock.BloqueioPrimario;
            else oRegras.SituacaoCartaoDock = (TiposCartao.SituacaoCartaoDock)Convert.ToInt32(dr["PCDSITCARTAODOCK"]);

            return oRegras;
        }

        /// <summary>
        /// History rows carry only a subset of proposal fields; TaxaCLAno, for one, is not read, so
        /// it keeps the default of a new Proposta.
        /// </summary>
        private Proposta PreencherDataSetPropostaHistorico(DataRow dr)
        {
            Proposta oRegras = new Proposta();

            oRegras.NumeroProposta = Convert.ToInt32(dr["PHNRPROP"]);
            oRegras.ValorSolicitado = Convert.ToDouble(dr["PHVLRSOL"]);
            oRegras.ValorIOF = Convert.ToDouble(dr["PHVLRIOF"]);
            oRegras.ValorFinanciado = Convert.ToDouble(dr["PHVLRFIN"]);
            oRegras.ValorParcela = Convert.ToDouble(dr["PHVLRPARC"]);
            oRegras.ValorBruto = Convert.ToDouble(dr["PHVLRBRUTO"]);
            oRegras.ValorLiquidoCliente = Convert.ToDouble(dr["PHVLRLIQ"]);
            oRegras.ValorSaqueComplementar = Convert.ToDouble(dr["PHVLRSAQCOMP"]);
            oRegras.ValorLimiteSaqueComplementar = Convert.ToDouble(dr["PHVLRLIMSAQCOMP"]);
            oRegras.ValorLimiteCompra = Convert.ToDouble(dr["PHVLRLIMCOMPRA"]);
            oRegras.TaxaCLMes = Convert.ToDouble(dr["PHTXCLAM"]);
            oRegras.TaxaAPMes = Convert.ToDouble(dr["PHTXAPAM"]);
            oRegras.TaxaAPAno = Convert.ToDouble(dr["PHTXAPAA"]);
            oRegras.TaxaNominalMes = Convert.ToDouble(dr["PHTXNOMAM"]);
            oRegras.TaxaNominalAno = Convert.ToDouble(dr["PHTXNOMAA"]);
            oRegras.TaxaCETMes = Convert.ToDouble(dr["PHTXCETAM"]);
            oRegras.TaxaCETAno = Convert.ToDouble(dr["PHTXCETAA"]);
            oRegras.DataPrimeiroVencimento = Convert.ToDateTime(dr["PHDT1VCTO"]);
            oRegras.DataUltimoVencimento = Convert.ToDateTime(dr["PHDTULTVCTO"]);
            oRegras.DataCadastro = Convert.ToDateTime(dr["PHDTCAD"]);
            oRegras.CodigoUsuario = Convert.ToString(dr["PHUSUCAD"]);
            oRegras.LoginUsuario = Convert.ToString(dr["USLOGIN"]);
            oRegras.TipoCalculoConvenio = dr["PHTIPOCALCULOCONVENIO"] == null || dr["PHTIPOCALCULOCONVENIO"] == DBNull.Value ? TiposCartao.TipoCalculoConvenio.Padrao : Convert.ToString(dr["PHTIPOCALCULOCONVENIO"]).ConverterTipoCalculoConvenio();

            return oRegras;
        }

        /// <summary>
        /// The three simulation columns are optional, and when absent the properties keep whatever
        /// a new PropostaParcelado holds.
        /// </summary>
        private PropostaParcelado PreencherDataSetPropostaParcelado(DataRow dr)
        {
            PropostaParcelado oRegras = new PropostaParcelado();

            oRegras.NumeroProposta = Convert.ToInt32(dr["PPNRPROP"]);
            oRegras.ValorSolicitado = Convert.ToDouble(dr["PPVLRSOL"]);
            oRegras.ValorIOF = Convert.ToDouble(dr["PPVLRIOF"]);
            oRegras.ValorFinanciado = Convert.ToDouble(dr["PPVLRFIN"]);
            oRegras.Prazo = Convert.ToInt32(dr["PPQTDPARC"]);
            oRegras.ValorParcela = Convert.ToDouble(dr["PPVLRPARC"]);
            oRegras.ValorBruto = Convert.ToDouble(dr["PPVLRBRUTO"]);
            oRegras.ValorLiquidoCliente = Convert.ToDouble(dr["PPVLRLIQ"]);
            oRegras.ValorTC = Convert.ToDouble(dr["PPVLRTC"]);
            oRegras.ValorComissaoFlat = Convert.ToDouble(dr["PPVLRCMSS"]);
            oRegras.TaxaCLMes = Convert.ToDouble(dr["PPTXCLAM"]);
            oRegras.TaxaCLAno = Convert.ToDouble(dr["PPTXCLAA"]);
            oRegras.TaxaAPMes = Convert.ToDouble(dr["PPTXAPAM"]);
            oRegras.TaxaAPAno = Convert.ToDouble(dr["PPTXAPAA"]);
            oRegras.TaxaNominalMes = Convert.ToDouble(dr["PPTXNOMAM"]);
            oRegras.TaxaNominalAno = Convert.ToDouble(dr["PPTXNOMAA"]);
            oRegras.TaxaCETMes = Convert.ToDouble(dr["PPTXCETAM"]);
            oRegras.TaxaCETAno = Convert.ToDouble(dr["PPTXCETAA"]);
            oRegras.IDTabelaFinanciamento = Convert.ToInt32(dr["PPIDTABFIN"]);
            oRegras.NumeroTabela = Convert.ToString(dr["PPTABELA"]);
            oRegras.DataPrimeiroVencimento = Convert.ToDateTime(dr["PPDT1VCTO"]);
            oRegras.DataUltimoVencimento = Convert.ToDateTime(dr["PPDTULTVCTO"]);
            if (dr.ExisteCampo("PPTPCALCSIMULACAO"))
            {
                oRegras.TpCalcSimulacao = Convert.ToInt32(dr["PPTPCALCSIMULACAO"]);
            }
            if (dr.ExisteCampo("PPVALORSIMULADO"))
            {
                oRegras.ValorSimulado = Convert.ToDouble(dr["PPVALORSIMULADO"]);
            }
            if (dr.ExisteCampo("PPCARENCIASIMULADA"))
            {
                oRegras.CarenciaSimulada = Convert.ToInt32(dr["PPCARENCIASIMULADA"]);
            }
            return oRegras;
        }

        /// <summary>
        /// The date is sent as "yyyy-MM-dd" text, dropping the time of day; the three text filters
        /// go unchanged.
        /// </summary>
        public PropostaDocumentos ConsultarDocumentosPropostas(DateTime pDataIntegracao, string pStatusProposta, string pCodigoConvenio, string pDocumentos)
        {
            object[] prms = { pDataIntegracao.ToString("yyyy-MM-dd"), pStatusProposta, pCodigoConvenio, pDocumentos };

            DataSet dsPropostasDoc = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_DOCUMENTOS_CONSULTAR_PARAMETROS, ref prms);

            PropostaDocumentos documentos = new PropostaDocumentos();

            if (dsPropostasDoc.Tables.Count > 0 && dsPropostasDoc.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPropostasDoc.Tables[0].Rows)
                {
                    documentos.Add(PreencherDataSetPropostaDocumento(dr));
                }
            }

            return documentos;
        }

        public void AtualizarPropostaURLFormalizacao(int pNumeroProposta, string pURLFormalizacao)
        {
            string[] parameterList = { "@NRPROP", "@URLFORMALIZ" };
            object[] objectList = { pNumeroProposta, pURLFormalizacao };
            DbType[] typeList = { DbType.Int32, DbType.String };
            ParameterDirection[] directionList = { ParameterDirection.Input, ParameterDirection.Input };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZAR_URLFORMALIZ, parameterList, ref objectList, typeList, directionList);
        }

        /// <summary>
        /// The array sends the file name second and the key third, the reverse of the method's
        /// parameter order.
        /// </summary>
        public void GravaDocumentosFormalizacao(int pNumeroProposta, string pChaveDocumento, string pNomeArquivo)
        {
            object[] prms = { pNumeroProposta, pNomeArquivo, pChaveDocumento };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_INCLUIR_FORMALIZACAO_DOCUMENTOS, ref prms);
        }

        /// <summary>
        /// Returns null when there are no documents; otherwise NumeroProposta comes from the
        /// argument, and DocumentosFormalizacao must already exist on a new PropostaFormalizacao.
        /// </summary>
        public PropostaFormalizacao ConsultarDocumentosFormalizacao(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            DataSet dsPropostasDoc = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS, ref prms);

            PropostaFormalizacao dsFormalizacao = new PropostaFormalizacao();

            if (dsPropostasDoc.Tables.Count > 0 && dsPropostasDoc.Tables[0].Rows.Count > 0)
            {
                dsFormalizacao.NumeroProposta = pNumeroProposta;

                foreach (DataRow dr in dsPropostasDoc.Tables[0].Rows)
                {
                    dsFormalizacao.DocumentosFormalizacao.Add(new DocumentoFormalizacao
                    {
                        Key = Convert.ToString(dr["PFDOCUMENTKEY"]),
                        Nome = Convert.ToString(dr["PFNOMEARQUIVO"]),
                        DataCadastro = Convert.ToDateTime(dr["PFDATACADASTRO"]),
                        Recebido = Convert.ToBoolean(dr["PFRECEBIDO"])
                    });
                }

                return dsFormalizacao;
            }

            return null;
        }

        /// <summary>
        /// Consulta as informacoes de documentacao da proposta pela chave do documento
        /// </summary>
        public PropostaFormalizacao ConsultarPropostaDocumentos(string pDocumentKey)
        {
            // NumeroProposta is rewritten for every row, so the last row's value is the one kept.
            object[] prms = { pDocumentKey };

            DataSet dsPropostasDoc = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_PELA_CHAVE, ref prms);

            PropostaFormalizacao dsFormalizacao = new PropostaFormalizacao();

            if (dsPropostasDoc.Tables.Count > 0 && dsPropostasDoc.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPropostasDoc.Tables[0].Rows)
                {
                    dsFormalizacao.NumeroProposta = Convert.ToInt32(dr["PFNRPROP"]);

                    dsFormalizacao.DocumentosFormalizacao.Add(new DocumentoFormalizacao
                    {
                        Key = Convert.ToString(dr["PFDOCUMENTKEY"]),
                        Nome = Convert.ToString(dr["PFNOMEARQUIVO"]),
                        DataCadastro = Convert.ToDateTime(dr["PFDATACADASTRO"]),
                        Recebido = Convert.ToBoolean(dr["PFRECEBIDO"])
                    });
                }

                return dsFormalizacao;
            }

            return null;
        }

        /// <summary>
        /// Atualiza Recebido para 1 de todos os documentos na proposta
        /// </summary>
        public void AtualizarRecebidosDocumentosFormalizacao(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ATUALIZA_DOCUMENTOS_FORMALIZACAO_RECEBIDOS, ref prms);
        }

        /// <summary>
        /// Consulta se existem propostas em andamento para o CPF
        /// </summary>
        /// <returns><see cref="Proposta"/> com ConsultaPropAndamento indicando se existem propostas em andamento</returns>
        public Proposta ConsultarPropostasAndamento(string pCPF)
        {
            // The Proposta serves only as a carrier for ConsultaPropAndamento; its other fields
            // stay at their defaults. The first table is read without a table-count check.
            Proposta oRegras = new Proposta();

            object[] prms = { pCPF };

            var dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_ANDAMENTO_CPF, ref prms);

            if (dsPropostas.Tables[0].Rows.Count > 0)
            {
                oRegras.ConsultaPropAndamento = true;
            }
            else
            {
                oRegras.ConsultaPropAndamento = false;
            }

            return oRegras;
        }

        /// <summary>
        /// Consulta se existe proposta integrada com base no numero da proposta
        /// </summary>
        public bool ConsultaPropostaIntegrada(int pNumeroProposta)
        {
            // Any row at all means integrated; a null DataSet or no table counts as not
            // integrated.
            object[] prms = { pNumeroProposta };

            DataSet dsProposta = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA_INTEGRADA, ref prms);

            if (dsProposta != null && dsProposta.Tables.Count > 0 && dsProposta.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same rule as ConsultaPropostaIntegrada, applied to a CPF through a different procedure.
        /// </summary>
        public bool ConsultaCPFPossuiPropIntegradaComSeguro(string pCPF)
        {
            object[] prms = { pCPF };

            DataSet dsProposta = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_SEGURO_PROPINTEGRADA, ref prms);

            return dsProposta != null && dsProposta.Tables.Count > 0 && dsProposta.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Uses the same procedure as ConsultarProposta but skips the follow-up queries, so only
        /// the base row's fields are filled; null when not found.
        /// </summary>
        public IBaseProposta ConsultarDadosBasicosProposta(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CONSULTAR_PROPOSTA, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                return PreencherDataSetProposta(dsPropostas.Tables[0].Rows[0]);
            }

            return null;
        }

        /// <summary>
        /// Clears all signature records of the proposal in one call; InserirAssinaturaUnico then
        /// adds them back one at a time.
        /// </summary>
        public void LimparAssinaturasUnico(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ASSINATURA_UNICO_LIMPAR, ref prms);
        }

        /// <summary>
        /// The document type is cast to its integer value, and the list methods below cast it back.
        /// </summary>
        public void InserirAssinaturaUnico(int pNumeroProposta, string pNomeArquivo, TipoDocumento pTipoDocumento)
        {
            object[] prms = { pNumeroProposta, pNomeArquivo, (int)pTipoDocumento };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_ASSINATURA_UNICO_INCLUIR, ref prms);
        }

        /// <summary>
        /// Keeps the procedure's row order and any repeated types, since it only projects
        /// TipoDocumento from ConsultarAssinaturasUnico.
        /// </summary>
        public List<TipoDocumento> ObterListaTiposDocumentoEnviadosAssinaturaUnico(int pNumeroProposta)
        {
            return ConsultarAssinaturasUnico(pNumeroProposta).Select(a => a.TipoDocumento).ToList();
        }

        /// <summary>
        /// Returns an empty list when there are no rows; each row's AUORDEM is exposed as Ordem.
        /// </summary>
        public List<PropostaAssinaturaUnico> ConsultarAssinaturasUnico(int pNumeroProposta)
        {
            List<PropostaAssinaturaUnico> retorno = new List<PropostaAssinaturaUnico>();

            object[] prms = { pNumeroProposta };

            DataSet dsPropostas = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_ASSINATURA_UNICO_CONSULTAR, ref prms);

            if (dsPropostas.Tables.Count > 0 && dsPropostas.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in dsPropostas.Tables[0].Rows)
                {
                    retorno.Add(new PropostaAssinaturaUnico
                    {
                        NumeroProposta = dr.FieldToInt("AUNRPROP"),
                        NomeArquivo = dr.FieldToString("AUNOMEARQUIVO"),
                        TipoDocumento = (TipoDocumento)dr.FieldToInt("AUTPDOC"),
                        Ordem = dr.FieldToInt("AUORDEM")
                    });
                }

            }

            return retorno;
        }

        /// <summary>
        /// Stores the person, process, type, status, creation time and internal id in signature
        /// order; ConsultarPropostaAarinPorIdInterno finds the row again by that internal id.
        /// </summary>
        public void GravarDadosAarin(int pNumeroProposta, string pPersonId, string pProcessId, string pType, string pStatus, DateTime pCreatedAt, string pIdInterno)
        {
            object[] prms = { pNumeroProposta, pPersonId, pProcessId, pType, pStatus, pCreatedAt, pIdInterno };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_AARIN_INCLUIR, ref prms);
        }

        /// <summary>
        /// The array order differs from the signature: status comes second, and the bank code goes
        /// before branch and account number.
        /// </summary>
        public void AtualizarDadosAarin(int pNumeroProposta, string pAccountId, DateTime pCreatedAt, DateTime pUpdatedAt, DateTime pDeletedAt, string pAccountTypeId, string pStatus
            , string pBranch, string pAccountNumber, string pRegulatoryType, string pCompe)
        {
            object[] prms = { pNumeroProposta, pStatus, pAccountId, pUpdatedAt, pDeletedAt, pAccountTypeId, pCompe, pBranch, pAccountNumber, pRegulatoryType };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_AARIN_ATUALIZAR, ref prms);
        }

        public void AtualizarStatusContaAarin(int pNumeroProposta, string pAccountId, string pPersonId, string pAccountTypeId, string pStatus)
        {
            object[] prms = { pNumeroProposta, pAccountId, pPersonId, pAccountTypeId, pStatus };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_AARIN_STATUS_CONTA_ATUALIZAR, ref prms);
        }

        /// <summary>
        /// Payment amounts are doubles here and are sent in signature order, ending with the
        /// guarantor's name and document.
        /// </summary>
        public void GravarDadosPagtoAarin(int pNumeroProposta, string pBankingTransactionId, string pBankingTransactionTypeId, string pId, DateTime pDueDate
            , string pReceiverCompe, string pBankName, string pPayeeName, string pPayeeCnpj, double pDiscountValue, double pRebateValue, double pBonusValue
            , double pFineValue, double pInterestValue, double pCalculatedValue, double pOriginalValue, string pDigitableLine, string pBoletoStatus
            , DateTime pExpectedPaymentDate, string pGuarantorDrawerName, string pGuarantorDrawerDocumentNumber)
        {
            object[] prms = { pNumeroProposta, pBankingTransactionId, pBankingTransactionTypeId, pId, pDueDate, pReceiverCompe, pBankName, pPayeeName, pPayeeCnpj, pDiscountValue
                            ,pRebateValue, pBonusValue, pFineValue, pInterestValue, pCalculatedValue, pOriginalValue, pDigitableLine, pBoletoStatus, pExpectedPaymentDate, pGuarantorDrawerName, pGuarantorDrawerDocumentNumber };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_AARIN_PGTO_INCLUIR, ref prms);
        }

        /// <summary>
        /// Amounts arrive as float, and the array order follows the procedure: the due date comes
        /// right after the payee document, before the amounts.
        /// </summary>
        public void AtualizarDadosPagtoAarin(int pNumeroProposta, string pBoletoId, string pStatus, string pBankingTransactionId, string pBankingTransactionTypeId,
            string pDebitedDraweeName, string pPayeeTradeName, string pPayeeName, string pPayeeDocumentNumber, string pPayerName, string pPayerDocumentNumber, DateTime pDueDate,
            float pOriginalValue, float pCalculatedValue, float pFineValue, float pInterestValue, float pDiscountValue, float pRebateValue, float pPaidValue, string pTransactionId,
            string pDigitableLine, string pReceiverBankName, string pBankName, float pMaxValue, float pMinValue, DateTime pScheduleDate, DateTime pPaymentDate, DateTime pDebitDate,
            string pGuarantorDrawerName, string pGuarantorDrawerDocumentNumber, string pProtocolNumberCbca)
        {
            object[] prms = { pNumeroProposta, pBoletoId, pStatus, pBankingTransactionId, pBankingTransactionTypeId, pDebitedDraweeName, pPayeeTradeName, pPayeeName, pPayeeDocumentNumber,
                            pDueDate, pOriginalValue, pCalculatedValue, pFineValue, pInterestValue, pDiscountValue, pRebateValue, pPaidValue, pTransactionId, pDigitableLine,
                            pReceiverBankName, pBankName, pMaxValue, pMinValue, pScheduleDate, pPaymentDate, pDebitDate,pGuarantorDrawerName,pGuarantorDrawerDocumentNumber,
                            pProtocolNumberCbca
            };

            AcessoTabelasIXTEREN.ExecutarRequisicao(PROC_PROPOSTA_CARTAO_AARIN_PGTO_ATUALIZAR, ref prms);
        }

        /// <summary>
        /// Returns the raw DataSet, so callers read the account columns by name.
        /// </summary>
        public DataSet ConsultarPropostaDadosContaAarin(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };

            return AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CARTAO_AARIN_CONSULTAR, ref prms);
        }

        /// <summary>
        /// Passes the array through TratarValoresNulos and returns the raw DataSet unchanged.
        /// </summary>
        public DataSet ConsultarPropostaDadosPgtoAarin(int pNumeroProposta)
        {
            object[] prms = { pNumeroProposta };
            prms = TratarValoresNulos(prms);

            return AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CARTAO_AARIN_CONSULTAR, ref prms);
        }

        /// <summary>
        /// Returns null when nothing matches, even though an instance is created first. Every
        /// column is optional: a missing one gives 0, an empty string or DateTime.MinValue.
        /// </summary>
        public PropostaAarin ConsultarPropostaAarinPorIdInterno(string pIdInterno)
        {
            object[] prms = { pIdInterno };
            prms = TratarValoresNulos(prms);

            DataSet dsProposta = AcessoTabelasIXTEREN.ObterRegistros(PROC_PROPOSTA_CARTAO_AARIN_CONSULTAR_ID, ref prms);

            PropostaAarin oRegras = new PropostaAarin();

            if (dsProposta != null && dsProposta.Tables != null && dsProposta.Tables.Count > 0 && dsProposta.Tables[0].Rows.Count > 0)
            {
                DataRow dr = dsProposta.Tables[0].Rows[0];

                oRegras.NumeroProposta = dr.ExisteCampo("PANRPROP") ? dr.FieldToInt("PANRPROP") : 0;
                oRegras.IdPessoa = dr.ExisteCampo("PAPERSONID") ? dr.FieldToString("PAPERSONID") : string.Empty;
                oRegras.IdProcesso = dr.ExisteCampo("PAPROCESSID") ? dr.FieldToString("PAPROCESSID") : string.Empty;
                oRegras.Tipo = dr.ExisteCampo("PATYPE") ? dr.FieldToString("PATYPE") : string.Empty;
                oRegras.Status = dr.ExisteCampo("PASTATUS") ? dr.FieldToString("PASTATUS") : string.Empty;
                oRegras.DataBase = dr.ExisteCampo("PADTCREATED") ? dr.FieldToDateTime("PADTCREATED") : DateTime.MinValue;
                oRegras.IdInterno = dr.ExisteCampo("PACONTAID") ? dr.FieldToString("PACONTAID") : string.Empty;

                return oRegras;
            }

            return null;
        }
    }
}
