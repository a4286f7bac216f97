/*
 * Records and maintains card-consignment proposals by passing each request to a proposal
 * dispatcher: proposal data, installment plans, installments, transfer and refinancing data,
 * beneficiaries, documents, workflow entries, and card, account and payment records. Most members
 * forward one call. A few add logic of their own. Creation writes the proposal and its first
 * workflow entry in one transaction. Recalculation from a simulation applies transfer and
 * refinancing deductions and minimum-payout checks before rewriting the plan. External
 * recalculation first checks that amounts, IOC and due dates are unchanged, then rewrites the
 * installment split in one transaction. The only shared state is the injected dispatcher; many
 * methods create their own DispatcherProposta instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.DAL;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Cartao.Interfaces.Services;
using IXTEREN.Dados;
using static IXTEREN.Padrao.DML.Tipos;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Padrao.Interfaces;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util;
using IXTEREN.Util.DML;
using IXTEREN.Calculos.DML;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Implements both proposal service interfaces with one set of members. The explicit
    /// IPropostaService members near the end only return the public results under the interface's
    /// enumerable types.
    /// </summary>
    public class BoProposta : IPropostaCartaoConsignadoService, IPropostaService
    {       
        /// <summary>
        /// Used only by the methods that call _dispatcher. Many other methods build a fresh
        /// DispatcherProposta on each call, so replacing this field does not change what those
        /// methods reach.
        /// </summary>
        private readonly IDispatcherProposta _dispatcher;

        /// <summary>
        /// Default construction creates a DispatcherProposta to act as the shared dispatcher for
        /// the _dispatcher-based members.
        /// </summary>
        public BoProposta()
        {
            this._dispatcher = new DispatcherProposta();
        }

        /// <summary>
        /// Accepts a supplied dispatcher for the _dispatcher-based paths. Methods that construct
        /// DispatcherProposta themselves still use their own instance, whatever is passed here.
        /// </summary>
        internal BoProposta(IDispatcherProposta dispatcherProposta)
        {
            this._dispatcher = dispatcherProposta;
        }

        #region ENTERPRISE    

        /// <summary>
        /// Creates a proposal and its first workflow entry together and returns the new proposal
        /// number. It returns 0 when the insert fails and the error reporter returns instead of
        /// throwing. Callers pass only annual and monthly rate pairs and limit values. The total of
        /// installments is derived here rather than taken as a parameter.
        /// </summary>
        public int IncluirPropostaCartaoConsignado(int pCodigoCliente, int pCodigoProponente, TiposCartao.TipoProposta pTipoProposta,
            TipoBeneficiarioProposta pTipoBeneficiarioProposta, int pCodigoTabelaFinanciamento, string pCodigoMatriz, string pCodigoPromotora,
            string pCodigoGerente, string pCodigoOperador, string pCodigoLoja, int pCodigoEmpregador,
            int pCodigoOrgao, int pCodigoSindicato, DateTime pDataBase, double pValorSolicitado, double pValorIOF,
            double pValorFinanciado, double pValorLiquidoCliente, double pValorCompra, double pValorRefin, double pValorAnuidade, double pValorSaqueComplementar,
            double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra,
            double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA,  int pPrazo,
            double pValorParcela, string pNumeroCartao, int pNumeroLote, DateTime pData1Vcto, DateTime pDataUltVcto, TiposCartao.TipoSituacaoProposta pSituacaoProposta,
            string pOrigemProposta, bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro, double pValorMargem, int pCodigoUsuario,
            int pHistoricoFinanceiro, string pIdOriginador, bool isRefinParcelasVencidas = false)
        {
            var numeroProposta = 0;
            // The transactional dispatcher must receive the proposal dispatcher before BeginTrans,
            // so that both inserts below run inside the same transaction. A new DispatcherProposta
            // is used here, not _dispatcher.
            var dispatcherT = new DispatcherTransacionalIXTEREN();
            var dispatcherProposta = new DispatcherProposta();
            dispatcherT.AddDispatcher(dispatcherProposta);
            dispatcherT.BeginTrans();
            try
            {   
                // The total of installments is derived as installment value times term. For
                // example, 150.00 x 12 = 1800.00 is passed alongside the two inputs. The insert
                // returns the proposal number that the workflow entry needs.
                numeroProposta = dispatcherProposta.IncluirProposta(
                    pTipoProposta,
                    pCodigoCliente,
                    pTipoBeneficiarioProposta,
                    pDataBase,
                    pValorSolicitado,
                    pValorIOF,
                    pValorFinanciado,
                    pPrazo,
                    pValorParcela,
                    (pValorParcela * pPrazo),
                    pValorLiquidoCliente,
                    pValorCompra,
                    pValorRefin,
                    pValorAnuidade,
                    pValorSaqueComplementar,
                    pValorSaqueRotativo,
                    pValorTarifa,
                    pValorLimiteSaqueRotativo,
                    pValorLimiteSaqueComplementar,
                    pValorLimiteCompra,
                    pTaxaCLAM,
                    pTaxaCLAA,
                    pTaxaAPAM,
                    pTaxaAPAA,
                    pTaxaNOMAM,
                    pTaxaNOMAA,
                    pTaxaCETAM,
                    pTaxaCETAA,
                    pCodigoMatriz,
                    pCodigoPromotora,
                    pCodigoGerente,
                    pCodigoOperador,
                    pCodigoLoja,
                    pCodigoEmpregador,
                    pCodigoOrgao,
                    pCodigoSindicato,
                    pCodigoTabelaFinanciamento,
                    pData1Vcto, 
                    pDataUltVcto,
                    string.Empty,
                    pCodigoProponente,
                    pNumeroCartao, 
                    pNumeroLote, 
                    pOrigemProposta,
                    pContratouSeguro,
                    pValorSegurado, 
                    pValorSeguro, 
                    pIOFSeguro,
                    pValorMargem,
                    pCodigoUsuario,
                    pHistoricoFinanceiro,
                    pIdOriginador,
                    isRefinParcelasVencidas);

                // Must follow IncluirProposta because it keys on the number just generated. The
                // entry records the requested situation with reason 0, activity 1, action Aprovar
                // and process NaoDefinido.
                dispatcherProposta.IncluirEsteiraProposta(numeroProposta,
                    pSituacaoProposta, 0, pCodigoUsuario, 1, TiposCartao.TipoAcaoEsteira.Aprovar, TiposCartao.ProcessoEsteira.NaoDefinido);           

                // Commits only after both inserts succeed. An exception in either insert reaches
                // the catch block before this line, so neither row is kept.
                dispatcherT.Commit();
            }
            catch (Exception e)
            {
                // Rolls back both inserts, resets the result to 0 and hands the exception message
                // to JDErro.GerarErro with code 106. If that call returns, the caller receives 0
                // rather than a proposal number.
                dispatcherT.Rollback();
                numeroProposta = 0;
                JDErro.GerarErro(106, e.Message);
            }
            return numeroProposta;
        }

        /// <summary>
        /// Adds the chosen insurance product to an existing proposal through the shared dispatcher.
        /// </summary>
        public void IncluirPropostaSeguro(int pNumeroProposta, ProdutoSeguro pProdutoSeguro)
        {
            _dispatcher.IncluirPropostaSeguro(pNumeroProposta, pProdutoSeguro);
        }

        /// <summary>
        /// Stores the installment-plan figures of an existing proposal, including monthly and
        /// annual rates. This runs outside any transaction. The simulated value and grace period
        /// default to 0 when callers omit them.
        /// </summary>
        public void IncluirPropostaParcelado(int pNumeroProposta, double pValorSolicitado, double pValorIOF, double pValorFinanciado, 
            int pQtdParcelas, double pValorParcela, double pValorBruto, double pValorTC, double pValorLiquidoCliente, DateTime pData1Vcto, DateTime pDataUltVcto,
            double pTaxaCLAM, double pTaxaCLAA, double pTaxaAPAM, double pTaxaAPAA, double pTaxaNOMAM, double pTaxaNOMAA, double pTaxaCETAM, double pTaxaCETAA,
            int pCodigoTabelaFinanciamento, int pTipoCalculoSimulacao, double pValorSimulado=0, int pCarenciaSimulada=0)
        {
            var dispatcherProposta = new DispatcherProposta();
            try
            {
                dispatcherProposta.IncluirPropostaParcelado(pNumeroProposta, pValorSolicitado,pValorIOF,pValorFinanciado,pQtdParcelas,pValorParcela,
                                pValorBruto,pValorTC,pValorLiquidoCliente,pData1Vcto, pDataUltVcto, pTaxaCLAM,pTaxaCLAA,pTaxaAPAM,pTaxaAPAA,pTaxaNOMAM,pTaxaNOMAA,
                                pTaxaCETAM,pTaxaCETAA, pCodigoTabelaFinanciamento, pTipoCalculoSimulacao, pValorSimulado,pCarenciaSimulada);
            }
            catch (Exception e)
            {
                // Failures follow the same reporting path as creation: the message goes to
                // JDErro.GerarErro with code 106 instead of propagating directly from here.
                JDErro.GerarErro(106, e.Message);
            }
        }

        /// <summary>
        /// Links a card record to the proposal through a fresh dispatcher.
        /// </summary>
        public void IncluirCartaoProposta(int pNumeroProposta)
        {
            var dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.IncluirCartaoProposta(pNumeroProposta);
        }

        /// <summary>
        /// Rewrites a proposal from another Proposta object. The stored proposal is reloaded first,
        /// which gives the product for the insurance calculation and the financing table ID. The
        /// table ID is always the stored one, never the one carried by pProposta. The plan,
        /// insurance and installments are then replaced one after another.
        /// </summary>
        public void AtualizarPropostaCartao(int pNumeroProposta, Proposta pProposta)
        {
            var proposta = this.ConsultarProposta(pNumeroProposta);
            var produto = new BoProduto().ConsultarProduto(proposta.CodigoProduto);

            // Only annual rates are passed, since the update signature has no monthly slots. The
            // simulated value and grace period are omitted, so they go down as 0.
            this.AtualizarPropostaParcelado(
                                   pNumeroProposta, 
                                   proposta.PropostaParcelado.IDTabelaFinanciamento,
                                   pProposta.PropostaParcelado.ValorSolicitado, 
                                   pProposta.PropostaParcelado.ValorIOF, 
                                   pProposta.PropostaParcelado.ValorFinanciado,
                                   pProposta.PropostaParcelado.ValorLiquidoCliente, 
                                   pProposta.PropostaParcelado.Prazo,
                                   pProposta.PropostaParcelado.ValorParcela, 
                                   pProposta.PropostaParcelado.ValorBruto, 
                                   pProposta.PropostaParcelado.ValorTC,
                                   pProposta.PropostaParcelado.TaxaCLAno, 
                                   pProposta.PropostaParcelado.TaxaAPAno, 
                                   pProposta.PropostaParcelado.TaxaNominalAno,
                                   pProposta.PropostaParcelado.TaxaCETAno,
                                   pProposta.PropostaParcelado.DataPrimeiroVencimento,
                                   pProposta.PropostaParcelado.DataUltimoVencimento);

            // Insurance is recalculated from the product and pProposta.ValorFinanciado only when
            // Seguro is present and marked as contracted. Otherwise the stored insurance values
            // are left untouched.
            if (pProposta.Seguro != null && pProposta.Seguro.ContratouSeguro)
            {
                var seguro = BoCartaoConsignado.CalcularSeguroProposta(produto, pProposta.ValorFinanciado);
                this.AtualizarPropostaSeguro(pNumeroProposta, true, seguro.ValorSegurado, seguro.ValorSeguro, seguro.ValorIOFSeguro);
            }

            // Called with installment number 0 before the loop writes the full set again. Every
            // full rewrite of installments in this class follows the same order: clear first, then
            // insert.
            this.ExcluirPropostaParcelas(pNumeroProposta, 0);

            foreach (var parcela in pProposta.Parcelas)
	        {
		        // Each installment receives today's date as its validity date and an empty title
		        // number. The principal, interest, IOC, due date and the two interest dates come
		        // from pProposta.
		        this.IncluirPropostaParcelas(pNumeroProposta,
                                                 parcela.NumeroParcela, 
                                                 parcela.ValorPrincipal,
                                                 parcela.ValorJuros,
                                                 parcela.ValorIOC,
                                                 DateTime.Now.Date,
                                                 parcela.DataVencimento,
                                                 parcela.DataJuros1,
                                                 parcela.DataJuros2,
                                                 string.Empty);
	        }
        }        

        /// <summary>
        /// Rewrites a proposal from a simulation. It sums eligible expenses, deducts transfer and
        /// refinancing amounts from the simulation's net value, and enforces the financing table's
        /// payout floors. It then writes the plan, insurance and installments. The checks run
        /// before the first write, so a refused simulation changes nothing stored.
        /// </summary>
        public void AtualizarPropostaCartao(Proposta pProposta, Simulacao pSimulacao)
        {
            // Total of the eligible simulation expenses. It is later stored in the plan's TC slot.
            var valorTotalDespesas = 0.0;
            var produto = new BoProduto().ConsultarProduto(pProposta.CodigoProduto);
            int codigoConvenio = 0;
            int.TryParse(produto.CodigoConvenio, out codigoConvenio);

            // Loaded before the checks because the payout rules below read this table's product
            // list.
            var tabelaFina = new BoTabFin().ConsultarTabelaFinanciamento_ID(pProposta.IDTabelaFinanciamento);
            if (pSimulacao.Despesas != null && pSimulacao.Despesas.Count > 0)
            {
                for (int i = 0; i < pSimulacao.Despesas.Count; i++)
                {
                    // Only expenses calculated per installment or per CPF count, and each is
                    // rounded to cents before it is added. For example, 10.004 and 5.126
                    // contribute 10.00 + 5.13 = 15.13. Other calculation types are ignored, and a
                    // null or empty list leaves the total at 0.
                    if (pSimulacao.Despesas[i].TipoCalculo == JDEnum.TipoCalculoDespesa.ValorPorPMT ||
                        pSimulacao.Despesas[i].TipoCalculo == JDEnum.TipoCalculoDespesa.ValorPorCPF)
                    {
                        valorTotalDespesas += (Math.Round(pSimulacao.Despesas[i].Valor, 2));
                    }
                }
            }

            // Deducts each transfer boleto, and in the next loop each refinanced balance, from the
            // simulation's net value in place, rounding after every step. For example, 5000.00 -
            // 1200.50 - 800.25 leaves 2999.25. The caller's Simulacao object keeps the reduced
            // value afterwards.
            if (pProposta.DadosTransfer != null)
            {
                for (int i = 0; i < pProposta.DadosTransfer.Count; i++)
                {
                    pSimulacao.ValorLiquido = Math.Round(pSimulacao.ValorLiquido - pProposta.DadosTransfer[i].ValorBoleto,2);
                }
            }
            if (pProposta.DadosRefin != null)
            {
                for (int i = 0; i < pProposta.DadosRefin.Count; i++)
                {
                    pSimulacao.ValorLiquido = Math.Round(pSimulacao.ValorLiquido - pProposta.DadosRefin[i].Saldo, 2);
                }
            }

            // The payout floors apply only to debt-purchase card proposals and to types that
            // IsSaqueRefin accepts for the given overdue-installments flag. Every other proposal
            // type skips both checks.
            if (pProposta.TipoProposta.IsSaqueRefin(pProposta.IsRefinParcelasVencidas) || pProposta.TipoProposta == TiposCartao.TipoProposta.CartaoCompraDeDivida)
            {
                // Takes the first product in the financing table whose type equals the proposal's
                // type. The table is expected to hold one for the types that reach this branch.
                var produtoTabela = tabelaFina.Produtos.Find(a => a.TipoProposta == pProposta.TipoProposta);
                // An absolute floor on the net value; a floor of 0 disables it. With a floor of
                // 3000.00, a net value of 2999.25 is refused here before any write.
                if (produtoTabela.ValorMinimoLiberado > 0 && pSimulacao.ValorLiquido < produtoTabela.ValorMinimoLiberado)
                {
                    throw new Exception(
                        $"Valor do Troco não pode ser menor do que R$ {Converter.FormataMonetario(produtoTabela.ValorMinimoLiberado)}");
                }

                // The percentage is rounded to cents before it is compared. For example,
                // 2999.25 / 10000.00 x 100 = 29.99, which stays below a 30% minimum and is refused.
                // The check is skipped when the minimum is 0.
                if (produtoTabela.PorcentagemMinimaValorLiberado > 0 &&
                    Math.Round((pSimulacao.ValorLiquido / pSimulacao.ValorFinanciado * 100), 2) <
                    produtoTabela.PorcentagemMinimaValorLiberado)
                {
                    // Either refusal throws a plain Exception with a formatted message. Nothing
                    // has been written at this point, so the stored proposal keeps its previous
                    // figures.
                    throw new Exception(
                        $"Valor do Troco não pode ser menor do que {Converter.FormataMonetario(produtoTabela.PorcentagemMinimaValorLiberado)}% do valor da solicitado!");
                }
            }


            // Rewrites the plan from the simulation while keeping the table ID already on the
            // proposal. The expense total fills the TC slot and the reduced net value fills the
            // net-to-client slot. The writes from here on are separate calls with no enclosing
            // transaction, unlike in AtualizarRecalculoExterno.
            this.AtualizarPropostaParcelado(
                                    pProposta.NumeroProposta,                                    
                                    pProposta.PropostaParcelado.IDTabelaFinanciamento,
                                    pSimulacao.ValorFinanciado,
                                    pSimulacao.ValorIOC,
                                    pSimulacao.ValorPrincipal,
                                    pSimulacao.ValorLiquido,
                                    pSimulacao.QuantidadeParcelas,
                                    pSimulacao.ValorParcela,
                                    pSimulacao.ValorBruto,
                                    valorTotalDespesas,
                                    pSimulacao.Taxa.Cl.Ano,
                                    pSimulacao.Taxa.Ap.Ano,
                                    pSimulacao.Taxa.Nominal.Ano,
                                    pSimulacao.Taxa.Cet.Ano,
                                    pSimulacao.Vencimento1oData,
                                    pSimulacao.VencimentoUltimoData);

            // Insurance is recalculated on the simulation's financed value when the proposal has
            // it contracted. The result is written through the shared dispatcher.
            if (pProposta.Seguro.ContratouSeguro)
            {
                var seguro = BoCartaoConsignado.CalcularSeguroProposta(produto, pSimulacao.ValorFinanciado);
                this.AtualizarPropostaSeguro(pProposta.NumeroProposta, true, seguro.ValorSegurado, seguro.ValorSeguro, seguro.ValorIOFSeguro);
            }

            // Clears the stored installments and writes the simulation's installments in their
            // place. Each one takes the simulation's base date as its validity date and an empty
            // title number.
            this.ExcluirPropostaParcelas(pProposta.NumeroProposta, 0);

            foreach (var parcela in pSimulacao.Parcelas)
            {
                this.IncluirPropostaParcelas(pProposta.NumeroProposta,
                    parcela.Numero,
                    parcela.PrincipalParcela,
                    parcela.JurosParcela,
                    parcela.IOCParcela,
                    pSimulacao.DataBase,
                    parcela.DataVencimento,
                    parcela.Datajuros1,
                    parcela.Datajuros2, string.Empty);
            }     
        }

        /// <summary>
        /// Updates the requested value, installment value, fees and the three limit values of a
        /// proposal, recording which user made the change.
        /// </summary>
        public void AtualizarLimitesProposta(int pNumeroProposta, double pValorSolicitado, double pValorParcela, double pValorAnuidade, double pValorSaqueComplementar,
            double pValorSaqueRotativo, double pValorTarifa, double pValorLimiteSaqueRotativo, double pValorLimiteSaqueComplementar, double pValorLimiteCompra, int pCodigoUsuario)
        {
            var dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.AtualizarLimitesProposta(pNumeroProposta, pValorSolicitado, pValorParcela,
                pValorAnuidade, pValorSaqueComplementar, pValorSaqueRotativo, pValorTarifa, pValorLimiteSaqueRotativo,
                pValorLimiteSaqueComplementar, pValorLimiteCompra, pCodigoUsuario);
        }

        /// <summary>
        /// Public entry point that runs the external recalculation against a data connection
        /// created for Ambiente.SISTEMA_BPO. The internal overload accepts any IDALDados, so the
        /// connection can be chosen by the caller.
        /// </summary>
        public void AtualizarRecalculoExterno(Proposta proposta, Simulacao simulacao)
        {
            AtualizarRecalculoExterno(proposta, simulacao, FactoryDados.CreateDALDados(Ambiente.SISTEMA_BPO));
        }

        /// <summary>
        /// Accepts a recalculation made elsewhere only if it keeps the proposal's base date,
        /// installment count, financed value, installment values, IOC and due dates. It then stores
        /// the simulation's annual AP rate and its principal/interest split per installment, in one
        /// transaction. Every check runs before the transaction opens, so a rejected simulation
        /// writes nothing.
        /// </summary>
        internal void AtualizarRecalculoExterno(Proposta proposta, Simulacao simulacao, IDALDados dados)
        {
            // Only origins accepted by BoCartaoConsignado.PreservarFluxoNoRecalculo may use this
            // path. Any other origin raises ArgumentException.
            if (!BoCartaoConsignado.PreservarFluxoNoRecalculo(proposta.OrigemProposta))
            {
                throw new ArgumentException("Origem invalida para preservar condicoes no recalculo.");
            }
            // Base dates are compared by date only, so a different time of day on the same date
            // passes this check.
            if (simulacao.DataBase.Date != proposta.DataBase.Date)
            {
                throw new ArgumentException("Recalculo externo nao pode alterar a data base original da proposta.");
            }
            IPropostaParcelado propostaParcelado = proposta.PropostaParcelado;
            // Three checks: the installment count matches, the simulation's installment numbers
            // have no repeats, and principal adds up to the stored financed value at cents. For
            // 3000.00 over three installments, principals of 1000.00 each pass. Numbers 1, 1, 3
            // fail on the distinct count.
            if (simulacao.Parcelas.Count != proposta.Parcelas.Count ||
                simulacao.Parcelas.Select(p => p.Numero).Distinct().Count() != proposta.Parcelas.Count ||
                Math.Round(simulacao.Parcelas.Sum(p => p.PrincipalParcela), 2) != Math.Round(propostaParcelado.ValorFinanciado, 2))
            {
                throw new ArgumentException("Distribuicao inconsistente com a proposta original.");
            }
            foreach (var parcela in simulacao.Parcelas)
            {
                // A simulation number with no stored counterpart yields null and is refused just
                // below. If the stored proposal held the same installment number twice,
                // SingleOrDefault would throw InvalidOperationException instead.
                var original = proposta.Parcelas.SingleOrDefault(p => p.NumeroParcela == parcela.Numero);
                // For each installment, the due date must match exactly, principal plus interest
                // must equal the stored installment value at cents, and IOC must match at cents. A
                // stored 250.00 installment may become 180.40 + 69.60, but not 180.40 + 69.70.
                if (original == null ||
                    parcela.DataVencimento != original.DataVencimento ||
                    Math.Round(parcela.PrincipalParcela + parcela.JurosParcela, 2) != Math.Round(original.ValorParcela, 2) ||
                    Math.Round(parcela.IOCParcela, 2) != Math.Round(original.ValorIOC, 2))
                {
                    throw new ArgumentException("Recalculo externo nao pode alterar valores, IOF ou vencimentos.");
                }
            }

            // A fresh proposal dispatcher joins a transaction opened on the supplied connection.
            // It must be added before BeginTrans so that every write below shares that
            // transaction.
            var dispatcherProposta = new DispatcherProposta();
            var dispatcherT = new DispatcherTransacionalIXTEREN(dados);
            dispatcherT.AddDispatcher(dispatcherProposta);
            dispatcherT.BeginTrans();
            try
            {
                // Copies every plan field back from the stored proposal except the annual AP rate,
                // which comes from the simulation. The stored simulated value and grace period are
                // kept. A trailing true argument is passed here, which no other plan update in
                // this class sends.
                dispatcherProposta.AtualizarPropostaParcelado(
                    proposta.NumeroProposta,
                    propostaParcelado.IDTabelaFinanciamento,
                    propostaParcelado.ValorSolicitado,
                    propostaParcelado.ValorIOF,
                    propostaParcelado.ValorFinanciado,
                    propostaParcelado.ValorLiquidoCliente,
                    propostaParcelado.Prazo,
                    propostaParcelado.ValorParcela,
                    propostaParcelado.ValorBruto,
                    propostaParcelado.ValorTC,
                    propostaParcelado.TaxaCLAno,
                    simulacao.Taxa.Ap.Ano,
                    propostaParcelado.TaxaNominalAno,
                    propostaParcelado.TaxaCETAno,
                    propostaParcelado.DataPrimeiroVencimento,
                    propostaParcelado.DataUltimoVencimento,
                    propostaParcelado.ValorSimulado,
                    propostaParcelado.CarenciaSimulada,
                    true);
                // Clears the stored installments with number 0 inside the transaction, then writes
                // the simulation's installments. A failure partway through leaves the old set in
                // place after rollback.
                dispatcherProposta.ExcluirPropostaParcela(proposta.NumeroProposta, 0);
                foreach (var parcela in simulacao.Parcelas)
                {
                    // Single cannot miss here, because the checks above already matched each
                    // simulation number to exactly one stored installment.
                    var original = proposta.Parcelas.Single(p => p.NumeroParcela == parcela.Numero);
                    // Principal, interest and both interest dates come from the simulation. IOC,
                    // due date and title number are kept from the stored installment. The
                    // simulation's base date, already checked against the proposal's, serves as
                    // the validity date.
                    dispatcherProposta.IncluirPropostaParcela(
                        proposta.NumeroProposta,
                        parcela.Numero,
                        parcela.PrincipalParcela,
                        parcela.JurosParcela,
                        original.ValorIOC,
                        simulacao.DataBase,
                        original.DataVencimento,
                        parcela.Datajuros1,
                        parcela.Datajuros2,
                        original.NumeroTitulo);
                }
                dispatcherT.Commit();
            }
            catch
            {
                // Rolls back, then rethrows with throw; so the caller receives the original
                // exception and none of the plan or installment changes remain.
                dispatcherT.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Replaces the proposal's base date through a fresh dispatcher, with no checks on the
        /// installments that depend on it.
        /// </summary>
        public void AtualizarPropostaDataBase(int pNumeroProposta, DateTime pDataBase)
        {
            DispatcherProposta dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.AtualizarPropostaDataBase(pNumeroProposta, pDataBase);
        }

        /// <summary>
        /// Wraps the dispatcher's plan update and reports failures through JDErro.GerarErro with
        /// code 106. Both AtualizarPropostaCartao overloads call it without the optional arguments,
        /// so they pass 0 for simulated value and grace period.
        /// </summary>
        public void AtualizarPropostaParcelado(int pNumeroProposta,
            int pIDTabela,
            double pValorSolicitado,
            double pValorIOF,
            double pValorFinanciado,
            double pValorLiquidoCliente,
            int pQuantidadeParcelas,
            double pValorParcela,
            double pValorBruto,
            double pValorTC,
            double pTaxaCLAA,
            double pTaxaAPAA,
            double pTaxaNOMAA,
            double pTaxaCETAA,
            DateTime pData1Vcto,
            DateTime pDataUltVcto,
            double pValorSimulado=0, int pCarenciaSimulada=0)
        {
            var dispatcherProposta = new DispatcherProposta();

            try
            {
                dispatcherProposta.AtualizarPropostaParcelado(pNumeroProposta, pIDTabela,
                                    pValorSolicitado, pValorIOF, pValorFinanciado, pValorLiquidoCliente,
                                    pQuantidadeParcelas, pValorParcela, pValorBruto, pValorTC,
                                    pTaxaCLAA, pTaxaAPAA, pTaxaNOMAA, pTaxaCETAA, pData1Vcto, pDataUltVcto,
                                    pValorSimulado, pCarenciaSimulada);
            }
            catch (Exception e)
            {
                JDErro.GerarErro(106, e.Message);
            }
        }

        #region PROPOSTA_TRANSFER
        /// <summary>
        /// Transfer data of a proposal, read and written entirely through the shared dispatcher.
        /// The alteration addresses one entry by proposal number and pNrLib; the deletion takes
        /// only the proposal number.
        /// </summary>
        public PropostasTransfer ConsultarPropostaDadosTransf(int pNumeroProposta)
        {
            return _dispatcher.ConsultarPropostaTransfer(pNumeroProposta);
        }
        public void IncluirPropostaDadosTransf(int pNumeroProposta, string pCodigoBanco, string pNumeroContrato,
            double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto,
            string pCodigoDesconto, int pPrazo, int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia,
            string pTransfConta, string pTransfDVConta)
        {
            _dispatcher.IncluirPropostaDadosTransf(pNumeroProposta, pCodigoBanco, pNumeroContrato,
                pValorPMT, pLinhaDigitavel, pDataVencimentoBoleto, pValorBoleto,
                pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao, pTransfBanco, pTransfAgencia,
                pTransfConta, pTransfDVConta);
        }
        public void AlterarPropostaDadosTransf(int pNumeroProposta, int pNrLib, string pCodigoBanco, string pNumeroContrato,
            double pValorPMT, string pLinhaDigitavel, DateTime pDataVencimentoBoleto, double pValorBoleto,
            string pCodigoDesconto, int pPrazo, int pCodigoHistoricoLiberacao, string pTransfBanco, string pTransfAgencia,
            string pTransfConta, string pTransfDVConta)
        {
            _dispatcher.AlterarPropostaDadosTransf(pNumeroProposta, pNrLib, pCodigoBanco, pNumeroContrato,
                pValorPMT, pLinhaDigitavel, pDataVencimentoBoleto, pValorBoleto,
                pCodigoDesconto, pPrazo, pCodigoHistoricoLiberacao, pTransfBanco, pTransfAgencia,
                pTransfConta, pTransfDVConta);
        }

        public void ExcluirPropostaDadosTransf(int pNumeroProposta)
        {
            _dispatcher.ExcluirPropostaDadosTransf(pNumeroProposta);
        }
        #endregion

        #region PropostaRefin
        /// <summary>
        /// Stores refinancing data for one contract, including its installment set and whether the
        /// refinancing is total. The whole set is passed to a fresh dispatcher in one call.
        /// </summary>
        public void IncluirPropostaDadosRefin(int pNumeroProposta, string pCodigoCliente, string pCPF, string pMatricula,
            string pNumeroContrato, double pSaldo, double pValorParcela, int pPrazo, int pQtdParcAbertas, int pQtdParcVencidas,
            int pQtdParcAVencer, PropostaRefinParcelas pParcelas, string pNumeroContratoExterno, bool pRefinTotal)
        {            
            var dispatcherProposta = new DispatcherProposta();            
            dispatcherProposta.IncluirPropostaDadosRefin(
                                        pNumeroProposta,
                                        pCodigoCliente,
                                        pCPF,
                                        pMatricula,
                                        pNumeroContrato,
                                        pSaldo,
                                        pValorParcela,
                                        pPrazo,
                                        pQtdParcAbertas,
                                        pQtdParcVencidas,
                                        pQtdParcAVencer,
                                        pParcelas,
                                        pNumeroContratoExterno,
                                        pRefinTotal);       
        }
        #endregion

        /// <summary>
        /// Replaces the beneficiary's type, name, document and bank account details on the
        /// proposal.
        /// </summary>
        public void AlterarBeneficiarioProposta(
			int pNumeroProposta, 
			TipoBeneficiarioProposta pTipoBeneficiario, 
			string pNomeBeneficiario, 
			string pCGCBeneficiario, 
			TipoConta pTipoConta, 
			string pNrBanco,
            string pAgencia, 
			string pConta, 
			string pContaDV)
        {
			var dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.AlterarBeneficiarioProposta(
								pNumeroProposta, 
								pTipoBeneficiario, 
								pNomeBeneficiario, 
								pCGCBeneficiario, 
								pTipoConta, 
								pNrBanco, 
								pAgencia, 
								pConta, 
								pContaDV);
        }

		/// <summary>
		/// Records the NSU, transaction identifier and TED value for the proposal's beneficiary.
		/// </summary>
		public void AlterarBeneficiarioNSU(int pNumeroProposta, string pNSU, string pTransaction, double pValorTED)
		{
		    var disp = new DispatcherProposta();
            disp.AlterarBeneficiarioNSU(pNumeroProposta, pNSU, pTransaction, pValorTED);
		}

        public void AlterarBeneficiarioIdExt(int pNumeroProposta, string pIdExt)
        {
            _dispatcher.AlterarBeneficiarioIdExt(pNumeroProposta, pIdExt);
        }

		/// <summary>
		/// Records the release date and whether the payment came back, keyed by proposal, NSU and
		/// transaction.
		/// </summary>
		public void AlterarBeneficiarioDataLiberacao(int pNumeroProposta, string pNSU, string pTransaction, DateTime pDataLiberacao, bool pPagamentoDevolvido)
		{
			var disp = new DispatcherProposta();
            disp.AlterarBeneficiarioDataLiberacao(pNumeroProposta, pNSU, pTransaction, pDataLiberacao, pPagamentoDevolvido);
		}

		/// <summary>
		/// Updates the beneficiary release with a date and amount through a fresh dispatcher.
		/// </summary>
		public void AtualizarBeneficiarioLiberacao(int pNumeroProposta, DateTime pDataLiberacao, double pValor)
		{
			var disp = new DispatcherProposta();
			disp.AtualizarBeneficiarioLiberacao(pNumeroProposta, pDataLiberacao, pValor);
		}

        /// <summary>
        /// Shorter form that passes proposal number 0 to the full overload.
        /// </summary>
        public void AlterarOrigemEmLote(TiposAcesso.TipoOrigem pOrigemBase, int pCodigoOrigemBase, TiposAcesso.TipoOrigem pOrigemAlterar, int pCodigoOrigemAlterar)
        {
            AlterarOrigemEmLote(pOrigemBase, pCodigoOrigemBase, pOrigemAlterar, pCodigoOrigemAlterar, 0);
        }

        public void AlterarOrigemEmLote(TiposAcesso.TipoOrigem pOrigemBase, int pCodigoOrigemBase, TiposAcesso.TipoOrigem pOrigemAlterar, 
            int pCodigoOrigemAlterar, int pNumeroProposta)
        {
            // Only Promotora is accepted as the base origin. Any other origin raises
            // MsgWarningException before a dispatcher is created.
            if( pOrigemBase != TiposAcesso.TipoOrigem.Promotora )
                throw new MsgWarningException("Tipo de Origem não implementado para alteração em lote");

            var disp = new DispatcherProposta();
            disp.AlterarOrigemEmLote(pOrigemBase, pCodigoOrigemBase, pOrigemAlterar, pCodigoOrigemAlterar, pNumeroProposta);
        }

        /// <summary>
        /// Stores the employer agreement code on the proposal through the shared dispatcher.
        /// </summary>
        public void AtualizarPropostaCodigoConvenioEmpr(int pNumeroProposta, string pCodigoConvenioEmpr)
        {
            _dispatcher.AtualizarPropostaCodigoConvenioEmpr(pNumeroProposta, pCodigoConvenioEmpr);
        }

        #region CONSULTAPROPOSTA

        /// <summary>
        /// Returns the proposal lookup as a raw DataSet, filtered by login, CPF, name and the
        /// internal or external contract number.
        /// </summary>
        public DataSet ConsultarAjudaProposta(string pLoginUsuario, string pCPF, string pNomeCliente, string pNumeroContrato, string pNumeroContratoExterno)
        {
            return this._dispatcher.ConsultarAjudaProposta(pLoginUsuario, pCPF, pNomeCliente, pNumeroContrato, pNumeroContratoExterno);
        }

        /// <summary>
        /// First link in a chain of listing overloads. This one adds an empty CCB number and true
        /// for hiding external-user activities. The next adds true only, the third adds an empty
        /// contract number, and the fourth runs the paged query.
        /// </summary>
        public PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
            string pCPF, string pNomeCliente,    
            int pCodigoMatriz,
            int pCodigoPromotora,
            int pCodigoGerente,
            int pCodigoOperador,
            int pCodigoLoja,
            string pCodigoEmpregador, 
            string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto, int pStartRow, int pMaxRows)
        {
            return this.ConsultarEsteiraCartaoProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz,
                pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, string.Empty,true, pStartRow, pMaxRows);
        }

        public PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
           string pCPF, string pNomeCliente,
           int pCodigoMatriz,
           int pCodigoPromotora,
           int pCodigoGerente,
           int pCodigoOperador,
           int pCodigoLoja,
           string pCodigoEmpregador,
           string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, int pStartRow, int pMaxRows)
        {
            return this.ConsultarEsteiraCartaoProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz,
                pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, true, pStartRow, pMaxRows);
        }

        public PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
           string pCPF, string pNomeCliente,
           int pCodigoMatriz,
           int pCodigoPromotora,
           int pCodigoGerente,
           int pCodigoOperador,
           int pCodigoLoja,
           string pCodigoEmpregador,
           string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, bool pOcultarAtividadesUsuarioExterno, int pStartRow, int pMaxRows)
        {
            return this.ConsultarEsteiraCartaoProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz,
                pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador, pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, string.Empty, pOcultarAtividadesUsuarioExterno, pStartRow, pMaxRows);
        }

        /// <summary>
        /// The only listing overload that reaches the data layer. It pages the result by start row
        /// and maximum rows through a fresh dispatcher.
        /// </summary>
        public PropostasEsteira ConsultarEsteiraCartaoProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
            string pCPF, string pNomeCliente,
            int pCodigoMatriz,
            int pCodigoPromotora,
            int pCodigoGerente,
            int pCodigoOperador,
            int pCodigoLoja,
            string pCodigoEmpregador,
            string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, string pNumeroContrato, bool pOcultarAtividadesUsuarioExterno, int pStartRow, int pMaxRows)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarEsteiraCartaoProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz,
                pCodigoPromotora, pCodigoGerente, pCodigoOperador,
                pCodigoLoja, pCodigoEmpregador,
                pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, pNumeroContrato, pOcultarAtividadesUsuarioExterno, pStartRow, pMaxRows);
        }

        /// <summary>
        /// Count counterpart of the listing chain. It adds the same defaults step by step, has no
        /// paging arguments, and only its last overload queries the dispatcher.
        /// </summary>
        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
            string pCPF, string pNomeCliente,  
            int pCodigoMatriz,
            int pCodigoPromotora,
            int pCodigoGerente,
            int pCodigoOperador,
            int pCodigoLoja,
            string pCodigoEmpregador,
            string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto)
        {
            return this.ConsultarEsteiraCartaoQtdProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente,
                pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador,
                pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, string.Empty, true);

        }

        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
            string pCPF, string pNomeCliente,  
            int pCodigoMatriz,
            int pCodigoPromotora,
            int pCodigoGerente,
            int pCodigoOperador,
            int pCodigoLoja,
            string pCodigoEmpregador,
            string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB)
        {
            return this.ConsultarEsteiraCartaoQtdProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente,
                pCodigoMatriz, pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador,
                pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, true);

        }

        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
            string pCPF, string pNomeCliente,  
            int pCodigoMatriz,
            int pCodigoPromotora,
            int pCodigoGerente,
            int pCodigoOperador,
            int pCodigoLoja,
            string pCodigoEmpregador,
            string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, bool pOcultarAtividadesUsuarioExterno)
        {
            return ConsultarEsteiraCartaoQtdProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz,
                pCodigoPromotora, pCodigoGerente, pCodigoOperador, pCodigoLoja, pCodigoEmpregador,
                pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, string.Empty, pOcultarAtividadesUsuarioExterno);
        }

        public int ConsultarEsteiraCartaoQtdProposta(string pLoginUsuario, DateTime pDataInicio, DateTime pDataFim, int pCodigoProduto, TiposCartao.TipoProposta pTipoProposta, int pNumeroProposta,
            string pCPF, string pNomeCliente,  
            int pCodigoMatriz,
            int pCodigoPromotora,
            int pCodigoGerente,
            int pCodigoOperador,
            int pCodigoLoja,
            string pCodigoEmpregador,
            string pSituacaoProposta, string pFase, string pEsteiraAtividade, DateTime pDtVctoBoleto, string pNumeroCCB, string pNumeroContrato, bool pOcultarAtividadesUsuarioExterno)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarEsteiraCartaoQtdProposta(pLoginUsuario, pDataInicio, pDataFim, pCodigoProduto, pTipoProposta, pNumeroProposta, pCPF, pNomeCliente, pCodigoMatriz,
                pCodigoPromotora, pCodigoGerente, pCodigoOperador,
                pCodigoLoja, pCodigoEmpregador,
                pSituacaoProposta, pFase, pEsteiraAtividade, pDtVctoBoleto, pNumeroCCB, pNumeroContrato, pOcultarAtividadesUsuarioExterno);

        }

        /// <summary>
        /// Risk lookups by CPF: one returns the rows as a DataSet, the other returns a count.
        /// </summary>
        public DataSet ConsultarPropostaRisco(string pCPF)
        {
            DispatcherProposta disp = new DispatcherProposta();
            return disp.ConsultarPropostaRisco(pCPF);
        }

        public int ConsultarPropostaRiscoQtd(string pCPF)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarPropostaRiscoQtd(pCPF);
        }

        /// <summary>
        /// Appends a workflow entry on its own, outside any transaction. Creation makes the same
        /// dispatcher call inside its transaction with fixed values.
        /// </summary>
        public void IncluirEsteiraProposta(int pNumeroProposta, TiposCartao.TipoSituacaoProposta pTipoSituacaoProposta,
            int pCodigoMotivo, int pCodigoUsuario, int pNumeroAtividade, 
            TiposCartao.TipoAcaoEsteira pAcaoEsteira, TiposCartao.ProcessoEsteira pProcessoEsteira)
        {
            var disp = new DispatcherProposta();
            disp.IncluirEsteiraProposta(pNumeroProposta, pTipoSituacaoProposta, pCodigoMotivo,
                pCodigoUsuario, pNumeroAtividade, pAcaoEsteira, pProcessoEsteira);
        }

        /// <summary>
        /// Moves the workflow back to the given sequential entry, recording the user who did it.
        /// </summary>
        public void RetornarFluxoEsteira(int pNumeroProposta, int pNumeroSequencial, int pCodigoUsuario)
        {
            var disp = new DispatcherProposta();
            disp.RetornarFluxoEsteira(pNumeroProposta, pNumeroSequencial, pCodigoUsuario);
        }

        public void AprovarPropostaEsteira(int pNumeroProposta, int pCodigoUsuario)
        {
            var disp = new DispatcherProposta();
            disp.AprovarPropostaEsteira(pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// pObservacaoInterna marks an observation as internal. AprovarProposta always passes
        /// false.
        /// </summary>
        public void IncluirObservacaoProposta(int pNumeroProposta, string pObservacao, int pCodigoUsuario, bool pObservacaoInterna)
        {
            var disp = new DispatcherProposta();
            disp.IncluirObservacaoProposta(pNumeroProposta, pObservacao,
                pCodigoUsuario, pObservacaoInterna);
        }

        /// <summary>
        /// Lets the caller state whether the document is internal. The shorter overload below
        /// derives that flag from the document type.
        /// </summary>
        public void IncluirDocumento(int pNumeroProposta, string pNomeArquivo, TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, 
            bool pDocumentoInterno, int pCodigoUsuario)
        {
            _dispatcher.IncluirDocumento(pNumeroProposta, pNomeArquivo, pTipoDocumento, pExtensao, pTamanho,
                pDocumentoInterno, pCodigoUsuario);
        }

        public void IncluirDocumento(int pNumeroProposta, string pNomeArquivo, TipoDocumento pTipoDocumento, string pExtensao, int pTamanho, 
            int pCodigoUsuario)
        {
			// Only the two personal-signature document types are stored as internal. Every other
			// type is stored as non-internal.
			var documentoInterno = pTipoDocumento == TipoDocumento.AssinaturaPessoalNaoAutorizado || pTipoDocumento == TipoDocumento.AssinaturaPessoalAutorizado;
			IncluirDocumento(pNumeroProposta, pNomeArquivo, pTipoDocumento, pExtensao, pTamanho, documentoInterno, pCodigoUsuario);
        }

        /// <summary>
        /// Deletes a document by its file ID rather than by proposal number, recording the user.
        /// </summary>
        public void ExcluirDocumento(int pIDArquivo, int pCodigoUsuario)
        {
            var disp = new DispatcherProposta();
            disp.ExcluirDocumento(pIDArquivo, pCodigoUsuario);
        }

        public void VincularClienteNaProposta(int pNumeroProposta, int pCodigoCliente)
        {
            var disp = new DispatcherProposta();
            disp.VincularClienteNaProposta(pNumeroProposta, pCodigoCliente);
        }

        /// <summary>
        /// Blocks are added per proposal, CPF, login and activity, and removed per proposal and
        /// login.
        /// </summary>
        public void IncluirBloqueioProposta(int pNumeroProposta, string pCPF, string pLogin, int pNumeroAtividade)
        {
            var disp = new DispatcherProposta();
            disp.IncluirBloqueioProposta(pNumeroProposta, pCPF, pLogin, pNumeroAtividade);
        }

        public void ExcluirBloqueioProposta(int pNumeroProposta, string pLogin)
        {
            var disp = new DispatcherProposta();
            disp.ExcluirBloqueioProposta(pNumeroProposta, pLogin);
        }

        public void AtualizarPropostaOrigens(int pNumeroProposta, int pCodigoOrgao, int pCodigoUsuario)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaOrigens(pNumeroProposta, pCodigoOrgao, pCodigoUsuario);
        }

        public void AtualizarPropostaTipoFormalizacao(int pNumeroProposta, TiposCartao.TipoFormalizacao pTipoFormalizacao, 
            int pCodigoUsuario)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaTipoFormalizacao(pNumeroProposta, pTipoFormalizacao, pCodigoUsuario);
        }

        /// <summary>
        /// The authentication type defaults to Padrao when the caller leaves it out.
        /// </summary>
        public void AtualizarPropostaIdFormalizacao(int pNumeroProposta, string pIdFormalizacao, int pCodigoUsuario, TiposCartao.TipoAutenticacaoFormalizacao pAutenticacaoFormalizacao = TiposCartao.TipoAutenticacaoFormalizacao.Padrao)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaIdFormalizacao(pNumeroProposta, pIdFormalizacao, pCodigoUsuario, pAutenticacaoFormalizacao);
        }

        public void AtualizarPropostaIDCerq(int pNumeroProposta, long pIDCerq)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaIDCerq(pNumeroProposta, pIDCerq);
        }

        public void AtualizarPropostaNumeroCartao(int pNumeroProposta, string pNumeroCartao)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaNumeroCartao(pNumeroProposta, pNumeroCartao);
        }

        public void AtualizarPropostaNROper(int pNumeroProposta, string pNumeroOperacao)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaNROper(pNumeroProposta, pNumeroOperacao);
        }

        public void AtualizarPropostaNROperExt(int pNumeroProposta, string pNumeroOperacaoExterna)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaNROperExt(pNumeroProposta, pNumeroOperacaoExterna);
        }

        public void AtualizarPropostaNRLote(int pNumeroProposta, int pNumeroLote)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaNRLote(pNumeroProposta, pNumeroLote);
        }

        /// <summary>
        /// Records the user who changed the external ID. The obsolete overload below passes user
        /// code 0.
        /// </summary>
        public void AtualizarPropostaIDExterno(int pNumeroProposta, string pIdExterno, int pCodigoUsuario)
        {
            _dispatcher.AtualizarPropostaIDExterno(pNumeroProposta, pIdExterno, pCodigoUsuario);
        }

        [Obsolete("Utilizar overload informando o código do usuário responsável pela atualização")]
        public void AtualizarPropostaIDExterno(int pNumeroProposta, string pIDExterno)
        {
            _dispatcher.AtualizarPropostaIDExterno(pNumeroProposta, pIDExterno, 0);
        }

        public void AtualizarPropostaOperacaoConsignada(int pNumeroProposta, string pNumeroOperacao)
        {
            var disp = new DispatcherProposta();
            // Surrounding whitespace is trimmed from the operation number, and a null value stays
            // null through the ?. operator.
            disp.AtualizarPropostaOperacaoConsignada(pNumeroProposta, pNumeroOperacao?.Trim());
        }

        /// <summary>
        /// The signed and unsigned CCB URLs are stored through separate calls, each with a fresh
        /// dispatcher.
        /// </summary>
        public void AtualizarPropostaURLCCBAssinada(int pNumeroProposta, string pURLCCB)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaURLCCBAssinada(pNumeroProposta, pURLCCB);
        }

        public void AtualizarPropostaURLCCBNaoAssinada(int pNumeroProposta, string pURLCCB)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaURLCCBNaoAssinada(pNumeroProposta, pURLCCB);
        }

        public void AtualizarPropostaIDCCB(int pNumeroProposta, string pIDCCB)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaIDCCB(pNumeroProposta, pIDCCB);
        }

        public void AtualizarPropostaADE(int pNumeroProposta, string pADE)
        {
            var disp = new DispatcherProposta();
            disp.AtualizarPropostaADE(pNumeroProposta, pADE);
        }

        /// <summary>
        /// Insurance update through the shared dispatcher. Both AtualizarPropostaCartao overloads
        /// call it with true after recalculating the insurance values.
        /// </summary>
        public void AtualizarPropostaSeguro(int pNumeroProposta, bool pContratouSeguro, double pValorSegurado, double pValorSeguro, double pIOFSeguro)
        {
            _dispatcher.AtualizarPropostaSeguro(pNumeroProposta, pContratouSeguro, pValorSegurado, pValorSeguro, pIOFSeguro);
        }

        /// <summary>
        /// Back-office integration of the proposal, of its insurance and of its credit-protection
        /// insurance goes through three separate calls, all on the shared dispatcher.
        /// </summary>
        public void IntegrarPropostaNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            _dispatcher.IntegrarPropostaNoBackOffice(pNumeroProposta, pCodigoUsuario);
        }

        public void IntegrarPropostaSeguroNoBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            _dispatcher.IntegrarPropostaSeguroNoBackOffice(pNumeroProposta, pCodigoUsuario);
        }

        public void IntegrarPropostaSeguroPrestamistaBackOffice(int pNumeroProposta, int pCodigoUsuario)
        {
            _dispatcher.IntegrarPropostaSeguroPrestamistaBackOffice(pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// Installment writes used by every full rewrite in this class. ExcluirPropostaParcelas
        /// receives number 0 before each full set is written again.
        /// </summary>
        public void IncluirPropostaParcelas(int pNumeroProposta, int pNumeroParcela, double pValorPrincipal, double pValorJuros, 
            double pValorIOC, DateTime pDataValidade, DateTime pDataVencimento, DateTime pData1Juros, DateTime pData2Juros, string pNumeroTitulo)
        {
            _dispatcher.IncluirPropostaParcela(pNumeroProposta, pNumeroParcela, pValorPrincipal, pValorJuros,
                pValorIOC, pDataValidade, pDataVencimento, pData1Juros, pData2Juros, pNumeroTitulo);
        }

        public void ExcluirPropostaParcelas(int pNumeroProposta, int pNumeroParcela)
        {
            _dispatcher.ExcluirPropostaParcela(pNumeroProposta, pNumeroParcela);
        }

        /// <summary>
        /// Records a release for a service ID with its status. PropostaLiberacaoAtualizar later
        /// updates it with payment date, amount paid and return code and message.
        /// </summary>
        public void IncluirPropostaLiberacao(int pIDServico, int pNumeroProposta, int pNumeroLiberacao, string pLogin, double pValor, TiposCartao.StatusProcessamento pStatus)
        {
            _dispatcher.IncluirPropostaLiberacao(pIDServico, pNumeroProposta, pNumeroLiberacao, pLogin, pValor, pStatus);
        }

        /// <summary>
        /// Adds a split beneficiary with its own account, amount and rate. ConsultarPropostaSplit
        /// returns all splits as a list.
        /// </summary>
        public void IncluirPropostaSplit(int pNumeroProposta, TipoBeneficiarioProposta pTipoBeneficiario, string pNomeBeneficiario, string pCGC, TipoConta pTipoConta, string pBanco, string pAgencia, string pConta, string pDVConta, double pValor, double pTaxa)
        {
            _dispatcher.IncluirPropostaSplit(pNumeroProposta, pTipoBeneficiario, pNomeBeneficiario, pCGC, pTipoConta, pBanco, pAgencia, pConta, pDVConta, pValor, pTaxa);
        }

        public List<PropostaBeneficiario> ConsultarPropostaSplit(int pNumeroProposta)
        {
            return _dispatcher.ConsultarPropostaSplit(pNumeroProposta);
        }

        public void PropostaLiberacaoAtualizar(int pIDServico, int pNumeroProposta, TiposCartao.StatusProcessamento pStatus, DateTime pDataPagamento, double pValorPago, string pCodigoRetorno, string pMensagemRetorno)
        {
            _dispatcher.PropostaLiberacaoAtualizar(pIDServico, pNumeroProposta, pStatus, pDataPagamento, pValorPago, pCodigoRetorno, pMensagemRetorno);
        }

        public PropostasCartao ConsultarPropostaCartao(string pCPF)
        {
            return _dispatcher.ConsultarPropostaCartao(pCPF);
        }

        public PropostaParcelas ConsultarParcelas(int pNumeroProposta)
        {
            return _dispatcher.ConsultarParcelas(pNumeroProposta);
        }

        public PropostaBloqueios ConsultarBloqueioProposta(int pNumeroProposta)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarBloqueioProposta(pNumeroProposta);
        }

        public PropostaBeneficiario ConsultarBeneficiarioPropostaNSU(string pNSU)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarBeneficiarioPropostaNSU(pNSU);
        }

        public PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarDocumentosProposta(pNumeroProposta);
        }

        public PropostaDocumentos ConsultarDocumentosProposta(int pNumeroProposta, TipoDocumento pTipoDocumento)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarDocumentosProposta(pNumeroProposta, pTipoDocumento);
        }

        public PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta)
        {
            return this.ConsultarSituacaoProposta(pNumeroProposta, false);

        }

        public PropostasSituacao ConsultarSituacaoProposta(int pNumeroProposta, bool pUltimaPosicao)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarSituacaoProposta(pNumeroProposta, pUltimaPosicao);
        }

        public PropostasObservacao ConsultarObservacaoProposta(int pNumeroProposta, int pCodigoUsuario)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarObservacaoProposta(pNumeroProposta, pCodigoUsuario);
        }

        /// <summary>
        /// Several lookups create their own DispatcherProposta while others use _dispatcher. This
        /// matters when a dispatcher is injected through the internal constructor.
        /// </summary>
        public Proposta ConsultarProposta(int pNumeroProposta)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarProposta(pNumeroProposta);
        }

        public Proposta ConsultarPropostaIdFormalizacao(string pIDFormalizacao)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarPropostaIdFormalizacao(pIDFormalizacao);
        }
        
        public Propostas ConsultarPropostaContrato(string pNumeroContrato)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarPropostaContrato(pNumeroContrato);
        }

        public IBaseProposta ConsultarPropostaIDExterno(string pIDExterno)
        {
            return _dispatcher.ConsultarPropostaIDExterno(pIDExterno);
        }

        public IBaseProposta ConsultarPropostaIDCCB(string pIDCCB)
        {
            return _dispatcher.ConsultarPropostaIDCCB(pIDCCB);
        }

        public Proposta ConsultarPropostaIDOriginador(string pIDOriginador, int pCodigoPromotora)
        {
            return _dispatcher.ConsultarPropostaIDOriginador(pIDOriginador, pCodigoPromotora);
        }
		
		public Proposta ConsultarPropostaNumeroCartao(string pNrCartao)
		{
			return _dispatcher.ConsultarPropostaNumeroCartao(pNrCartao);
		}
        public Propostas ConsultarPropostaCPF(string pCPF)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarPropostaCPF(pCPF);
        }

        public Propostas ConsultarPropostasNRLote(int pNumeroLote)
        {
            return _dispatcher.ConsultarPropostasNRLote(pNumeroLote);
        }

        public IPropostaParcelado ConsultarPropostaParcelado(int pNumeroProposta)
        {
            return _dispatcher.ConsultarPropostaParcelado(pNumeroProposta);
        }

        public Propostas ConsultarPropostaEsteira(string pCPF, string pNumeroBeneficio, TiposCartao.TipoSituacaoProposta pSituacaoProposta)
        {
            var disp = new DispatcherProposta();
            return disp.ConsultarPropostaEsteira(pCPF, pNumeroBeneficio, pSituacaoProposta);
        }

        public Proposta ConsultarProposta_Usuario(int pNumeroProposta, string pLoginUsuario)
        {
            return _dispatcher.ConsultarProposta_Usuario(pNumeroProposta, pLoginUsuario);
        }

        /// <summary>
        /// Returns the bare proposal unless pObjetoCompleto is true. In that case it attaches the
        /// installments, the observations visible to the given user and the situation with the
        /// last-position flag set. A null result is returned unchanged.
        /// </summary>
        public Proposta ConsultarProposta_Usuario(int pNumeroProposta, Usuario pUsuario, bool pObjetoCompleto = false)
        {
            var proposta = _dispatcher.ConsultarProposta_Usuario(pNumeroProposta, pUsuario.Login);
            if (proposta == null || !pObjetoCompleto) return proposta;
            proposta.Parcelas = this._dispatcher.ConsultarParcelas(pNumeroProposta);
            proposta.Observacoes = _dispatcher.ConsultarObservacaoProposta(pNumeroProposta, pUsuario.CodigoUsuario);
            proposta.Situacao = _dispatcher.ConsultarSituacaoProposta(pNumeroProposta, true);
            return proposta;

        }

        public Proposta ConsultarProposta_Usuario(string pIDExterno, Usuario pUsuario, bool pObjetoCompleto = false)
        {
            var proposta = _dispatcher.ConsultarProposta_Usuario(pIDExterno, pUsuario.Login);
            // Same enrichment, keyed by external ID. A proposal number of 0 or less also stops it,
            // since each follow-up query keys on that number.
            if (proposta == null || proposta.NumeroProposta <= 0 || !pObjetoCompleto) return proposta;
            proposta.Parcelas = this._dispatcher.ConsultarParcelas(proposta.NumeroProposta);
            proposta.Observacoes = _dispatcher.ConsultarObservacaoProposta(proposta.NumeroProposta, pUsuario.CodigoUsuario);
            proposta.Situacao = _dispatcher.ConsultarSituacaoProposta(proposta.NumeroProposta, true);
            return proposta;
        }

        public Propostas ConsultarPropostaHistorico(int pNumeroProposta)
        {
            return this._dispatcher.ConsultarPropostaHistorico(pNumeroProposta);
        }
		
		/// <summary>
		/// Lists proposal documents by integration date, status, agreement code and a document
		/// filter string, passed unchanged to the dispatcher.
		/// </summary>
		public PropostaDocumentos ConsultarDocumentosPropostas(DateTime pDataIntegracao, string pStatusProposta, string pCodigoConvenio, string pDocumentos)
		{
			return this._dispatcher.ConsultarDocumentosPropostas(pDataIntegracao, pStatusProposta, pCodigoConvenio, pDocumentos);
		}

        public void AtualizarPropostaURLFormalizacao(int pNumeroProposta, string pURLFormalizacao)
        {
            this._dispatcher.AtualizarPropostaURLFormalizacao(pNumeroProposta, pURLFormalizacao);
        }

        /// <summary>
        /// Formalization documents are stored with a document key and file name. They can be read
        /// back by proposal number or by that key.
        /// </summary>
        public void GravaDocumentosFormalizacao(int pNumeroProposta, string pChaveDocumento, string pNomeArquivo)
        {
            this._dispatcher.GravaDocumentosFormalizacao(pNumeroProposta, pChaveDocumento, pNomeArquivo);
        }

        public PropostaFormalizacao ConsultarDocumentosFormalizacao(int pNumeroProposta)
        {
            return this._dispatcher.ConsultarDocumentosFormalizacao(pNumeroProposta);
        }

        public PropostaFormalizacao ConsultarPropostaDocumentos(string pDocumentKey)
        {
            return this._dispatcher.ConsultarPropostaDocumentos(pDocumentKey);
        }

        public void AtualizarRecebidosDocumentosFormalizacao(int pNumeroProposta)
        {
            this._dispatcher.AtualizarRecebidosDocumentosFormalizacao(pNumeroProposta);
        }

        public Proposta ConsultarPropostasAndamento(string pCPF)
        {
            return this._dispatcher.ConsultarPropostasAndamento(pCPF);
        }

        /// <summary>
        /// Both checks return a bool from the dispatcher: one per proposal, one per CPF for
        /// integrated proposals with insurance.
        /// </summary>
        public bool ConsultaPropostaIntegrada(int pNumeroProposta)
        {
            return _dispatcher.ConsultaPropostaIntegrada(pNumeroProposta);
        }

        public bool ConsultaCPFPossuiPropIntegradaComSeguro(string pCPF)
        {
            return _dispatcher.ConsultaCPFPossuiPropIntegradaComSeguro(pCPF);
        }

        #endregion

        #region MÉTODOS_ESTEIRA

        /// <summary>
        /// Approval step of the workflow. The approval checks supply the next position for an
        /// Aprovar action. A non-blank observation is stored as non-internal. A new workflow entry
        /// then records the situation converted from that position's SituacaoAPR.
        /// </summary>
        public void AprovarProposta(int pNumeroProposta, int pNumeroAtividade, Usuario pUsuario, string pObservacao)
        {
            try
            {
                this.ConsultarSituacaoProposta(pNumeroProposta, true);

                var boEsteira = new BoEsteira();

                // Runs before any write, so if it throws, no observation or workflow entry is
                // stored for the refused approval.
                var proximaPosicao = boEsteira.CriticarAcionamentoProposta(pNumeroProposta, TiposCartao.TipoAcaoEsteira.Aprovar, pUsuario, 0);

                if (!string.IsNullOrWhiteSpace(pObservacao))
                {
                    this.IncluirObservacaoProposta(pNumeroProposta, pObservacao, pUsuario.CodigoUsuario, false);
                }

                // Recorded with reason 0 and process LanlaLorPropostaAprovaAutomatico under the
                // activity number given by the caller.
                this.IncluirEsteiraProposta(pNumeroProposta, TiposCartao.ConverterTipoSituacaoProposta(proximaPosicao.SituacaoAPR), 0, pUsuario.CodigoUsuario, pNumeroAtividade, TiposCartao.TipoAcaoEsteira.Aprovar, TiposCartao.ProcessoEsteira.LanlaLorPropostaAprovaAutomatico);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region METODOS_ASSINATURA_UNICO

        /// <summary>
        /// O metodo tem a funcionalidade de excluir em logica os documentos que foram anexados no aplicativo ASSINATURA PESSOAL na integracao com o Organizador
        /// </summary>
        /// <param name="pNumeroProposta">Numero da proposta</param>
        public void LimparAssinaturasUnico(int pNumeroProposta)
        {
            var dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.LimparAssinaturasUnico(pNumeroProposta);
        }

        /// <summary>
        /// O metodo tem a funcionalidade de incluir um documento que foram anexados no aplicativo ASSINATURA PESSOAL na integracao com o Organizador
        /// </summary>
        /// <param name="pNumeroProposta">Numero da proposta</param>
        /// <param name="pNomeArquivo">Nome do arquivo</param>
        public void InserirAssinaturaUnico(int pNumeroProposta, string pNomeArquivo, IXTEREN.Padrao.Tipos.TipoDocumento pTipoDocumento)
        {
            var dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.InserirAssinaturaUnico(pNumeroProposta, pNomeArquivo, pTipoDocumento);
        }

        /// <summary>
        /// Returns the document types already sent for the proposal in the signature flow described
        /// by the neighbouring members.
        /// </summary>
        public List<TipoDocumento> ObterListaTiposDocumentoEnviadosAssinaturaUnico(int pNumeroProposta)
        {
            var dispatcherProposta = new DispatcherProposta();
            return dispatcherProposta.ObterListaTiposDocumentoEnviadosAssinaturaUnico(pNumeroProposta);
        }

        /// <summary>
        /// O metodo retorna uma lista com os documentos que foram anexados no aplicativo ASSINATURA PESSOAL na integracao com o Organizador
        /// </summary>
        /// <param name="pNumeroProposta">Numero da proposta</param>
        /// <returns>Retorna uma lista com os documentos anexados</returns>
        public List<PropostaAssinaturaUnico> ConsultarAssinaturasUnico(int pNumeroProposta)
        {
            var dispatcherProposta = new DispatcherProposta();
            return dispatcherProposta.ConsultarAssinaturasUnico(pNumeroProposta);
        }

        #endregion
        #region METODOS_PROPOSTA_CARTAO_DOCK

        /// <summary>
        /// Card records held per proposal. The update converts both situation enums to their int
        /// values before passing them to the dispatcher. The account update sets only the account
        /// number.
        /// </summary>
        public PropostaCartaoDock ConsultarPropostaCartaoDock(int pNumeroProposta)
        {
            return _dispatcher.ConsultarPropostaCartaoDock(pNumeroProposta);
        }

        public void IncluirPropostaCartaoDock(PropostaCartaoDock pPropostaCartaoDock)
        {
            var dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.IncluirPropostaCartaoDock(pPropostaCartaoDock);
        }

        public void AtualizarPropostaCartaoDock(int pNumeroProposta, string pNumeroCartao, DateTime pDataValidadeCartaoDock, TiposCartao.SituacaoProcessoDock pSituacaoProcessoDock, TiposCartao.SituacaoCartaoDock pSituacaoCartaoDock)
        {
            var dispatcherProposta = new DispatcherProposta();
            dispatcherProposta.AtualizarPropostaCartaoDock(pNumeroProposta, pNumeroCartao, pDataValidadeCartaoDock, (int)pSituacaoProcessoDock, (int)pSituacaoCartaoDock);
        }

        public void AtualizarPropostaCartaoContaDock(int pNumeroProposta, string pNumeroContaDock)
        {
            new DispatcherProposta().AtualizarPropostaCartaoContaDock(pNumeroProposta, pNumeroContaDock);
        }

        #endregion

        #region IPropostaCartaoService
        /// <summary>
        /// Explicit IPropostaService members return the concrete collections from the public
        /// overloads under the interface's IEnumerable element types.
        /// </summary>
        IEnumerable<IPropostaDocumento> IPropostaService.ConsultarDocumentosProposta(int pNumeroProposta)
        {
            return ConsultarDocumentosProposta(pNumeroProposta);
        }

        public IBaseProposta ConsultarDadosBasicosProposta(int pNumeroProposta)
        {
            return _dispatcher.ConsultarDadosBasicosProposta(pNumeroProposta);
        }

        IEnumerable<IPropostaParcela> IPropostaService.ConsultarParcelas(int pNumeroProposta)
        {
            return ConsultarParcelas(pNumeroProposta);
        }

        public IPropostaBeneficiario ConsultarBeneficiarioProposta(int pNumeroProposta)
        {
            return _dispatcher.ConsultarBeneficiarioProposta(pNumeroProposta);
        }

        /// <summary>
        /// Interface alias for ConsultarPropostaIdFormalizacao, reached under a name that differs
        /// only in letter case.
        /// </summary>
        public IBaseProposta ConsultarPropostaIDFormalizacao(string pIdFormalizacao)
        {
            return ConsultarPropostaIdFormalizacao(pIdFormalizacao);
        }
        #endregion

        #region MÉTODOS_AARIN
        /// <summary>
        /// Account and payment records tied to a proposal, all forwarded unchanged to the shared
        /// dispatcher. The internal ID given at recording time is the key for
        /// ConsultarPropostaAarinPorIdInterno.
        /// </summary>
        public void GravarDadosAarin(int pNumeroProposta, string pPersonId, string pProcessId, string pType, string pStatus, DateTime pCreatedAt, string pIdInterno)
        {
            _dispatcher.GravarDadosAarin(pNumeroProposta, pPersonId, pProcessId, pType, pStatus, pCreatedAt, pIdInterno);
        }

        public void AtualizarDadosAarin(int pNumeroProposta, string pAccountId, DateTime pCreatedAt, DateTime pUpdatedAt, DateTime pDeletedAt, string pAccountTypeId, string pStatus, string pBranch, string pAccountNumber, string pRegulatoryType, string pCompe)
        {
            _dispatcher.AtualizarDadosAarin(pNumeroProposta, pAccountId, pCreatedAt, pUpdatedAt, pDeletedAt, pAccountTypeId, pStatus, pBranch, pAccountNumber, pRegulatoryType, pCompe);
        }

        public void AtualizarStatusContaAarin(int pNumeroProposta, string pAccountId, string pPersonId, string pAccountTypeId, string pStatus)
        {
            _dispatcher.AtualizarStatusContaAarin(pNumeroProposta, pAccountId, pPersonId, pAccountTypeId, pStatus);
        }

        /// <summary>
        /// Reads the account data through ConsultarPropostaDadosContaAarin and returns it as a raw
        /// DataSet.
        /// </summary>
        public DataSet ConsultarPropostaAarin(int pNumeroProposta)
        {
            return _dispatcher.ConsultarPropostaDadosContaAarin(pNumeroProposta);
        }

        public DataSet ConsultarPropostaDadosPgtoAarin(int pNumeroProposta)
        {
            return _dispatcher.ConsultarPropostaDadosPgtoAarin(pNumeroProposta);
        }

        public PropostaAarin ConsultarPropostaAarinPorIdInterno(string pIdInterno)
        {
            return _dispatcher.ConsultarPropostaAarinPorIdInterno(pIdInterno);
        }

        /// <summary>
        /// Payment amounts here are float, while the plan and installment methods of this class use
        /// double.
        /// </summary>
        public void GravarDadosPagtoAarin(int pNumeroProposta, string pBankingTransactionId, string pBankingTransactionTypeId, string pId, DateTime pDueDate, string pReceiverCompe, string pBankName, string pPayeeName, string pPayeeCnpj, float pDiscountValue, float pRebateValue, float pBonusValue, float pFineValue, float pInterestValue, float pCalculatedValue, float pOriginalValue, string pDigitableLine, string pBoletoStatus, DateTime pExpectedPaymentDate, string pGuarantorDrawerName, string pGuarantorDrawerDocumentNumber)
        {
            _dispatcher.GravarDadosPagtoAarin(pNumeroProposta, pBankingTransactionId, pBankingTransactionTypeId, pId, pDueDate, pReceiverCompe, pBankName, pPayeeName, pPayeeCnpj, pDiscountValue, pRebateValue, pBonusValue, pFineValue, pInterestValue, pCalculatedValue, pOriginalValue, pDigitableLine, pBoletoStatus, pExpectedPaymentDate, pGuarantorDrawerName, pGuarantorDrawerDocumentNumber);
        }

        public void AtualizarDadosPagtoAarin(int pNumeroProposta, string pBoletoId, string pStatus, string pBankingTransactionId, string pBankingTransactionTypeId, string pDebitedDraweeName, string pPayeeTradeName, string pPayeeName, string pPayeeDocumentNumber, string pPayerName, string pPayerDocumentNumber, DateTime pDueDate, float pOriginalValue, float pCalculatedValue, float pFineValue, float pInterestValue, float pDiscountValue, float pRebateValue, float pPaidValue, string pTransactionId, string pDigitableLine, string pReceiverBankName, string pBankName, float pMaxValue, float pMinValue, DateTime pScheduleDate, DateTime pPaymentDate, DateTime pDebitDate, string pGuarantorDrawerName, string pGuarantorDrawerDocumentNumber, string pProtocolNumberCbca)
        {
            _dispatcher.AtualizarDadosPagtoAarin(pNumeroProposta, pBoletoId, pStatus, pBankingTransactionId, pBankingTransactionTypeId, pDebitedDraweeName, pPayeeTradeName, pPayeeName, pPayeeDocumentNumber, pPayerName, pPayerDocumentNumber, pDueDate, pOriginalValue, pCalculatedValue, pFineValue, pInterestValue, pDiscountValue, pRebateValue, pPaidValue, pTransactionId, pDigitableLine, pReceiverBankName, pBankName, pMaxValue, pMinValue, pScheduleDate, pPaymentDate, pDebitDate, pGuarantorDrawerName, pGuarantorDrawerDocumentNumber, pProtocolNumberCbca);
        }
        #endregion
        #endregion
    }
}
