/*
 * Declares, without implementing, the data-access operations for proposals. They cover creating a
 * proposal and changing its beneficiary, transfer, installment, refinancing, insurance,
 * formalization and workflow data. They also cover reading it back, either as model objects or as
 * untyped DataSets. Most members identify their proposal by the int pNumeroProposta, while a few
 * look proposals up by CPF, contract number, external ID, NSU or document key instead. The
 * interface has no access modifier, so it is internal to its assembly and only code there can
 * implement or call it. The declarations impose no order of calls; any such rule belongs to the
 * implementations.
 */
using System;
using System.Data;
using System.Collections.Generic;
using static IXTEREN.Cartao.DML.TiposCartao;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Cartao.Interfaces.Models;
using static IXTEREN.Acesso.DML.TiposAcesso;
using static IXTEREN.Padrao.DML.Tipos;

using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.DAL
{
    //----------------------------------------------------------------------------------------------------
    interface IDispatcherProposta
    {
        //----------------------------------------------------------------------------------------------------
        void AlterarBeneficiarioDataLiberacao(int pNumeroProposta
                                             , string pNSU
                                             , string pTransaction
                                             , DateTime pDataLiberacao
                                             , bool pPagamentoDevolvido);
        //----------------------------------------------------------------------------------------------------
        void AlterarBeneficiarioNSU(int pNumeroProposta
                                   , string pNSU
                                   , string pTransaction
                                   , double pValorTED);
        //----------------------------------------------------------------------------------------------------
        void AlterarBeneficiarioProposta(int pNumeroProposta
                                        , TipoBeneficiarioProposta pTipoBeneficiario
                                        , string pNomeBeneficiario
                                        , string pCGCBeneficiario
                                        , TipoConta pTipoConta
                                        , string pNrBanco
                                        , string pAgencia
                                        , string pConta
                                        , string pContaDV);
        //----------------------------------------------------------------------------------------------------
        void AtualizarBeneficiarioLiberacao(int pNumeroProposta
                                           , DateTime pDataLiberacao
                                           , double pValor);
        //----------------------------------------------------------------------------------------------------
        void AlterarOrigemEmLote(TipoOrigem pOrigemBase
                                , int pCodigoOrigemBase
                                , TipoOrigem pOrigemAlterar
                                , int pCodigoOrigemAlterar
                                , int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        void AlterarPropostaDadosTransf(int pNumeroProposta
                                       , int pNrLib
                                       , string pCodigoBanco
                                       , string pNumeroContrato
                                       , double pValorPMT
                                       , string pLinhaDigitavel
                                       , DateTime pDataVencimentoBoleto
                                       , double pValorBoleto
                                       , string pCodigoDesconto
                                       , int pPrazo
                                       , int pCodigoHistoricoLiberacao
                                       , string pTransfBanco
                                       , string pTransfAgencia
                                       , string pTransfConta
                                       , string pTransfDVConta);
        //----------------------------------------------------------------------------------------------------
        void AprovarPropostaEsteira(int pNumeroProposta
                                   , int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void AtualizarLimitesProposta(int pNumeroProposta
                                     , double pValorSolicitado
                                     , double pValorParcela
                                     , double pValorAnuidade
                                     , double pValorSaqueComplementar
                                     , double pValorSaqueRotativo
                                     , double pValorTarifa
                                     , double pValorLimiteSaqueRotativo
                                     , double pValorLimiteSaqueComplementar
                                     , double pValorLimiteCompra
                                     , int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaADE(int pNumeroProposta, string pADE);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaCodigoConvenioEmpr(int pNumeroProposta, string pCodigoConvenioEmpr);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaDataBase(int pNumeroProposta, DateTime pDataBase);
        //-------------------------------------------------------------------------------------
        void AtualizarPropostaIDCerq(int pNumeroProposta, long pIDCerq);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaIDExterno(int pNumeroProposta, string pIDExterno, int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaIdFormalizacao(int pNumeroProposta
                                            , string pIdFormalizacao
                                            , int pCodigoUsuario
                                            , TipoAutenticacaoFormalizacao pAutenticacaoFormalizacao);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaNRLote(int pNumeroProposta, int pNumeroLote);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaNROper(int pNumeroProposta, string pNumeroOperacao);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaNROperExt(int pNumeroProposta, string pNumeroOperacaoExterna);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaNumeroCartao(int pNumeroProposta, string pNumeroCartao);
        //-----------------------------------------------------------------
        void AtualizarPropostaOperacaoConsignada(int pNumeroProposta, string pNumeroOperacao);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaOrigens(int pNumeroProposta
                                     , int pCodigoOrgao
                                     , int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaParcelado(int pNumeroProposta
                                       , int pIDTabela
                                       , double pValorSolicitado
                                       , double pValorIOF
                                       , double pValorFinanciado
                                       , double pValorLiquidoCliente
                                       , int pQuantidadeParcelas
                                       , double pValorParcela
                                       , double pValorBruto
                                       , double pValorTC
                                       , double pTaxaCLAA
                                       , double pTaxaAPAA
                                       , double pTaxaNOMAA
                                       , double pTaxaCETAA
                                       , DateTime pData1Vcto
                                       , DateTime pDataUltVcto
                                       , double pValorSimulado = 0
                                       , int pCarenciaSimulada = 0);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaSeguro(int pNumeroProposta
                                    , bool pContratouSeguro
                                    , double pValorSegurado
                                    , double pValorSeguro
                                    , double pIOFSeguro);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaTipoFormalizacao(int pNumeroProposta
                                            , TipoFormalizacao pTipoFormalizacao
                                            , int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaURLCCBAssinada(int pNumeroProposta, string pURLCCB);
        //-----------------------------------------------------------------
        void AtualizarPropostaURLCCBNaoAssinada(int pNumeroProposta, string pURLCCB);
        //----------------------------------------------------------------------------------------------------
        void AtualizarPropostaURLFormalizacao(int pNumeroProposta, string pURLFormalizacao);
        //----------------------------------------------------------------------------------------------------
        void AtualizarRecebidosDocumentosFormalizacao(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        bool ConsultaPropostaIntegrada(int pNumeroProposta);
        //-------------------------------------------------------------------
        DataSet ConsultarAjudaProposta(string pLoginUsuario
                                      , string pCPF
                                      , string pNomeCliente
                                      , string pNumeroContrato
                                      , string pNumeroContratoExterno);
        //----------------------------------------------------------------------------------------------------
        PropostaBeneficiario ConsultarBeneficiarioProposta(int pNumeroProposta);
        //-----------------------------------------------------------------------
        PropostaBeneficiario ConsultarBeneficiarioPropostaNSU(string pNSU);
        //----------------------------------------------------------------------------------------------------
        PropostaBloqueios ConsultarBloqueioProposta(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        PropostaFormalizacao ConsultarDocumentosFormalizacao(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta, TipoDocumento pTipoDocumento);
        //----------------------------------------------------------------------------------------------------
        PropostaDocumentos ConsultarDocumentosPropostas(DateTime pDataIntegracao
                                                      , string pStatusProposta
                                                      , string pCodigoConvenio
                                                      , string pDocumentos);
        //----------------------------------------------------------------------------------------------------
        PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario
                                                  , DateTime pDataInicio
                                                  , DateTime pDataFim
                                                  , int pCodigoProduto
                                                  , TipoProposta pTipoProposta
                                                  , int pNumeroProposta
                                                  , string pCPF
                                                  , string pNomeCliente
                                                  , int pCodigoMatriz
                                                  , int pCodigoPromotora
                                                  , int pCodigoGerente
                                                  , int pCodigoOperador
                                                  , int pCodigoLoja
                                                  , string pCodigoEmpregador
                                                  , string pSituacaoProposta
                                                  , string pFase
                                                  , string pEsteiraAtividade
                                                  , DateTime pDtVctoBoleto
                                                  , string pNumeroCCB
                                                  , bool pOcultarAtividadesUsuarioExterno
                                                  , int pStartRow
                                                  , int pMaxRows);
        /// <summary>
        /// This overload repeats the parameters of the one above and adds pNumeroContrato just
        /// before pOcultarAtividadesUsuarioExterno. C# picks between the two by argument count and
        /// types, so a call that leaves the contract number out binds to the other overload.
        /// pStartRow and pMaxRows choose which slice of the matches comes back, so walking pages
        /// means changing only those two arguments and keeping every filter value the same. The
        /// DateTime filters are value types and cannot be null, so a caller without a date filter
        /// must still pass some DateTime; what the implementation does with such a value is not
        /// fixed by this declaration.
        /// </summary>
        PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario
                                                      , DateTime pDataInicio
                                                      , DateTime pDataFim
                                                      , int pCodigoProduto
                                                      , TipoProposta pTipoProposta
                                                      , int pNumeroProposta
                                                      , string pCPF
                                                      , string pNomeCliente
                                                      , int pCodigoMatriz
                                                      , int pCodigoPromotora
                                                      , int pCodigoGerente
                                                      , int pCodigoOperador
                                                      , int pCodigoLoja
                                                      , string pCodigoEmpregador
                                                      , string pSituacaoProposta
                                                      , string pFase
                                                      , string pEsteiraAtividade
                                                      , DateTime pDtVctoBoleto
                                                      , string pNumeroCCB
                                                      , string pNumeroContrato
                                                      , bool pOcultarAtividadesUsuarioExterno
                                                      , int pStartRow
                                                      , int pMaxRows);
        //----------------------------------------------------------------------------------------------------
        int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario
                                            , DateTime pDataInicio
                                            , DateTime pDataFim
                                            , int pCodigoProduto
                                            , TipoProposta pTipoProposta
                                            , int pNumeroProposta
                                            , string pCPF
                                            , string pNomeCliente
                                            , int pCodigoMatriz
                                            , int pCodigoPromotora
                                            , int pCodigoGerente
                                            , int pCodigoOperador
                                            , int pCodigoLoja
                                            , string pCodigoEmpregador
                                            , string pSituacaoProposta
                                            , string pFase
                                            , string pEsteiraAtividade
                                            , DateTime pDtVctoBoleto
                                            , string pNumeroCCB
                                            , bool pOcultarAtividadesUsuarioExterno);
        /// <summary>
        /// Takes the same filters, in the same order, as the paged ConsultarEsteiraCartaoProposta
        /// overload that includes pNumeroContrato, but without pStartRow and pMaxRows, and returns
        /// an int. A caller that shows a page together with a total has to pass identical filter
        /// values to both calls, or the count and the page describe different result sets. As with
        /// the list overloads, the pNumeroContrato argument is what separates this from the shorter
        /// declaration above, so dropping it silently switches which overload is called.
        /// </summary>
        int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario
                                            , DateTime pDataInicio
                                            , DateTime pDataFim
                                            , int pCodigoProduto
                                            , TipoProposta pTipoProposta
                                            , int pNumeroProposta
                                            , string pCPF
                                            , string pNomeCliente
                                            , int pCodigoMatriz
                                            , int pCodigoPromotora
                                            , int pCodigoGerente
                                            , int pCodigoOperador
                                            , int pCodigoLoja
                                            , string pCodigoEmpregador
                                            , string pSituacaoProposta
                                            , string pFase
                                            , string pEsteiraAtividade
                                            , DateTime pDtVctoBoleto
                                            , string pNumeroCCB
                                            , string pNumeroContrato
                                            , bool pOcultarAtividadesUsuarioExterno);
        //----------------------------------------------------------------------------------------------------
        PropostasObservacao ConsultarObservacaoProposta(int pNumeroProposta, int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        PropostaParcelas ConsultarParcelas(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        PropostaRefinParcelas ConsultarParcelasPropostaDadosRefin(int pNumeroProposta
                                                                , string pNumeroContrato);
        //----------------------------------------------------------------------------------------------------
        ProdutoSeguro ConsultarProdutoSeguro(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarProposta(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        PropostasCartao ConsultarPropostaCartao(string pCPF);
        //----------------------------------------------------------------------------------------------------
        Propostas ConsultarPropostaContrato(string pNumeroContrato);
        //----------------------------------------------------------------------------------------------------
        Propostas ConsultarPropostaCPF(string pCPF);
        //----------------------------------------------------------------------------------------------------
        PropostasRefin ConsultarPropostaDadosRefin(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        PropostaFormalizacao ConsultarPropostaDocumentos(string pDocumentKey);
        //----------------------------------------------------------------------------------------------------
        Propostas ConsultarPropostaEsteira(string pCPF
                                          , string pNumeroBeneficio
                                          , TipoSituacaoProposta pSituacaoProposta);
        //----------------------------------------------------------------------------------------------------
        Propostas ConsultarPropostaHistorico(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarPropostaIDExterno(string pIDExterno);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarPropostaIDCCB(string pIDCCB);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarPropostaIDOriginador(string pIDOriginador, int pCodigoPromotora);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarPropostaIdFormalizacao(string pIdFormalizacao);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarPropostaNumeroCartao(string pNrCartao);
        //----------------------------------------------------------------------------------------------------
        IPropostaParcelado ConsultarPropostaParcelado(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        DataSet ConsultarPropostaRisco(string pCpf);
        //----------------------------------------------------------------------------------------------------
        int ConsultarPropostaRiscoQtd(string pCpf);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarPropostasAndamento(string pCPF);
        //----------------------------------------------------------------------------------------------------
        Propostas ConsultarPropostasNRLote(int pNumeroLote);
        //----------------------------------------------------------------------------------------------------
        List<PropostaBeneficiario> ConsultarPropostaSplit(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        PropostasTransfer ConsultarPropostaTransfer(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarProposta_Usuario(int pNumeroProposta, string pLoginUsuario);
        //----------------------------------------------------------------------------------------------------
        Proposta ConsultarProposta_Usuario(string pIDExterno, string pLoginUsuario);
        //----------------------------------------------------------------------------------------------------
        PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta, bool pUltimaPosicao);
        //----------------------------------------------------------------------------------------------------
        void ExcluirBloqueioProposta(int pNumeroProposta, string pLogin);
        //----------------------------------------------------------------------------------------------------
        void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void ExcluirPropostaDadosTransf(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        void ExcluirPropostaParcela(int pNumeroProposta, int pNumeroParcela);
        //----------------------------------------------------------------------------------------------------
        void GravaDocumentosFormalizacao(int pNumeroProposta, string pChaveDocumento, string pNomeArquivo);
        //----------------------------------------------------------------------------------------------------
        void IncluirBloqueioProposta(int pNumeroProposta, string pCPF, string pLogin, int pNumeroAtividade);
        //----------------------------------------------------------------------------------------------------
        void IncluirCartaoProposta(int pNumeroProposta);
        //----------------------------------------------------------------------------------------------------
        void IncluirDocumento(int pNumeroProposta
                            , string pNomeArquivo
                            , TipoDocumento pTipoDocumento
                            , string pExtensao
                            , int pTamanho
                            , bool pDocumentoInterno
                            , int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void IncluirEnderecoProposta(int pNumeroProposta, Endereco pEndereco);
        //----------------------------------------------------------------------------------------------------
        void IncluirEsteiraProposta(int pNumeroProposta
                                  , TipoSituacaoProposta pTipoSituacaoProposta
                                  , int pCodigoMotivo
                                  , int pCodigoUsuario
                                  , int pNumeroAtividade
                                  , TipoAcaoEsteira pAcao
                                  , ProcessoEsteira pProcessoEsteira);
        //----------------------------------------------------------------------------------------------------
        //Adicionado para compatibilidade com versão anterior.  
        [Obsolete("Utilizar overload informando o numero da Atividade como string")]
        void IncluirObservacaoProposta(int pNumeroProposta, string pObservacao, int pCodigoUsuario, Boolean pObservacaoInterna);
        //----------------------------------------------------------------------------------------------------
        int IncluirProposta(TipoProposta pTipoProposta
                            , int pCodigoCliente
                            , TipoBeneficiarioProposta pTipoBeneficiarioProposta
                            , DateTime pDataBase
                            , double pValorSolicitado
                            , double pValorIOF
                            , double pValorFinanciado
                            , int pQtdParcelas
                            , double pValorParcela
                            , double pValorBruto
                            , double pValorLiquidoCliente
                            , double pValorCompra
                            , double pValorRefin
                            , double pValorAnuidade
                            , double pValorSaqueComplementar
                            , double pValorSaqueRotativo
                            , double pValorTarifa
                            , double pValorLimiteSaqueRotativo
                            , double pValorLimiteSaqueComplementar
                            , double pValorLimiteCompra
                            , double pTaxaCLAM
                            , double pTaxaCLAA
                            , double pTaxaAPAM
                            , double pTaxaAPAA
                            , double pTaxaNOMAM
                            , double pTaxaNOMAA
                            , double pTaxaCETAM
                            , double pTaxaCETAA
                            , string pCodigoMatriz
                            , string pCodigoPromotora
                            , string pCodigoGerente
                            , string pCodigoOperador
                            , string pCodigoLoja
                            , int pCodigoEmpregador
                            , int pCodigoOrgao
                            , int pCodigoSindicato
                            , int pCodigoTabelaFinanciamento
                            , DateTime pData1Vcto
                            , DateTime pDataUltVcto
                            , string pNumeroContrato
                            , int pCodigoProponente
                            , string pNumeroCartao
                            , int pNumeroLote
                            , string pOrigemProposta
                            , bool pContratouSeguro
                            , double pValorSegurado
                            , double pValorSeguro
                            , double pIOFSeguro
                            , double pValorMargem
                            , int pCodigoUsuario
                            , int pHistoricoFinanceiro
                            , string pIdOriginador
                            , bool isRefinParcelasVencidas
                        );
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaDadosParcelasRefin(int pNumeroProposta
                                             , string pNumeroContrato
                                             , int pNumeroParcela
                                             , double pValorParcela
                                             , double pSaldoParcela
                                             , DateTime pDataVencimento
                                             , double pValorConfirmado
                                             , int pCodigoBaixa = 0);
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaDadosRefin(int pNumeroProposta
                                      , string pCodigoCliente
                                      , string pCPF
                                      , string pMatricula
                                      , string pNumeroContrato
                                      , double pSaldo
                                      , double pValorParcela
                                      , int pPrazo
                                      , int pQtdParcAbertas
                                      , int pQtdParcVencidas
                                      , int pQtdParcAVencer
                                      , PropostaRefinParcelas pParcelas
                                      , string pNumeroContratoExterno
                                      , bool pRefinTotal);
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaDadosTransf(int pNumeroProposta
                                       , string pCodigoBanco
                                       , string pNumeroContrato
                                       , double pValorPMT
                                       , string pLinhaDigitavel
                                       , DateTime pDataVencimentoBoleto
                                       , double pValorBoleto
                                       , string pCodigoDesconto
                                       , int pPrazo
                                       , int pCodigoHistoricoLiberacao
                                       , string pTransfBanco
                                       , string pTransfAgencia
                                       , string pTransfConta
                                       , string pTransfDVConta);
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaLiberacao(int pIDServico
                                    , int pNumeroProposta
                                    , int pNumeroLiberacao
                                    , string pLogin
                                    , double pValor
                                    , StatusProcessamento pStatus);
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaParcela(int pNumeroProposta
                                   , int pNumeroParcela
                                   , double pValorPrincipal
                                   , double pValorJuros
                                   , double pValorIOC
                                   , DateTime pDataValidade
                                   , DateTime pDataVencimento
                                   , DateTime pData1Juros
                                   , DateTime pData2Juros
                                   , string pNumeroTitulo);
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaParcelado(int pNumeroProposta
                                     , double pValorSolicitado
                                     , double pValorIOF
                                     , double pValorFinanciado
                                     , int pQtdParcelas
                                     , double pValorParcela
                                     , double pValorBruto
                                     , double pValorTC
                                     , double pValorLiquidoCliente
                                     , DateTime pData1Vcto
                                     , DateTime pDataUltVcto
                                     , double pTaxaCLAM
                                     , double pTaxaCLAA
                                     , double pTaxaAPAM
                                     , double pTaxaAPAA
                                     , double pTaxaNOMAM
                                     , double pTaxaNOMAA
                                     , double pTaxaCETAM
                                     , double pTaxaCETAA
                                     , int pCodigoTabelaFinanciamento
                                     , int pTipoCalculoSimulacao
                                     , double pValorSimulado
                                     , int pCarenciaSimulada);
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaSeguro(int pNumeroProposta
                                  , ProdutoSeguro pProdutoSeguro);
        //----------------------------------------------------------------------------------------------------
        void IncluirPropostaSplit(int pNumeroProposta
                                , TipoBeneficiarioProposta pTipoBeneficiario
                                , string pNomeBeneficiario
                                , string pCGC
                                , TipoConta pTipoConta
                                , string pBanco
                                , string pAgencia
                                , string pConta
                                , string pDVConta
                                , double pValor
                                , double pTaxa);
        //----------------------------------------------------------------------------------------------------
        void IntegrarPropostaNoBackOffice(int pNumeroProposta, int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void IntegrarPropostaSeguroNoBackOffice(int pNumeroProposta, int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void IntegrarPropostaSeguroPrestamistaBackOffice(int pNumeroProposta, int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void PropostaLiberacaoAtualizar(int pIDServico
                                       , int pNumeroProposta
                                       , StatusProcessamento pStatus
                                       , DateTime pDataPagamento
                                       , double pValorPago
                                       , string pCodigoRetorno
                                       , string pMensagemRetorno);
        //----------------------------------------------------------------------------------------------------
        void RetornarFluxoEsteira(int pNumeroProposta
                                , int pNumeroSequencial
                                , int pCodigoUsuario);
        //----------------------------------------------------------------------------------------------------
        void VincularClienteNaProposta(int pNumeroProposta, int pCodigoCliente);
        //----------------------------------------------------------------------------------------------------
        bool ConsultaCPFPossuiPropIntegradaComSeguro(string pCPF);

        /// <summary>
        /// Returns the PropostaCartaoDock model for one proposal number. Together with
        /// IncluirPropostaCartaoDock and AtualizarPropostaCartaoDock below, it forms a read, create
        /// and update set for that record. The declaration does not say whether a number with no
        /// record yields null or an exception, so callers should check the result before using it.
        /// </summary>
        PropostaCartaoDock ConsultarPropostaCartaoDock(int pNumeroProposta);
        /// <summary>
        /// Creates the record from a whole PropostaCartaoDock object rather than from separate
        /// values. Because the method takes nothing else, whatever ties the record to a proposal
        /// can only come from inside that object. By contrast, AtualizarPropostaCartaoDock names
        /// the proposal explicitly.
        /// </summary>
        void IncluirPropostaCartaoDock(PropostaCartaoDock pPropostaCartaoDock);
        /// <summary>
        /// Changes the card number, the validity date and two situation values of the record for
        /// pNumeroProposta. Both situation values are plain ints rather than enums, so the compiler
        /// cannot catch them being swapped. pSituacaoProcessoDock comes first and
        /// pSituacaoCartaoDock second, and both accept any int. pDataValidadeCartaoDock is a
        /// non-nullable DateTime, so every call must supply a date even when only the situation
        /// changes.
        /// </summary>
        void AtualizarPropostaCartaoDock(int pNumeroProposta, string pNumeroCartao, DateTime pDataValidadeCartaoDock, int pSituacaoProcessoDock, int pSituacaoCartaoDock);
        /// <summary>
        /// Returns the proposal through the IBaseProposta interface from the Interfaces.Models
        /// namespace, not through the concrete Proposta type that ConsultarProposta returns.
        /// Callers therefore see only the members IBaseProposta declares.
        /// </summary>
        IBaseProposta ConsultarDadosBasicosProposta(int pNumeroProposta);

        /// <summary>
        /// Changes a single value, pIdExt, on the beneficiary data of a proposal. Unlike
        /// AlterarBeneficiarioProposta, the call carries none of the other beneficiary fields such
        /// as name, CGC or bank account.
        /// </summary>
        void AlterarBeneficiarioIdExt(int pNumeroProposta, string pIdExt);

        #region AARIN
        /// <summary>
        /// Records a person ID, a process ID, a type, a status, a creation time and pIdInterno for
        /// a proposal. pIdInterno matches the single argument of
        /// ConsultarPropostaAarinPorIdInterno, the lookup in this region that returns a
        /// PropostaAarin from such an identifier. Apart from pCreatedAt and the proposal number,
        /// every argument is a string, so a swap such as pType with pStatus compiles without
        /// complaint; only the declared order keeps them apart.
        /// </summary>
        void GravarDadosAarin(int pNumeroProposta, string pPersonId, string pProcessId, string pType, string pStatus, System.DateTime pCreatedAt, string pIdInterno);
        /// <summary>
        /// Adds account data to a proposal: an account ID, an account type, a status, a branch, an
        /// account number, pRegulatoryType, pCompe and three timestamps. All three DateTime
        /// parameters, including pDeletedAt, are non-nullable value types, so a caller must pass
        /// some value even for an account that has not been deleted. This declaration does not fix
        /// which value the stored data expects in that case. Most parameters are strings, so their
        /// order is the only guard against mixing up neighbours such as pBranch and pAccountNumber.
        /// </summary>
        void AtualizarDadosAarin(int pNumeroProposta, string pAccountId, System.DateTime pCreatedAt, System.DateTime pUpdatedAt, System.DateTime pDeletedAt, string pAccountTypeId, string pStatus, string pBranch, string pAccountNumber, string pRegulatoryType, string pCompe);
        /// <summary>
        /// Changes only the account, person, account-type and status values for the proposal. It
        /// leaves out the timestamps, branch and account number that AtualizarDadosAarin carries,
        /// so a status change does not require re-sending those.
        /// </summary>
        void AtualizarStatusContaAarin(int pNumeroProposta, string pAccountId, string pPersonId, string pAccountTypeId, string pStatus);
        /// <summary>
        /// Returns the account data as an untyped DataSet, unlike
        /// ConsultarPropostaAarinPorIdInterno, which returns a model. Callers read the tables and
        /// columns by name, so a change in the column names the implementation produces breaks them
        /// at run time rather than at compile time.
        /// </summary>
        DataSet ConsultarPropostaDadosContaAarin(int pNumeroProposta);
        /// <summary>
        /// Follows the same DataSet pattern as ConsultarPropostaDadosContaAarin, but for payment
        /// data. This declaration allows a proposal with no such data to produce an empty DataSet,
        /// null or an exception, so callers must handle whichever the implementation chooses.
        /// </summary>
        DataSet ConsultarPropostaDadosPgtoAarin(int pNumeroProposta);
        /// <summary>
        /// Finds the record by pIdInterno instead of by proposal number and returns the
        /// PropostaAarin model. It is the only member of this region keyed by a string rather than
        /// by pNumeroProposta.
        /// </summary>
        PropostaAarin ConsultarPropostaAarinPorIdInterno(string pIdInterno);
        /// <summary>
        /// Stores a payment for the proposal. It carries the banking transaction IDs, due date,
        /// receiver compe and bank, payee name and CNPJ, the amounts, the digitable line, the
        /// boleto status, the expected payment date and the guarantor data. The seven amounts are
        /// all double and sit next to each other, so passing them out of order still compiles. They
        /// must follow the declared sequence: pDiscountValue, pRebateValue, pBonusValue,
        /// pFineValue, pInterestValue, pCalculatedValue, pOriginalValue.
        /// </summary>
        void GravarDadosPagtoAarin(int pNumeroProposta, string pBankingTransactionId, string pBankingTransactionTypeId, string pId, System.DateTime pDueDate, string pReceiverCompe, string pBankName, string pPayeeName, string pPayeeCnpj, double pDiscountValue, double pRebateValue, double pBonusValue, double pFineValue, double pInterestValue, double pCalculatedValue, double pOriginalValue, string pDigitableLine, string pBoletoStatus, System.DateTime pExpectedPaymentDate, string pGuarantorDrawerName, string pGuarantorDrawerDocumentNumber);
        /// <summary>
        /// Takes both the proposal number and pBoletoId along with the payment details. The amounts
        /// here are float, while GravarDadosPagtoAarin takes double. A double reaches these
        /// parameters only through an explicit cast, and float keeps only about seven significant
        /// decimal digits. The amounts also come in a different order from GravarDadosPagtoAarin:
        /// original, calculated, fine, interest, discount, rebate and paid, with max and min
        /// further along. The schedule, payment and debit dates are non-nullable DateTime values,
        /// so every call must fill all three.
        /// </summary>
        void AtualizarDadosPagtoAarin(int pNumeroProposta, string pBoletoId, string pStatus, string pBankingTransactionId, string pBankingTransactionTypeId, string pDebitedDraweeName, string pPayeeTradeName, string pPayeeName, string pPayeeDocumentNumber, string pPayerName, string pPayerDocumentNumber, System.DateTime pDueDate, float pOriginalValue, float pCalculatedValue, float pFineValue, float pInterestValue, float pDiscountValue, float pRebateValue, float pPaidValue, string pTransactionId, string pDigitableLine, string pReceiverBankName, string pBankName, float pMaxValue, float pMinValue, System.DateTime pScheduleDate, System.DateTime pPaymentDate, System.DateTime pDebitDate, string pGuarantorDrawerName, string pGuarantorDrawerDocumentNumber, string pProtocolNumberCbca);
        #endregion


    }
    //----------------------------------------------------------------------------------------------------

}
