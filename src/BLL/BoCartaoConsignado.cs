/*
 * Simulates consigned credit-card proposals and card withdrawal (saque) proposals, and validates
 * them against product, employer, financing-table and age policies. A card simulation derives the
 * card limit from the RMC, or the RMC from the limit, through the client's age band, then splits
 * the limit into withdrawal and purchase sub-limits. A withdrawal simulation works out a base date
 * from the product cut-off time and a first due date from the employer. It then builds a
 * calculation Regra and CondicoesFinanciamento, hands them to BoCalculoPropostaEmpr, and adds a
 * loan-protection insurance expense to the result. Another path rebuilds a simulation from an
 * installment flow already stored on a proposal, recomputing the AP rate by IRR and splitting each
 * installment into principal and interest. Contract-count checks load the client's proposals in
 * the pipeline, filter them by the product's counting mode, subtract contracts being refinanced
 * and compare the result with the product and employer caps.
 */
using IXTEREN.Back.BLL;
using IXTEREN.Back.DML;
using IXTEREN.Calculos;
using IXTEREN.Calculos.BLL;
using IXTEREN.Calculos.DML;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Clientes;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Util;
using IXTEREN.Util.DML;
using static IXTEREN.Util.DML.JDEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using Constantes = IXTEREN.Util.Constantes;
using DiaUtil = IXTEREN.Back.DML.DiaUtil;
using Produto = IXTEREN.Cartao.DML.Produto;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Every member is static and each method creates its own BoProduto, BoEmpregador, BoTabFin or
    /// BoModalidade lookups, so calls share no state except through the objects passed in and
    /// returned.
    /// </summary>
    public class BoCartaoConsignado
    {
        #region Métodos Públicos

        /// <summary>
        /// Simula uma proposta para cartão consignado usando a configuração RMC do empregador.
        /// </summary>
        public static SimulacaoCartao SimularPropostaCartaoConsignado(TiposCartao.TipoProposta pTipoProposta, TipoCalculoCartaoConsignado pTipoCalculoCartaoConsignado, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, string pCPF, string pMatricula, string pNomeCliente, DateTime pDataNascimento, double pValorRMC, double pValorLimiteCartao)
        {
            // Passes 0 as the maximum limit, which the full overload reads as "no caller cap" and
            // replaces with the age band's ValorMaximoOperacao.
            return SimularPropostaCartaoConsignado(
                pTipoProposta,
                pTipoCalculoCartaoConsignado,
                pCodigoEmpregador,
                pCodigoOrgao,
                pCodigoProduto,
                pIDTabela,
                pCPF,
                pMatricula,
                pNomeCliente,
                pDataNascimento,
                pValorRMC,
                pValorLimiteCartao,
                0);
        }

        /// <summary>
        /// Simula uma proposta para cartão consignado usando a configuração RMC do empregador, respeitando o limite máximo informado.
        /// </summary>
        public static SimulacaoCartao SimularPropostaCartaoConsignado(TiposCartao.TipoProposta pTipoProposta, TipoCalculoCartaoConsignado pTipoCalculoCartaoConsignado, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, string pCPF, string pMatricula, string pNomeCliente, DateTime pDataNascimento, double pValorRMC, double pValorLimiteCartao, double pValorMaximoLimite)
        {
            // Passes CalculaSeguro = false, so the full overload sets the looked-up product's
            // ProdutoSeguro.ValorSeguro to 0 and takes no insurance out of either sub-limit.
            return SimularPropostaCartaoConsignado(pTipoProposta, pTipoCalculoCartaoConsignado, pCodigoEmpregador, pCodigoOrgao, pCodigoProduto, pIDTabela, pCPF, pMatricula, pNomeCliente, pDataNascimento, pValorRMC, pValorLimiteCartao, pValorMaximoLimite, false);
        }

        /// <summary>
        /// Simula uma proposta para cartão consignado usando a configuração RMC do empregador, respeitando o limite máximo informado e calculando o seguro, se necessário.
        /// </summary>
        public static SimulacaoCartao SimularPropostaCartaoConsignado(TiposCartao.TipoProposta pTipoProposta, TipoCalculoCartaoConsignado pTipoCalculoCartaoConsignado, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, string pCPF, string pMatricula, string pNomeCliente, DateTime pDataNascimento, double pValorRMC, double pValorLimiteCartao, double pValorMaximoLimite, bool CalculaSeguro)
        {
            // The three lookups run before any check, even when only some of their results end up
            // used.
            BoProduto boProduto = new BoProduto();
            BoEmpregador boEmpregador = new BoEmpregador();
            BoTabFin boTabFin = new BoTabFin();

            // Only a null product is handled here: the whole simulation block is skipped and an
            // empty SimulacaoCartao is returned without validation.
            Produto produto = boProduto.ConsultarProduto(pCodigoProduto);
            Empregador empregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador);
            TabFin tabFin = boTabFin.ConsultarTabelaFinanciamento_ID(pIDTabela);

            // The integer age is held as a double so it can be compared with each band's
            // IdadeMaxima and stored in IdadeCliente.
            double idadeCliente = BoCartaoConsignado.CalcularIdadeCliente(pDataNascimento);

            SimulacaoCartao simulacaoCartao = new SimulacaoCartao();
            // With no product found, none of the limit, insurance or validation steps run, and the
            // caller gets back a SimulacaoCartao with default values instead of an error.
            if (produto != null)
            {
                ProdutoIdade produtoIdade = null;

                // The age bands come from the product's card list when the employer defers to the
                // product, otherwise from the employer's own list. In both loops the first band in
                // list order whose IdadeMaxima is strictly greater than the age wins, so the order
                // of the list decides the band. Example: bands 60 and 75 and a client aged 60: 60
                // > 60 fails, so the 75 band is used.
                if (empregador.UtilizarPoliticaDeIdadeDoProduto)
                {
                    for (int i = 0; i < produto.LimitesIdadeCartao.Count; i++)
                    {
                        if (produto.LimitesIdadeCartao[i].IdadeMaxima > idadeCliente)
                        {
                            produtoIdade = produto.LimitesIdadeCartao[i];
                            break;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < empregador.LimitesIdade.Count; i++)
                    {
                        if (empregador.LimitesIdade[i].IdadeMaxima > idadeCliente)
                        {
                            produtoIdade = empregador.LimitesIdade[i];
                            break;
                        }
                    }
                }

                // No band is found when the list is empty or when the client is at or above every
                // IdadeMaxima, and the simulation stops with a warning.
                if (produtoIdade == null)
                    throw new MsgWarningException("Idade do cliente está fora das políticas do Produto!");

                // 0 means the caller set no cap, and a cap above the band's maximum is lowered to
                // it. Example: band maximum 5000 and caller cap 8000 give 5000; a caller cap of
                // 3000 stays 3000.
                if ((pValorMaximoLimite == 0) || (pValorMaximoLimite > produtoIdade.ValorMaximoOperacao))
                    pValorMaximoLimite = produtoIdade.ValorMaximoOperacao;

                //Setting up SimulacaoCartao
                simulacaoCartao.TipoProposta = pTipoProposta;
                simulacaoCartao.NomeCliente = pNomeCliente;
                simulacaoCartao.CPF = pCPF;
                simulacaoCartao.Matricula = pMatricula;
                simulacaoCartao.DataDeNascimento = pDataNascimento;
                simulacaoCartao.IdadeCliente = idadeCliente;
                simulacaoCartao.DadosEmpregador = empregador;
                simulacaoCartao.DadosProduto = produto;
                simulacaoCartao.TabelaDeFinanciamento = tabFin;

                // RMC mode: the RMC is derived from the employer configuration and the limit is
                // RMC times the band's FatorRMC. Example: CalcularValorRMC returns 200.00 and
                // FatorRMC is 27, so LimiteCartao = 5400.00.
                if (pTipoCalculoCartaoConsignado == TipoCalculoCartaoConsignado.ValorRMC)
                {
                    simulacaoCartao.ValorRMC = CalcularValorRMC(empregador, pValorRMC);
                    simulacaoCartao.LimiteCartao = Math.Round(simulacaoCartao.ValorRMC * produtoIdade.FatorRMC, 2);
                }
                else if (pTipoCalculoCartaoConsignado == TipoCalculoCartaoConsignado.ValorLimiteCartao)
                {
                    // Limit mode: the requested limit is taken as given and the RMC is
                    // back-computed by dividing by FatorRMC, e.g. 5400 / 27 = 200.00.
                    simulacaoCartao.LimiteCartao = pValorLimiteCartao;
                    simulacaoCartao.ValorRMC = Math.Round(simulacaoCartao.LimiteCartao / produtoIdade.FatorRMC, 2);
                }

                // Only LimiteCartao is capped here; ValorRMC keeps the value computed above.
                if (simulacaoCartao.LimiteCartao > pValorMaximoLimite)
                {
                    simulacaoCartao.LimiteCartao = pValorMaximoLimite;
                }

                // A requested limit must fit inside the suggested, capped limit. When
                // pValorLimiteCartao is 0 this check and the next one cannot fire.
                if (pValorLimiteCartao > simulacaoCartao.LimiteCartao)
                    throw new MsgWarningException("Valor do Limite é maior que o Limite Total sugerido!");

                // The product minimum is checked against the requested limit only when one was
                // given; the suggested limit is checked against the same minimum later in
                // ValidarSimulacao.
                if (pValorLimiteCartao > 0 && (pValorLimiteCartao < simulacaoCartao.DadosProduto.ValorMinimoOperacao))
                    throw new MsgWarningException("Valor do Limite é menor que o mínimo permitido pelo Produto!");

                // A requested limit replaces the suggestion, so the sub-limit percentages below
                // apply to what the caller asked for.
                if (pValorLimiteCartao > 0)
                    simulacaoCartao.LimiteCartao = pValorLimiteCartao;

                // Both sub-limits are percentages of the final LimiteCartao, rounded to cents.
                // Example: limit 5000, withdrawal 70% and purchases 30% give 3500.00 and 1500.00.
                simulacaoCartao.LimiteSaqueComplementar = Math.Round((produto.CartaoConsignado.PorcentagemSaqueComplementar * simulacaoCartao.LimiteCartao) / 100, 2);
                simulacaoCartao.LimiteCompras = Math.Round((produto.CartaoConsignado.PorcentagemCompras * simulacaoCartao.LimiteCartao) / 100, 2);

                // The product's fixed insurance value is taken from the purchase sub-limit when
                // Abatimento is "C" and from the withdrawal sub-limit for any other value. It may
                // not exceed the sub-limit it is taken from. Example: purchases 1500.00 and
                // insurance 25.00 leave 1475.00.
                if (CalculaSeguro)
                {
                    if (produto.ProdutoSeguro.Abatimento == "C")
                    {
                        if (produto.ProdutoSeguro.ValorSeguro > simulacaoCartao.LimiteCompras)
                            throw new MsgWarningException("Valor do Seguro excede o valor da margem limite");

                        simulacaoCartao.LimiteCompras -= produto.ProdutoSeguro.ValorSeguro;
                    }
                    else
                    {
                        if (produto.ProdutoSeguro.ValorSeguro > simulacaoCartao.LimiteSaqueComplementar)
                            throw new MsgWarningException("Valor do Seguro excede o valor da margem limite");

                        simulacaoCartao.LimiteSaqueComplementar -= produto.ProdutoSeguro.ValorSeguro;
                    }
                }
                else
                    produto.ProdutoSeguro.ValorSeguro = 0;

                simulacaoCartao.DadosProduto = produto;
                simulacaoCartao.DadosEmpregador = empregador;

                // Runs last, on the final amounts. It throws a warning when the RMC is below the
                // employer's minimum installment, when the limit is below the product minimum, or
                // when the age is outside the product's IdadeMinima..IdadeMaxima.
                ValidarSimulacao(simulacaoCartao);
            }

            return simulacaoCartao;
        }

        /// <summary>
        /// Simula a proposta de saque.
        /// </summary>
        public static Simulacao SimularPropostaSaque(int pCodigoEmpregador, int pCodigoProduto, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, string pOrigemProposta)
        {
            BoProduto boProduto = new BoProduto();
            BoModalidade boModalidade = new BoModalidade();

            // An unknown product ends the call with NotFoundException before the modality lookup,
            // which needs the product's CodigoModalidade.
            Produto pProduto = boProduto.ConsultarProduto(pCodigoProduto) ?? throw new NotFoundException($"Código do Produto {pCodigoProduto} não localizado!");
            Modalidade modalidade = boModalidade.ConsultarModalidade(pProduto.CodigoModalidade);

            // Horário e checar se já passou da data base ...
            DateTime dtCutOff = Convert.ToDateTime(DateTime.Now.Date.ToString("dd/MM/yyyy") + " " + pProduto.HorarioCorte);
            // The cut-off is built by joining today's date in dd/MM/yyyy with HorarioCorte and
            // parsing the result with Convert.ToDateTime, which uses the current culture. Past the
            // cut-off, tomorrow is passed to DiaUtil.ProximoDiaUtil; otherwise today is passed.
            DateTime dataBase = DateTime.Now > dtCutOff ? DiaUtil.ProximoDiaUtil(DateTime.Now.Date.AddDays(1)) : DiaUtil.ProximoDiaUtil(DateTime.Now.Date);

            // The base date found here also goes into the next overload, which derives the first
            // due date from it.
            return BoCartaoConsignado.SimularPropostaSaque(pCodigoEmpregador, pProduto, modalidade, pIDTabela, pValorSolicitado, pValorParcela, pQuantidadeParcelas, pTaxaCliente, dataBase, pOrigemProposta);
        }

        /// <summary>
        /// Simula a proposta de saque.
        /// </summary>
        public static Simulacao SimularPropostaSaque(int pCodigoEmpregador, Produto pProduto, Modalidade pModalidade, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, DateTime pDataBase, string pOrigemProposta)
        {
            // The first due date comes from the employer's DataPrimeiroVencimentoCalculada,
            // through RetornaData1Vcto(int, DateTime), not from the day-arithmetic overload.
            DateTime dataPrimeiroVencimento = RetornaData1Vcto(pCodigoEmpregador, pDataBase);

            return BoCartaoConsignado.SimularPropostaSaque(pCodigoEmpregador, pProduto, pModalidade, pIDTabela, pValorSolicitado, pValorParcela, pQuantidadeParcelas, pTaxaCliente, pDataBase, dataPrimeiroVencimento, pOrigemProposta);
        }

        /// <summary>
        /// Simula a proposta de saque.
        /// </summary>
        public static Simulacao SimularPropostaSaque(int pCodigoEmpregador, Produto pProduto, Modalidade pModalidade, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, DateTime pDataBase, DateTime pData1Vcto, string pOrigemProposta)
        {
            var boEmpregador = new BoEmpregador();
            
            // The employer is loaded by code and passed as an object, because the internal
            // simulation reads its due day, cut-off day, grace band and day type.
            return BoCartaoConsignado.SimularPropostaSaqueInterno(boEmpregador.ConsultarEmpregador(pCodigoEmpregador), pProduto, pModalidade, pIDTabela, pValorSolicitado, pValorParcela, pQuantidadeParcelas, pTaxaCliente, pDataBase, pData1Vcto, pOrigemProposta);
        }

        /// <summary>
        /// Simula a proposta de saque.
        /// </summary>
        public static IEnumerable<Simulacao> SimularPropostaSaqueMultiData(int[] diasDataBase, int pCodigoEmpregador, int pCodigoProduto, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, string pOrigemProposta)
        {
            // As an iterator, this method does no lookups and throws nothing until the caller
            // starts enumerating; each further MoveNext runs one more simulation.
            var boEmpregador = new BoEmpregador();

            var empregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador);
            Produto produto = new BoProduto().ConsultarProduto(pCodigoProduto) ?? throw new NotFoundException($"Código do Produto {pCodigoProduto} não localizado!");
            Modalidade modalidade = new BoModalidade().ConsultarModalidade(produto.CodigoModalidade);

            //Horário e checar se já passou da data base
            DateTime dtCutOff = Convert.ToDateTime(DateTime.Now.Date.ToString("dd/MM/yyyy") + " " + produto.HorarioCorte);
            // Same cut-off rule as SimularPropostaSaque(int, …). The base date and first due date
            // are worked out once here and then shifted for each offset.
            DateTime dataBase = DateTime.Now > dtCutOff ? DiaUtil.ProximoDiaUtil(DateTime.Now.Date.AddDays(1)) : DiaUtil.ProximoDiaUtil(DateTime.Now.Date);
            DateTime dataPrimeiroVencimento = empregador.DataPrimeiroVencimentoCalculada(dataBase);

            var simulacaoDataBaseOriginal = BoCartaoConsignado.SimularPropostaSaqueInterno(empregador, produto, modalidade, pIDTabela, pValorSolicitado, pValorParcela, pQuantidadeParcelas, pTaxaCliente, dataBase, dataPrimeiroVencimento, pOrigemProposta);
            // The first item is always the simulation at the normal base date, using the caller's
            // amounts.
            yield return simulacaoDataBaseOriginal;
            // The installment found for the normal date is reused for every shifted date, with a
            // requested amount of 0. Each later simulation is therefore driven by the installment
            // value alone. A method that demands both values, such as Legado, raises a warning
            // here instead.
            var parcelaDatasBase = simulacaoDataBaseOriginal.ValorParcela;
            var solicitadoDatasBase = 0.0;
            // Each entry is a calendar-day offset added to the base date. The shifted date is not
            // moved to a business day here, and each offset gets its own first due date from the
            // employer. Example: offsets {1, 2} give three simulations, at base, base+1 and
            // base+2.
            foreach (var i in diasDataBase)
            {
                var novaDataBase = dataBase.AddDays(i);
                var novoPrimeiroVencimento = empregador.DataPrimeiroVencimentoCalculada(novaDataBase);
                yield return BoCartaoConsignado.SimularPropostaSaqueInterno(empregador, produto, modalidade, pIDTabela, solicitadoDatasBase, parcelaDatasBase, pQuantidadeParcelas, pTaxaCliente, novaDataBase, novoPrimeiroVencimento, pOrigemProposta);
            }
        }

        /// <summary>
        /// Executa um trecho de codigo com parametros extraidos de proposta existente, sem recalcular o mesmo.
        /// </summary>
        public static Simulacao SimularPropostaSaqueExterna(Empregador empregador, Produto produto, Modalidade modalidade, int idTabela, double valorSolicitado, double valorParcela, int quantidadeParcelas, double taxaCliente, DateTime dataBase, DateTime primeiroVencimento, double valorIOF, double valorTC, PropostaParcelas parcelas)
        {
            // The origin is fixed to the V2 web-service string, so the Legado method applies
            // unless the client sigla selects another. The stored IOF, TC and installments travel
            // in a PropostaSaqueExterna, which the internal method passes to Configurar before the
            // calculation and to ConciliarResultado after it.
            return SimularPropostaSaqueInterno(empregador, produto, modalidade, idTabela, valorSolicitado, valorParcela, quantidadeParcelas, taxaCliente, dataBase, primeiroVencimento, "WSPROPOSTAV2", new PropostaSaqueExterna(valorIOF, valorTC, parcelas));
        }

        /// <summary>
        /// True only for the two web-service origin strings, compared without regard to case; null
        /// or any other origin gives false. SimularPropostaSaqueInterno compares the same strings
        /// with ==, which is case-sensitive.
        /// </summary>
        public static bool PreservarFluxoNoRecalculo(string origem)
        {
            return string.Equals(origem, "WSPROPOSTAV2", StringComparison.OrdinalIgnoreCase)
                || string.Equals(origem, "WSPROPOSTAV3", StringComparison.OrdinalIgnoreCase);
        }

        public static Simulacao RecalcularFluxoExterno(Proposta proposta, DateTime dataBase, double baseCalculo)
        {
            // Only proposals whose origin PreservarFluxoNoRecalculo accepts can be recalculated
            // from their stored flow.
            if (!PreservarFluxoNoRecalculo(proposta.OrigemProposta))
                throw new ArgumentException("Origem nao permite recalculo com fluxo preservado.");

            // The dataBase argument is reduced here to its date part. From this point all checks
            // and the IRR use the date the caller passed in, not the one stored on the
            // proposal.
            dataBase = dataBase.Date;

            var propostaParcelado = proposta.PropostaParcelado;

            // Installments are sorted by number; that order fixes the first and last due dates and
            // the order of the IRR cash flow.
            var fluxoOrdenado = proposta.Parcelas.OrderBy(p => p.NumeroParcela).ToArray();
            // Rejects a non-finite or non-positive financed value, an empty flow, a count
            // different from Prazo, and repeated installment numbers. It also rejects any
            // installment due on or before the new base date, or with a non-positive or non-finite
            // value. Example: moving the base date onto installment 1's due date throws.
            if (double.IsNaN(propostaParcelado.ValorFinanciado) || double.IsInfinity(propostaParcelado.ValorFinanciado) || propostaParcelado.ValorFinanciado <= 0 ||
                fluxoOrdenado.Length == 0 ||
                fluxoOrdenado.Length != propostaParcelado.Prazo ||
                fluxoOrdenado.Select(p => p.NumeroParcela).Distinct().Count() != fluxoOrdenado.Length ||
                fluxoOrdenado.Any(p => p.DataVencimento.Date <= dataBase.Date || p.ValorParcela <= 0 || double.IsNaN(p.ValorParcela) || double.IsInfinity(p.ValorParcela)))
                throw new ArgumentException("Fluxo externo invalido ou com vencimento anterior a nova data base.");

            var simulacao = new Simulacao();
            simulacao.DataBase = dataBase.Date;
            simulacao.QuantidadeParcelas = propostaParcelado.Prazo;
            // The mapping crosses names: the simulation's ValorFinanciado takes the stored
            // ValorSolicitado, while ValorPrincipal takes the stored ValorFinanciado, which is
            // also the IRR present value below.
            simulacao.ValorFinanciado = propostaParcelado.ValorSolicitado;
            simulacao.ValorPrincipal = propostaParcelado.ValorFinanciado;
            simulacao.ValorIOC = propostaParcelado.ValorIOF;
            simulacao.ValorParcela = propostaParcelado.ValorParcela;
            simulacao.ValorLiquido = propostaParcelado.ValorLiquidoCliente;
            simulacao.ValorBruto = propostaParcelado.ValorBruto;
            simulacao.Vencimento1oData = fluxoOrdenado.First().DataVencimento;
            simulacao.VencimentoUltimoData = fluxoOrdenado.Last().DataVencimento;

            // Each stored installment is copied with its own IOC; principal and interest are
            // filled in afterwards by DistribuirParcelasTaxaAP.
            foreach (var parcela in fluxoOrdenado)
                simulacao.Parcelas.Add(new Parcela {
                    Numero = parcela.NumeroParcela,
                    ValorParcela = parcela.ValorParcela,
                    DataVencimento = parcela.DataVencimento,
                    IOCParcela = parcela.ValorIOC
                });

            // O IRR le duas fontes: o array do fluxo externo e a base/modalidade de CalcIrrAnual.
            var calcConf = new Juros {
                BaseClc = Juros.ConverterBaseClcJr(baseCalculo),
                TpPer = ClPerJr.Mensal
            };
            // The BaseClc enum is turned back into its numeric base, which is used both by
            // Calc_Irr and as the divisor of the monthly exponent below. DU252 selects
            // business-day counting in the IRR and every other base selects calendar days.
            var baseClc = Juros.ConverterBaseClcJr(calcConf.BaseClc);
            // The IRR is solved with the stored financed value as the amount at the new base date,
            // against the sorted installment values and their due dates.
            var irrAnual = CalculoIRR.Calc_Irr(TpJrSC.Simples, ClFmJuros.Exponencial, propostaParcelado.ValorFinanciado, dataBase.Date,
                fluxoOrdenado.Select(p => p.ValorParcela).ToArray(),
                fluxoOrdenado.Select(p => p.DataVencimento.Date).ToArray(), 0, baseClc,
                calcConf.BaseClc == ClBaseClcJr.DU252 ? CalculoIRR.ClDUDC.DU : CalculoIRR.ClDUDC.DC, string.Empty);
            // The annual IRR, in percent, becomes a monthly effective rate: (1 +
            // irr/100)^(period/base) − 1, where period is what CcLVlrPerJr returns for a monthly
            // period. Example: period 30, base 360 and irr 26.82% give about 2.00% a month.
            var taxaAPMensal = (Math.Pow(1 + irrAnual / 100, CalcUtil.CclVlrPerJr(calcConf.BaseClc, calcConf.TpPer) / baseClc) - 1) * 100;
            simulacao.Taxa.Ap.Mes = Math.Round(taxaAPMensal, 4);
            // The annual AP is recompounded from the monthly value already rounded to 4 decimals.
            // Example: 2.0000% a month gives 1.02^12 − 1 = 26.82417946%.
            simulacao.Taxa.Ap.Ano = Math.Round((Math.Pow(1 + simulacao.Taxa.Ap.Mes / 100, 12) - 1) * 100, 8);
            // Only the AP rate is recomputed; the CL, CET and nominal rates are copied unchanged
            // from the stored proposal.
            simulacao.Taxa.Cl.Mes = propostaParcelado.TaxaCLMes;
            simulacao.Taxa.Cl.Ano = propostaParcelado.TaxaCLAno;
            simulacao.Taxa.Cet.Mes = propostaParcelado.TaxaCETMes;
            simulacao.Taxa.Cet.Ano = propostaParcelado.TaxaCETAno;
            simulacao.Taxa.Nominal.Mes = propostaParcelado.TaxaNominalMes;
            simulacao.Taxa.Nominal.Ano = propostaParcelado.TaxaNominalAno;
            // The original Parcelas are passed as the external flow, so each installment's due
            // date is taken again from the stored entry with the same number.
            DistribuirParcelasTaxaAP(simulacao, propostaParcelado.ValorFinanciado, simulacao.Taxa.Ap.Mes, baseCalculo, dataBase, proposta.Parcelas);

            return simulacao;
        }

        public static void DistribuirParcelasTaxaAP(Simulacao simulacao, double valorFinanciado, double taxaAPMensal, double baseCalculo, DateTime dataBase, PropostaParcelas fluxoExterno = null)
        {
            // Preconditions: a simulation with at least one installment, a finite non-negative
            // monthly AP, and a finite positive financed value. Each failure throws before any
            // installment is touched.
            if (simulacao == null)
                throw new ArgumentNullException(nameof(simulacao));
            if (simulacao.Parcelas.Count == 0)
                throw new ArgumentException("Proposta sem parcelas para distribuir.");
            if (double.IsNaN(taxaAPMensal) || double.IsInfinity(taxaAPMensal) || taxaAPMensal < 0)
                throw new ArgumentException("Taxa AP invalida para distribuir principal e juros.");
            if (double.IsNaN(valorFinanciado) || double.IsInfinity(valorFinanciado) || valorFinanciado <= 0)
                throw new ArgumentException("Valor financiado invalido para distribuir principal e juros.");

            // Sorting by number makes the index shared by the values, the due dates and the
            // principals returned by L_PrinsParc.
            var parcelas = simulacao.Parcelas.OrderBy(p => p.Numero).ToArray();
            var vencimentos = parcelas.Select(p => p.DataVencimento.Date).ToArray();
            // With an external flow, the counts must match, no entry may be null and the numbers
            // must be distinct. Each installment then takes the due date of the flow entry with
            // its number, and a missing number throws.
            if (fluxoExterno != null)
            {
                if (fluxoExterno.Count != parcelas.Length ||
                    fluxoExterno.Any(p => p == null) ||
                    fluxoExterno.Select(p => p.NumeroParcela).Distinct().Count() != parcelas.Length)
                    throw new ArgumentException("Fluxo externo inconsistente para distribuir principal e juros.");
                for (var i = 0; i < parcelas.Length; i++)
                {
                    var fluxo = fluxoExterno.SingleOrDefault(p => p.NumeroParcela == parcelas[i].Numero);
                    if (fluxo == null)
                        throw new ArgumentException("Parcela ausente no fluxo externo.");
                    vencimentos[i] = fluxo.DataVencimento.Date;
                }
            }

            // Due dates must rise strictly, starting after the base date, and every value must be
            // positive and finite. Example: dues at base+30 and base+60 pass; two dues both at
            // base+30 throw.
            var vencimentoAnterior = dataBase.Date;
            for (var i = 0; i < parcelas.Length; i++)
            {
                if (vencimentos[i] <= vencimentoAnterior ||
                    double.IsNaN(parcelas[i].ValorParcela) || double.IsInfinity(parcelas[i].ValorParcela) || parcelas[i].ValorParcela <= 0)
                    throw new ArgumentException("Parcelas devem ter valores positivos e vencimentos crescentes apos a data base.");
                vencimentoAnterior = vencimentos[i];
            }

            // Usar base/modalidade de calculo: hoje o gestor principal de propostas nao fixa carregamento.
            var calcConf = new Juros {
                BaseClc = Juros.ConverterBaseClcJr(baseCalculo),
                FmJuros = ClFmJuros.Exponencial,
                TpSC = TpJrSC.Simples,
                TpPer = ClPerJr.Mensal
            };
            var valoresFinais = parcelas.Select(p => p.ValorParcela).ToArray();
            // Under DU252, each due date is replaced by the base date plus the business-day count
            // that L_DUC returns between the two dates, so the principal calculation sees business
            // days as elapsed days. Any other base keeps the real due dates.
            var datasJuros = calcConf.BaseClc == ClBaseClcJr.DU252
                ? vencimentos.Select(d => dataBase.Date.AddDays(IXTEREN.Calculos.DiaUtil.L_DUC(dataBase.Date, d))).ToArray()
                : vencimentos;
            // L_PrinsParc receives each installment's final value, its interest date and the
            // monthly AP, in present mode under simple, exponential and monthly settings, and
            // writes one principal per installment to principais.
            CalcUtil.L_PrinsParc(ClPrincParc.Presente, ClParcela.Normal, valorFinanciado, parcelas.Length,
                dataBase.Date, valoresFinais, calcConf, taxaAPMensal, datasJuros, out var principais);

            for (var i = 0; i < principais.Length; i++)
            {
                // A principal below 0, or above the installment value rounded to cents, means the
                // AP rate and the financed value cannot be split over this flow. The error names
                // the installment, and nothing is written because the loop below has not run yet.
                if (principais[i] < 0 || principais[i] > Math.Round(valoresFinais[i], 2))
                    throw new InvalidOperationException($"A taxa AP e o total financiado nao permitem distribuir a parcela {parcelas[i].Numero} (principal {principais[i]}).");
            }

            for (var i = 0; i < parcelas.Length; i++)
            {
                parcelas[i].PrincipalParcela = principais[i];
                // Interest is the remainder rounded to cents. Example: installment 250.00 with
                // principal 231.48 gives 18.52. Every interest period runs from the base date to
                // that installment's due date.
                parcelas[i].JurosParcela = Math.Round(valoresFinais[i] - principais[i], 2);
                parcelas[i].DataVencimento = vencimentos[i];
                parcelas[i].Datajuros1 = dataBase.Date;
                parcelas[i].Datajuros2 = vencimentos[i];
            }
        }

        /// <summary>
        /// Chooses a calculation method from the client sigla and origin, and builds a one-rate
        /// Regra, the financing conditions and an optional TC policy. It then calls
        /// BoCalculoPropostaEmpr with a target of installment, financed value or CET, and finally
        /// adds the insurance expense, which is debited from the net amount.
        /// </summary>
        private static Simulacao SimularPropostaSaqueInterno(Empregador empregador, Produto pProduto, Modalidade pModalidade, int pIDTabela, double pValorSolicitado, double pValorParcela, int pQuantidadeParcelas, double pTaxaCliente, DateTime pDataBase, DateTime pData1Vcto, string pOrigemProposta, PropostaSaqueExterna propostaExterna = null)
        {
            BoCalculoPropostaEmpr boCalculo = new BoCalculoPropostaEmpr();
            TipoIOC tIocCalculo = TipoIOC.Padrao;

            // The client sigla is checked first. For Pinheiro and WelmeNia, the method chosen for
            // their sigla applies whatever the origin of the proposal.
            TiposMetodoParaCalculo metodo = TiposMetodoParaCalculo.Normalizacao;
            if (IXTEREN.Clientes.Sigla.Cliente == IXTEREN.Clientes.Sigla.Clientes.Pinheiro)
            {
                metodo = TiposMetodoParaCalculo.NormalizacaoAD;
            }
            else if (IXTEREN.Clientes.Sigla.Cliente == IXTEREN.Clientes.Sigla.Clientes.WelmeNia)
            {
                metodo = TiposMetodoParaCalculo.NormalizadoFixAtuario;
            }
            else if (pOrigemProposta == "WSPROPOSTAV2" || pOrigemProposta == "WSPROPOSTAV3")
            {
                // These two origins match only in exact case here, unlike
                // PreservarFluxoNoRecalculo.
                metodo = TiposMetodoParaCalculo.Legado;
            }
            else if (pOrigemProposta == "WSPROPOSTACARTAO" || pOrigemProposta == "WSPROPOSTACOMPLETO")
            {
                // Para este caso em específico soh adiciono essa excessão, entao se acontecer de a origem ser de uma dessas duas e nao forem passado os valores que antes eh o que os bancos sempre enviavam, pra nao ir pra 0, continua como antes
                if (pValorParcela > 0 && pValorSolicitado > 0)
                {
                    // The other two origins switch to Legado only when both amounts are positive;
                    // otherwise they stay on Normalizacao, which then needs exactly one of them.
                    metodo = TiposMetodoParaCalculo.Legado;
                }
            }

            // The IOC type follows the product; one client sigla gets its own variant of the same
            // decree type, and every other product uses TipoIOC.Padrao.
            if (pProduto.TipoIOC == TiposCartao.TipoIOC.Decreto2219)
            {
                tIocCalculo = TipoIOC.Decreto2219;

                if (IXTEREN.Clientes.Sigla.Cliente == IXTEREN.Clientes.Sigla.Clientes.Pinheiro)
                    tIocCalculo = TipoIOC.Decreto2219_Pinheiro;
            }

            // The calculation product carries only a mora condition; everything else the
            // calculator needs comes from the Regra built below.
            var produto = new IXTEREN.Calculos.DML.Produto
            {
                Condicoes = new ProdutoCondicoes
                {
                    MoraTipo = TiposMoraProduto.TaxaPadraoEmpresa
                },
            };

            var regra = new Regra();
            // Financia and Debita both follow the product's FinanciaIOC flag, and the IOC Valor is
            // left at 0.
            regra.TaxaPrazos.Iof = new RegraIOF()
            {
                IocRegra = new IOC()
                {
                    Financia = pProduto.FinanciaIOC,
                    Debita = pProduto.FinanciaIOC,
                    TipoIOC = tIocCalculo,
                    Valor = 0
                },
                Tipo = tIocCalculo
            };
            regra.TaxaPrazos.MetodoCalculo = metodo;
            // Only the two normalization variants chosen by client sigla get the fixed 30-day
            // first-due setting.
            if (metodo == TiposMetodoParaCalculo.NormalizacaoAD ||
                metodo == TiposMetodoParaCalculo.NormalizadoFixAtuario)
            {
                regra.TaxaPrazos.DiasPrimeiroVencimentoCarenciaFixa = 30;   // De acordo com a NT3249
            }

            // AP range validation is off, and installment dates are monthly with 9 decimals.
            regra.TaxaPrazos.ValidaTaxaAPFaixaTaxa = false;
            regra.TaxaPrazos.Vencimento.PeriodicidadeVencimento = TiposPeriodicidadeVencimento.Mensal;
            regra.TaxaPrazos.Vencimento.NumeroDecimais = 9;
            // A single rate rule covers installments 1 to 999, with the rate band collapsed to the
            // client rate, so every term is priced at pTaxaCliente.
            regra.TaxaPrazos.Taxas.Add(new TaxaRegra
            {
                FaixaParcela = new FaixaParcelas {
                    new FaixaParcela
                    {
                        Inicial = 1,
                        Final = 999
                    }
                },
                FaixaTaxas = new FaixaTaxas {
                    new FaixaTaxa
                    {
                        Inicial = pTaxaCliente,
                        Final = pTaxaCliente
                    }
                },
                TaxaTabelao = pTaxaCliente
            });

            regra.TaxaPrazos.Taxas.FaixasValidade.Add(new TaxasPorValidade
            {
                new TaxaPorValidade
                {
                    // The range text starts at 0,00 when a PropostaSaqueExterna is present and at
                    // 0,01 otherwise; the validity entry always carries pTaxaCliente.
                    FaixaTaxa = propostaExterna != null ? "0,00-999,00" : "0,01-999,00",
                    Validade = Convert.ToDateTime("02/02/2079"),
                    Taxa = pTaxaCliente
                }
            });

            regra.TaxaPrazos.Vencimento.CalculoParaVencimento = TiposCalculoParaVencimento.Parcela;
            // The employer's due day, payroll cut-off day and grace band are narrowed to byte and
            // short here, so values outside those ranges cannot be represented.
            regra.TaxaPrazos.Vencimento.DiaDebito = (byte)empregador.DiaVencimento;
            regra.TaxaPrazos.Vencimento.FechamentoFolha = new ParametroFechamentoFolha {
                FechamentoFolha = TiposFechamentoFolha.Dia,
                DiaFechamentoFixoFolha = (byte)empregador.DiaCorte
            };
            regra.TaxaPrazos.Vencimento.DuDcFechamento = empregador.TipoDiaVencimento;
            regra.TaxaPrazos.Vencimento.FaixaCarenciaFolhaPagamento = new FaixasCarencia {
                new FaixaCarencia()
                {
                    Inicial = (short)empregador.FaixaDeCarencia,
                    Final = (short)empregador.FaixaDeCarencia
                }
            };

            // Payroll closing days are counted as calendar days, while DuDcFechamento above
            // follows the employer's day type.
            regra.TaxaPrazos.Vencimento.DuDcFechamentoFolha = "DC";
            regra.TaxaPrazos.UtilizarPropriaTaxaCL = true;
            regra.Principal.TipoCalculo = TiposRegraCalculo.Valor;

            Cliente cliente = new Cliente();

            CondicoesFinanciamento fin = new CondicoesFinanciamento {
                DataBase = pDataBase,
                Vencimento1oTipo = Tipo1oVencimento.Data,
                Vencimento1oData = pData1Vcto,
                QuantidadeParcelas = pQuantidadeParcelas,
                ValorParcela = pValorParcela,
                ValorFinanciado = pValorSolicitado,
                TaxaCliente = pTaxaCliente,
            };
            // Grace is the whole number of days from base date to first due date, rounded by
            // Convert.ToInt32. Example: a first due date 40 days after the base date gives
            // Carencia 40.
            fin.Carencia = Convert.ToInt32(fin.Vencimento1oData.Subtract(fin.DataBase).TotalDays);

            // The policy stays empty unless the product has a positive ValorTC. In that case it
            // holds one financed, debited, non-waivable item, valued as a fixed amount or as a
            // percentage according to TipoValorTC.
            PoliticaDespesa politicaTC = new PoliticaDespesa();
            // Aqui tem uma regra específica para o TC do produto!
            if (pProduto.ValorTC > 0)
            {
                var tipoCalculoDespesa = TipoCalculoDespesa.TaxaCredenciamento;
                if (pProduto.TipoValorTC == TiposCartao.TipoValor.Percentual)
                {
                    tipoCalculoDespesa = TipoCalculoDespesa.TaxaCredenciamentoPercent;
                }

                politicaTC = new PoliticaDespesa
                {
                    Codigo = 1,
                    Descricao = "POLÍTICA TC",
                    Itens = new ItensPoliticaDespesa
                    {
                        new ItemPoliticaDespesa
                        {
                            Debita = true,
                            Financia = true,
                            TipoCalculo = tipoCalculoDespesa,
                            PermiteIsentar = false,
                            Valor = pProduto.ValorTC
                        }
                    }
                };
            }

            // Runs after regra, fin and the TC policy are built and before the amount checks, so
            // any change it makes to fin is what those checks see.
            propostaExterna?.Configurar(regra, fin, politicaTC);

            var liberacoes = new Liberacoes();
            // Amount rules by method: at least one value must be positive, and both normalization
            // variants accept only one of them. Legado needs both, while NormalizadoFixAtuario
            // accepts either one or both.
            if (fin.ValorParcela <= 0 && fin.ValorFinanciado <= 0)
                throw new MsgWarningException("É obrigatório informar o Valor da Parcela ou o Valor Financiado para este tipo de Cálculo!");

            if (fin.ValorParcela > 0 && fin.ValorFinanciado > 0 && metodo != TiposMetodoParaCalculo.Legado && metodo != TiposMetodoParaCalculo.NormalizadoFixAtuario)
                throw new MsgWarningException("Favor informar apenas o Valor da Parcela ou o Valor Financiado para este tipo de Cálculo!");

            if (fin.ValorParcela <= 0 || fin.ValorFinanciado <= 0)
                if (metodo == TiposMetodoParaCalculo.Legado)
                    throw new MsgWarningException("Favor informar o Valor da Parcela e o Valor Financiado para este tipo de Cálculo!");

            Simulacao simulacao;

            if (metodo == TiposMetodoParaCalculo.Normalizacao ||
                metodo == TiposMetodoParaCalculo.NormalizacaoAD)
            {
                // Normalization with an installment given: the calculator solves for the financed
                // value (ValorMeta.VlrParcela), except for one client sigla, which takes two
                // passes.
                if (fin.ValorParcela > 0)
                {
                    // Cálculo Padrão (Nova normalização -> SiJex)
                    if (IXTEREN.Clientes.Sigla.Cliente == IXTEREN.Clientes.Sigla.Clientes.Pinheiro)
                    {
                        var vlrParcela = fin.ValorParcela;
                        fin.ValorParcela = 0;

                        // First pass: a placeholder financed value of 10000 gives an
                        // installment-to-financed factor rounded to 6 decimals. The financed value
                        // for the real installment is installment / factor. Example: 450 / 10000 =
                        // 0.045, so an installment of 300 gives 6666.67, which is then calculated
                        // again.
                        fin.ValorFinanciado = 10000;    // <- Valor qualquer para acertar as taxas e depois recalcula só para acertar a grana
                        simulacao = boCalculo.Calcular(ValorMeta.VlrFinanciado, produto, regra, cliente, fin, politicaTC, liberacoes, TiposCalculoTxCetAm.Passo1, Juros.ConverterBaseClcJr(pModalidade.BaseCalculoJuros));
                        var fatorR2 = Math.Round(simulacao.ValorParcela / simulacao.ValorFinanciado, 6);

                        fin.ValorFinanciado = Math.Round(vlrParcela / fatorR2, 2);
                        simulacao = new BoCalculoPropostaEmpr().Calcular(ValorMeta.VlrFinanciado, produto, regra, cliente, fin, politicaTC, liberacoes, TiposCalculoTxCetAm.Passo1, Juros.ConverterBaseClcJr(pModalidade.BaseCalculoJuros));
                    } else {
                        fin.ValorFinanciado = 0;
                        simulacao = boCalculo.Calcular(ValorMeta.VlrParcela, produto, regra, cliente, fin, politicaTC, liberacoes, TiposCalculoTxCetAm.Passo1, Juros.ConverterBaseClcJr(pModalidade.BaseCalculoJuros));
                    }
                }
                else {
                    // Financed value given: the installment is zeroed and the calculator solves
                    // for it under the financed-value target.
                    fin.ValorParcela = 0;
                    simulacao = boCalculo.Calcular(ValorMeta.VlrFinanciado, produto, regra, cliente, fin, politicaTC, liberacoes, TiposCalculoTxCetAm.Passo1, Juros.ConverterBaseClcJr(pModalidade.BaseCalculoJuros));
                }
            }
            else {
                // Legado and NormalizadoFixAtuario use the CET target with whatever amounts were
                // given.
                simulacao = boCalculo.Calcular(ValorMeta.CET, produto, regra, cliente, fin, politicaTC, liberacoes, TiposCalculoTxCetAm.Passo1, Juros.ConverterBaseClcJr(pModalidade.BaseCalculoJuros));
            }

            // Reconciliation runs on the calculator's result, before the insurance expense and the
            // net deduction are applied.
            propostaExterna?.ConciliarResultado(simulacao, pValorSolicitado);

            // The insurance is always debited on this path, so ValorLiquido drops by the premium.
            return CalcularSeguroPrestamista(simulacao, pProduto, true);
        }

        /// <summary>
        /// Calcula o valor do seguro prestamista e adiciona na lista de despesas da simulação
        /// informando se irá ser debitado no valor líquido ou não.
        /// </summary>
        /// <param name="pSimulacao">Simulação a ter o seguro adicionado</param>
        /// <param name="pProduto">Produto a ser calculado, informação necessária para cálculo do seguro prestamista</param>
        /// <param name="pDebitaLiquido">Flag informado se a despesa de seguro irá debitar no líquido</param>
        /// <returns>Simulação atualizada em Despesas e possívelmente no ValorLiquido</returns>
        public static Simulacao CalcularSeguroPrestamista(Simulacao pSimulacao, Produto pProduto, bool pDebitaLiquido)
        {
            // The insured amount is the principal capped at ValorMaximoSegurado, and the premium
            // is either the fixed rule value or a percentage of it. Example: principal 8000, cap
            // 5000 and 2% give 100.00, with ValorIOFSeguro 100 × 0.38 / 100 = 0.38. With
            // ValorRegraSeguro 0, an expense with value 0 is still added.
            PropostaSeguro pSeguroPorFora = new PropostaSeguro();

            if (pProduto.ValorRegraSeguro > 0)
            {
                pSeguroPorFora.ValorSegurado = pSimulacao.ValorPrincipal > pProduto.ValorMaximoSegurado ? pProduto.ValorMaximoSegurado : pSimulacao.ValorPrincipal;
                if (pProduto.TipoValorSeguro == TiposCartao.TipoValor.Fixo)
                {
                    pSeguroPorFora.ValorSeguro = pProduto.ValorRegraSeguro;
                }
                else
                {
                    pSeguroPorFora.ValorSeguro = Math.Round(pSeguroPorFora.ValorSegurado * pProduto.ValorRegraSeguro / 100, 2);
                }

                pSeguroPorFora.ValorIOFSeguro = Math.Round((pSeguroPorFora.ValorSeguro * 0.38) / 100, 2);
            }

            pSimulacao.Despesas.Add(new Despesa {
                TipoCalculo = TipoCalculoDespesa.SeguroPrestamista,
                Valor = pSeguroPorFora.ValorSeguro,
                ValorMaximo = pProduto.ValorMaximoSegurado,
                Isentar = pProduto.PermiteIsentarSeguro,
                Debita = pDebitaLiquido
            });

            // Only ValorLiquido is reduced; ValorFinanciado and ValorPrincipal stay as they are.
            if (pDebitaLiquido)
            {
                pSimulacao.ValorLiquido = Math.Round(pSimulacao.ValorLiquido - pSeguroPorFora.ValorSeguro, 2);
            }

            return pSimulacao;
        }

        /// <summary>
        /// Percentage applied to the premium in CalcularSeguroCelCoin to fill the expense's
        /// ValorIOFDespesa.
        /// </summary>
        private const double CELCOIN_IOF_SEGURO_PERCENTUAL = 0.38d;

        /// <summary>
        /// True only for a non-null product whose simulation type is the one this calculation
        /// belongs to, with percentage insurance and a positive rule value.
        /// </summary>
        public static bool DeveCalcularSeguroCelCoin(Produto pProduto)
        {
            return pProduto != null
                && pProduto.TipoCalculoSimulacao == TiposCartao.TipoCalculoSimulacao.CelCoin
                && pProduto.TipoValorSeguro == TiposCartao.TipoValor.Percentual
                && pProduto.ValorRegraSeguro > 0;
        }

        /// <summary>
        /// Leaves the simulation unchanged when DeveCalcularSeguroCelCoin is false or the premium
        /// rounds to 0. Otherwise the rule is a per-mille rate per installment applied to the
        /// principal.
        /// </summary>
        public static Simulacao CalcularSeguroCelCoin(Simulacao pSimulacao, Produto pProduto, bool pDebitaSolicitadoELiquido)
        {
            if (pSimulacao == null)
                throw new ArgumentNullException(nameof(pSimulacao));

            if (!DeveCalcularSeguroCelCoin(pProduto))
                return pSimulacao;

            // The term falls back to Prazo when QuantidadeParcelas is not positive; a term that is
            // still 0 or less is an error.
            int prazo = pSimulacao.QuantidadeParcelas > 0 ? pSimulacao.QuantidadeParcelas : pSimulacao.Prazo;
            if (prazo <= 0)
                throw new MsgErroException("Prazo inválido para o cálculo do seguro.");

            double baseSeguro = pSimulacao.ValorPrincipal;
            // Premium = principal × rule / 1000 × term. Example: 5000 × 0.5 / 1000 = 2.50 per
            // installment, times 24 installments = 60.00, and the expense's IOF is 60 × 0.38 / 100
            // = 0.23.
            double valorSeguro = Math.Round(((baseSeguro * pProduto.ValorRegraSeguro) / 1000d) * prazo, 2);

            if (valorSeguro <= 0)
                return pSimulacao;

            // When the premium is debited it must stay below the principal, so the reduced amounts
            // cannot reach zero or go negative.
            if (pDebitaSolicitadoELiquido && valorSeguro >= baseSeguro)
                throw new MsgErroException("Valor do seguro não pode ser maior ou igual ao valor solicitado.");

            // A null expense list is created here so that the expense can always be added.
            if (pSimulacao.Despesas == null)
                pSimulacao.Despesas = new Despesas();

            pSimulacao.Despesas.Add(new Despesa {
                TipoCalculo = TipoCalculoDespesa.SeguroPrestamista,
                Valor = valorSeguro,
                ValorMaximo = pProduto.ValorMaximoSegurado,
                ValorIOFDespesa = Math.Round(valorSeguro * CELCOIN_IOF_SEGURO_PERCENTUAL / 100d, 2),
                Isentar = pProduto.PermiteIsentarSeguro,
                Debita = pDebitaSolicitadoELiquido
            });

            if (pDebitaSolicitadoELiquido)
            {
                // Debiting takes the premium from both ValorFinanciado and ValorLiquido;
                // ValorPrincipal, the base of the premium, is left as it was.
                pSimulacao.ValorFinanciado = Math.Round(pSimulacao.ValorFinanciado - valorSeguro, 2);
                pSimulacao.ValorLiquido = Math.Round(pSimulacao.ValorLiquido - valorSeguro, 2);
            }

            return pSimulacao;
        }

        /// <summary>
        /// Valida o valor da parcela de saque parcelado
        /// </summary>
        public static SimulacaoCartao ValidarValorParcelaSaqueParcelado(TiposCartao.TipoProposta pTipoProposta, int pCodigoEmpregador, int pCodigoOrgao, int pCodigoProduto, int pIDTabela, double pValorRMC, double pValorParcela, double pValorSaque, double pValorLimite, DateTime pDataNascimento, DateTime pDataUltimoVencimentoProposta, int pPrazo)
        {
            BoTabFin boTabFin = new BoTabFin();
            BoProduto boProduto = new BoProduto();
            BoEmpregador boEmpregador = new BoEmpregador();

            // Product and employer must both exist. The later checks read their saque settings,
            // age bands and minimum installment without further null checks.
            Produto pProduto = boProduto.ConsultarProduto(pCodigoProduto) ?? throw new NotFoundException($"Produto {pCodigoProduto} não localizado!");
            Empregador pEmpregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador) ?? throw new NotFoundException($"Empregador {pCodigoEmpregador} não localizado!");

            // Table checks run only for a positive table id. The product must be linked to the
            // table with this proposal type, and some term band must contain pPrazo.
            if (pIDTabela > 0)
            {
                TabFin tabFin = boTabFin.ConsultarTabelaFinanciamento_ID(pIDTabela) ?? throw new NotFoundException($"Tabela de Financiamento {pIDTabela} não localizada!");
                var prodTabFin = tabFin.Produtos.Where(a => a.CodigoProduto == pCodigoProduto);

                if (prodTabFin == null || prodTabFin.Count() == 0)
                    throw new NotFoundException($"Produto {pCodigoProduto} não vinculado na tabela {pIDTabela}!");

                if (prodTabFin.Where(x => x.TipoProposta == pTipoProposta).Count() <= 0)
                {
                    throw new MsgWarningException($"Tipo de Proposta {pTipoProposta.ToString()} não corresponde ao Tipo de Proposta cadastrado no Produto {pCodigoProduto}!");
                }

                // Bands match when PrazoINI <= term <= PrazoFIM, inclusive at both ends. When
                // bands overlap, only the first match in table order supplies the minimum
                // withdrawal.
                var prazoEncontrado = tabFin.TaxasPrazos.Where(tp => tp.PrazoINI <= pPrazo && tp.PrazoFIM >= pPrazo);

                if (prazoEncontrado.FirstOrDefault() == null)
                    throw new MsgWarningException($"Não foi encontrada uma faixa de prazos correspondente ao prazo da proposta ({pPrazo})");

                // A band minimum of 0 means there is no minimum; otherwise the withdrawal must
                // reach it.
                if (prazoEncontrado.FirstOrDefault().VlrMinSaque > 0 && pValorSaque < prazoEncontrado.FirstOrDefault().VlrMinSaque)
                    throw new MsgWarningException($"Valor do saque ({pValorSaque.ToString("N2")}) é menor que o cadastrado na tabela {tabFin.CodigoTabela} para o prazo correspondente ({prazoEncontrado.FirstOrDefault().VlrMinSaque.ToString("N2")})");
            }

            SimulacaoCartao pSimulacao = new SimulacaoCartao();

            pSimulacao.TipoProposta = pTipoProposta;
            pSimulacao.DadosEmpregador = pEmpregador;
            pSimulacao.DadosProduto = pProduto;

            //calcular o valorRMC do produto
            double valorMaximoParcelaSaque = Math.Round((pValorRMC * pProduto.CartaoConsignado.PorcentagemSaqueComplementar) / 100, 2);
            // The installment cap is the withdrawal percentage of the RMC. Example: RMC 300 and
            // 70% cap the installment at 210.00.
            if (pValorParcela > valorMaximoParcelaSaque)
                throw new MsgWarningException($"Valor da Parcela do saque não pode ultrapassar o limite de R$ {Converter.FormataMonetario(valorMaximoParcelaSaque)}");

            // The installment must also reach the employer's minimum installment, so the caller
            // must pass a pValorParcela that fits between the two bounds.
            if (pValorParcela < pEmpregador.ValorMinimoParcela)
                throw new MsgWarningException($"Valor da Parcela do saque não pode ser menor que o mínimo permitido pelo Empregador de R$ {Converter.FormataMonetario(pEmpregador.ValorMinimoParcela)}");

            if (pValorSaque < pProduto.CartaoConsignado.ValorMinimoSaqueComplementar)
                throw new MsgWarningException("Valor do Saque é menor que o mínimo permitido pelo Produto!");

            // The withdrawal must lie within the product's min and max. Then pValorLimite is read
            // in two ways: as a cap on the withdrawal in ValorLimite mode, and as a cap on the
            // installment in ValorRMC mode.
            if (pValorSaque > pProduto.CartaoConsignado.ValorMaximoSaqueComplementar)
                throw new MsgWarningException("Valor do Saque é maior que o máximo permitido pelo Produto!");

            //verifica se o valor do saque é maior que o limite calculado
            if (pProduto.TipoCalculoSaque == TiposCartao.TipoCalculoSaque.ValorLimite && pValorSaque > pValorLimite)
                throw new MsgWarningException("Valor Solicitado é maior do que o limite disponível!");

            //Cálculo do Valor Parcela do Saque
            if (pProduto.TipoCalculoSaque == TiposCartao.TipoCalculoSaque.ValorRMC && pValorParcela > pValorLimite)
                throw new MsgWarningException("Valor da Parcela é maior do que o limite disponível!");

            // The age stays 0 when TipoValidacaoIdade is neither mode, and then the first band
            // with a positive IdadeMaxima applies. In DataVencimento mode the age is measured at
            // the proposal's last due date.
            double idadeCliente = 0;
            ProdutoIdade idadesProduto = null;
            ProdutoIdade idadeEmpregador = null;
            if (pProduto.TipoValidacaoIdade == TiposCartao.TipoValidacaoIdade.DataSimulacao)
            {
                idadeCliente = BoCartaoConsignado.CalcularIdadeCliente(pDataNascimento);
            }
            else if (pProduto.TipoValidacaoIdade == TiposCartao.TipoValidacaoIdade.DataVencimento)
            {
                idadeCliente = BoCartaoConsignado.CalcularIdadeCliente(pDataNascimento, pDataUltimoVencimentoProposta);
            }

            // Product withdrawal bands apply only when the list is not empty; a client beyond all
            // of them raises a plain Exception rather than a warning.
            if (pProduto.LimitesIdadeSaque.Count > 0)
            {
                for (int i = 0; i < pProduto.LimitesIdadeSaque.Count; i++)
                {
                    if (pProduto.LimitesIdadeSaque[i].IdadeMaxima > idadeCliente)
                    {
                        idadesProduto = pProduto.LimitesIdadeSaque[i];
                        break;
                    }
                }

                if (idadesProduto == null)
                    throw new Exception("Idade do cliente está fora das políticas do Produto!");
            }

            // Employer bands are checked only when the employer does not defer to the product, so
            // both band sets can apply at once.
            if (!pEmpregador.UtilizarPoliticaDeIdadeDoProduto)
            {
                for (int i = 0; i < pEmpregador.LimitesIdade.Count; i++)
                {
                    if (pEmpregador.LimitesIdade[i].IdadeMaxima > idadeCliente)
                    {
                        idadeEmpregador = pEmpregador.LimitesIdade[i];
                        break;
                    }
                }

                if (idadeEmpregador == null)
                    throw new MsgWarningException("Idade do cliente está fora das políticas do Empregador!");
            }

            // The age-band withdrawal caps are enforced only in ValorRMC mode; in ValorLimite mode
            // the bands only decide whether the client's age is accepted.
            if (pProduto.TipoCalculoSaque == TiposCartao.TipoCalculoSaque.ValorRMC)
            {
                if (idadesProduto != null && pValorSaque > idadesProduto.ValorMaximoOperacao)
                    throw new MsgWarningException($"Valor do Saque maior do que o permitido para a idade do cliente. Valor máximo: R$ {Converter.FormataMonetario(idadesProduto.ValorMaximoOperacao)}");

                if (idadeEmpregador != null && pValorSaque > idadeEmpregador.ValorMaximoOperacao)
                    throw new MsgWarningException($"Valor do Saque maior do que o permitido para a idade do cliente. Valor máximo: R$ {Converter.FormataMonetario(idadeEmpregador.ValorMaximoOperacao)}");
            }

            // The returned simulation carries only the proposal type, employer and product; it
            // holds no amounts and serves as confirmation that every check passed.
            return pSimulacao;
        }

        /// <summary>
        /// Retorna a Data Base com base na data atual e no horário de corte
        /// </summary>
        /// <param name="pCodigoProduto">Coódico referente ao produto</param>
        /// <returns>Data base com base no cálculo de datas</returns>
        public static DateTime RetornaDataBase(int pCodigoProduto)
        {
            BoProduto boProduto = new BoProduto();
            Produto pProduto = boProduto.ConsultarProduto(pCodigoProduto);

            if (pProduto == null)
                throw new NotFoundException($"Código do Produto {pCodigoProduto} não localizado!");

            // Delegates after the lookup, so an unknown product raises NotFoundException instead
            // of failing on HorarioCorte.
            return RetornaDataBase(pProduto);
        }

        /// <summary>
        /// Retorna a Data Base com base na data atual e no horário de corte
        /// </summary>
        /// <param name="pProduto">Produto a ter a data base calculada</param>
        /// <returns>Data base com base no cálculo de datas</returns>
        public static DateTime RetornaDataBase(Produto pProduto)
        {
            // Without a cut-off time the default is 23:59. A value is split on ':' and only its
            // first two parts are read as hour and minute; text without ':' keeps the default,
            // while non-numeric parts make Convert.ToInt32 throw. Example: "15:30" sets the
            // cut-off to 15:30 today.
            int horaCutOff = 23;
            int minutosCutOff = 59;
            if (!string.IsNullOrWhiteSpace(pProduto.HorarioCorte))
            {
                string[] controleHorarioCutOff = pProduto.HorarioCorte.Split(':');

                if (controleHorarioCutOff.Length > 1)
                {
                    horaCutOff = Convert.ToInt32(controleHorarioCutOff[0]);
                    minutosCutOff = Convert.ToInt32(controleHorarioCutOff[1]);
                }
            }

            var dtCutOff = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, horaCutOff, minutosCutOff, 0);
            // The placeholder is always replaced by one of the two branches below.
            var dataBase = Constantes.DataIndeterminada;

            // Past the cut-off, the search starts from tomorrow; otherwise from today. Either way
            // DiaUtil.ProximoDiaUtil chooses the returned date.
            if (DateTime.Now > dtCutOff)
            {
                dataBase = DiaUtil.ProximoDiaUtil(DateTime.Now.Date.AddDays(1));
            }
            else
            {
                dataBase = DiaUtil.ProximoDiaUtil(DateTime.Now.Date);
            }

            return dataBase;
        }

        /// <summary>
        /// Retorna a data referente ao primeiro vencimento
        /// </summary>
        /// <param name="pDiaCorte">Dia de corte</param>
        /// <param name="pFaixaDeCarencia">Faixa de Carência</param>
        /// <param name="pDiaVencimento">Dia de Vencimento</param>
        /// <param name="pDataBase">Data Base</param>
        /// <returns>Data do primeiro vencimento</returns>
        public static DateTime RetornaData1Vcto(int pDiaCorte, int pFaixaDeCarencia, int pDiaVencimento, DateTime pDataBase)
        {
            // The due month is the base month plus one, plus one more when the base day is after
            // the cut-off day, plus the grace months; the due day is clamped to that month's last
            // day. Example: base day 20, cut-off 15, grace 0 and due day 31 give the last day of
            // base month + 2, i.e. day 30 when that month has 30 days.
            int DiaVencimento = pDiaVencimento;

            DateTime Primeiro_vencimento = pDataBase.AddMonths(1);

            if (pDataBase.Day > pDiaCorte)
                Primeiro_vencimento = Primeiro_vencimento.AddMonths(1);

            Primeiro_vencimento = Primeiro_vencimento.AddMonths(pFaixaDeCarencia);
            Primeiro_vencimento = Primeiro_vencimento.UltimoDiaDoMes();
            if (DiaVencimento > Primeiro_vencimento.UltimoDiaDoMes().Day)
                DiaVencimento = Primeiro_vencimento.UltimoDiaDoMes().Day;

            // The result is built as dd/MM/yyyy text and parsed back with
            // Converter.StringToDatetimeISO, so the day has already been clamped to a valid value.
            return Converter.StringToDatetimeISO(Convert.ToString(DiaVencimento).PadLeft(2, '0') + "/" + Primeiro_vencimento.Month.ToString().PadLeft(2, '0') + "/" + Primeiro_vencimento.Year);
        }

        /// <summary>
        /// Retorna a Data Base com base na data atual e no horário de corte
        /// </summary>
        /// <param name="pCodigoEmpregador">Código referente ao Empregador</param>
        /// <param name="pDataBase">Data base Referente à simulação</param>
        /// <returns>Data referente a Data base</returns>
        public static DateTime RetornaData1Vcto(int pCodigoEmpregador, DateTime pDataBase)
        {
            var boEmpregador = new BoEmpregador();
            var empregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador);

            // Uses the employer's own first-due rule, not the day-arithmetic overload above; an
            // unknown employer code is not checked here.
            return empregador.DataPrimeiroVencimentoCalculada(pDataBase);
        }

        /// <summary>
        /// Calcula a idade do cliente com base na data de nascimento
        /// </summary>
        /// <param name="pDataNascimento">Data de Nascimento do Cliente</param>
        /// <returns>Idade do Cliente</returns>
        public static int CalcularIdadeCliente(DateTime pDataNascimento)
        {
            // Age in whole years at today's date. For someone born on 29 February, AddYears gives
            // 28 February in non-leap years, so the birthday counts as reached on that day.
            int anos = DateTime.Now.Year - pDataNascimento.Year;
            // One year is taken off when this year's birthday has not yet been reached.
            if (DateTime.Now.Date < pDataNascimento.Date.AddYears(anos))
                anos--;

            return anos;
        }

        /// <summary>
        /// Calcula a idade do cliente baseado em uma determinada data de referencia
        /// </summary>
        public static int CalcularIdadeCliente(DateTime pDataNascimento, DateTime pDataUltimoVencimento)
        {
            // Same rule measured at a reference date; ValidarValorParcelaSaqueParcelado passes the
            // last due date here in DataVencimento mode.
            int anos = pDataUltimoVencimento.Year - pDataNascimento.Year;

            // Tira um ano quando o aniversário no ano de referência ainda não chegou.
            if (pDataUltimoVencimento.Date < pDataNascimento.Date.AddYears(anos))
                anos--;

            return anos;
        }

        #endregion

        /// <summary>
        /// Calcula o seguro da proposta com base na regra do produto
        /// </summary>
        /// <param name="pProduto">Produto ao qual será calculado o seguro</param>
        /// <param name="pValorFinanciado">Valor a ser utilizado na regra de cálculo</param>
        /// <returns>Proposta seguro com o valor do seguro e IOF</returns>
        public static PropostaSeguro CalcularSeguroProposta(Produto pProduto, double pValorFinanciado)
        {
            // Same premium rule as CalcularSeguroPrestamista, but based on the given financed
            // value, and it returns the PropostaSeguro without touching any simulation. Example:
            // 3000 at 1.5% gives 45.00 and IOF 0.17; a non-positive ValorRegraSeguro gives an
            // empty PropostaSeguro.
            PropostaSeguro pSeguroPorFora = new PropostaSeguro();

            if (pProduto.ValorRegraSeguro > 0)
            {
                pSeguroPorFora.ValorSegurado = pValorFinanciado > pProduto.ValorMaximoSegurado ? pProduto.ValorMaximoSegurado : pValorFinanciado;
                pSeguroPorFora.ValorSeguro = pProduto.TipoValorSeguro == TiposCartao.TipoValor.Fixo ? pProduto.ValorRegraSeguro : Math.Round((pSeguroPorFora.ValorSegurado * pProduto.ValorRegraSeguro) / 100, 2);
                pSeguroPorFora.ValorIOFSeguro = Math.Round((pSeguroPorFora.ValorSeguro * 0.38) / 100, 2);
            }

            return pSeguroPorFora;
        }

        /// <summary>
        /// Valida os valores calculados na simulação de Cartão + Saque
        /// </summary>
        /// <param name="pSimulacaoCartao"></param>
        private static void ValidarSimulacao(SimulacaoCartao pSimulacaoCartao)
        {
            // Validação Empregador
            if (pSimulacaoCartao.ValorRMC < pSimulacaoCartao.DadosEmpregador.ValorMinimoParcela)
                throw new MsgWarningException($"Valor RMC é menor que o mínimo permitido pelo Empregador! Valor mínimo: R$ {Converter.FormataMonetario(pSimulacaoCartao.DadosEmpregador.ValorMinimoParcela)}");

            // Validação Produto

            // Limite
            if (pSimulacaoCartao.LimiteCartao < pSimulacaoCartao.DadosProduto.ValorMinimoOperacao)
                throw new MsgWarningException($"Limite do Cartão é menor que o mínimo permitido pelo Produto! Valor mínimo: R$ {Converter.FormataMonetario(pSimulacaoCartao.DadosProduto.ValorMinimoOperacao)}");
            // Idade
            if (pSimulacaoCartao.IdadeCliente < pSimulacaoCartao.DadosProduto.IdadeMinima || pSimulacaoCartao.IdadeCliente > pSimulacaoCartao.DadosProduto.IdadeMaxima)
                throw new MsgWarningException("Idade do cliente está fora da Política de Idade do Produto!");
        }

        /// <summary>
        /// Valida a Quantidade Máxima de Contratos (CPF, Matrícula) e do Produto/Empregador
        /// </summary>
        /// <param name="pCodigoProduto">Codigo do Produto</param>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        /// <param name="pTipoProposta">Tipo da Proposta</param>
        /// <param name="pCPF">CPF do Cliente</param>
        /// <param name="pMatricula">Matrícula do Cliente</param>
        /// <param name="pListaRefin">Lista de contratos da esteira</param>
        /// <returns>Booleano informando se OK, caso contrario, retorna a exceção de erro!</returns>
        public static bool ValidarQuantidadeMaximaDeContratos(int pCodigoProduto, int pCodigoEmpregador, TiposCartao.TipoProposta pTipoProposta, string pCPF, string pMatricula, List<PropostaRefin> pListaRefin, string pGuidLog = "")
        {
            // Apenas para propostas do cartão!!!
            if (pTipoProposta == TiposCartao.TipoProposta.CartaoMaisSaqueRotativo || pTipoProposta == TiposCartao.TipoProposta.CartaoMaisSaqueParcelado || pTipoProposta == TiposCartao.TipoProposta.CartaoDeCredito || pTipoProposta == TiposCartao.TipoProposta.CartaoCompraDeDivida || pTipoProposta == TiposCartao.TipoProposta.CartaoSaqueCompra || TiposCartaoExtensions.IsSaqueRefin(pTipoProposta, false))
            {
                // Only card proposal types and the withdrawal-refin types are checked; any other
                // type returns false without lookups. A check that passes also returns false, so a
                // failure shows up only as an exception.
                var boProduto = new BoProduto();
                var boEmpregador = new BoEmpregador();

                Produto pProduto = boProduto.ConsultarProduto(pCodigoProduto) ?? throw new MsgWarningException("[AppCartao -  ValidarQuantidadeMaximaDeContratos] - " + pGuidLog + " - Produto Não Encontrado");
                Empregador pEmpregador = boEmpregador.ConsultarEmpregador(pCodigoEmpregador) ?? throw new MsgWarningException("[AppCartao -  ValidarQuantidadeMaximaDeContratos] - " + pGuidLog + " - Empregador Não Encontrado");
                // The pipeline is searched by CPF and matrícula in every situation (Total), and
                // those proposals are then filtered by the product's counting mode.
                Propostas pPropostasNaEsteira = new BoProposta().ConsultarPropostaEsteira(pCPF, pMatricula, TiposCartao.TipoSituacaoProposta.Total);

                return ValidarQuantidadeMaximaDeContratosInterno(pTipoProposta, pCPF, pMatricula, pListaRefin, pProduto, pEmpregador, pPropostasNaEsteira, pGuidLog);
            }

            return false;
        }

        /// <summary>
        /// Valida a Quantidade Máxima de Contratos (CPF, Matrícula) e do Produto/Empregador
        /// </summary>
        /// <param name="pCodigoProduto">Codigo do Produto</param>
        /// <param name="pCodigoEmpregador">Codigo do Empregador</param>
        /// <param name="pTipoProposta">Tipo da Proposta</param>
        /// <param name="pCPF">CPF do Cliente</param>
        /// <param name="pMatricula">Matrícula do Cliente</param>
        /// <param name="pListaRefin">Lista de contratos da esteira</param>
        /// <returns>Booleano informando se OK, caso contrario, retorna a exceção de erro!</returns>
        internal static bool ValidarQuantidadeMaximaDeContratosInterno(TiposCartao.TipoProposta pTipoProposta, string pCPF, string pMatricula, List<PropostaRefin> pOperacoesARefinanciar, Produto pProduto, Empregador pEmpregador, Propostas pPropostasNaEsteira, string pGuidLog = "")
        {
            // A missing pipeline list ends the check, as there are no contracts to count.
            if (pPropostasNaEsteira == null)
                return false;

            // The employer code is held as text; empty text gives 0, and non-numeric text makes
            // int.Parse throw.
            int _CodigoEmpregador = string.IsNullOrEmpty(pEmpregador.Codigo) ? 0 : int.Parse(pEmpregador.Codigo);
            List<Proposta> listaComFiltros = new List<Proposta>();

            // A counting mode not listed below leaves the filtered list empty, so no product or
            // employer cap can fire.
            switch (pProduto.TipoDeQuantidadeDeOperacoes)
            {
                case TiposCartao.TipoQuantidadeDeOperacoes.CPF:
                    listaComFiltros = pPropostasNaEsteira;
                    break;
                case TiposCartao.TipoQuantidadeDeOperacoes.CPF_Empregador:
                    listaComFiltros = pPropostasNaEsteira.FindAll(x => x.CodigoEmpregador == _CodigoEmpregador);
                    break;
                case TiposCartao.TipoQuantidadeDeOperacoes.CPF_Matricula:
                    // Both matrícula modes need a matrícula, since proposals are matched on it.
                    if (string.IsNullOrEmpty(pMatricula))
                    {
                        throw new MsgWarningException("[AppCartao -  ValidarQuantidadeMaximaDeContratos] - " + pGuidLog + " - Matrícula é de preenchimento Obrigatório");
                    }
                    listaComFiltros = pPropostasNaEsteira.FindAll(x => x.Matricula == pMatricula);
                    break;
                case TiposCartao.TipoQuantidadeDeOperacoes.CPF_Matricula_Empregador:
                    if (string.IsNullOrEmpty(pMatricula))
                    {
                        throw new MsgWarningException("[AppCartao -  ValidarQuantidadeMaximaDeContratos] - " + pGuidLog + " - Matrícula é de preenchimento Obrigatório");
                    }
                    listaComFiltros = pPropostasNaEsteira.FindAll(x => x.Matricula == pMatricula && x.CodigoEmpregador == _CodigoEmpregador);
                    break;
            }

            // The refin critique uses the whole pipeline, not the filtered list, so a duplicate
            // refin is blocked whatever the counting mode.
            var quantidadeContratosARefinanciar = CriticaOperacaoEmRefinanciamento(pOperacoesARefinanciar, pPropostasNaEsteira, pTipoProposta, pGuidLog);

            // Throws when a cap is reached; returning means the proposal passed.
            ValidaQuantidadeDeContratosPeloProdutoEmpregador(pCPF, pMatricula, listaComFiltros, quantidadeContratosARefinanciar, pProduto, pEmpregador);

            return false; // Ok!
        }

        /// <summary>
        /// Valida a Quantidade Máxima de Contratos (CPF, Matrícula)
        /// </summary>
        /// <param name="pOperacoesARefinanciar">Lista de contratos da esteira</param>
        /// <param name="pPropostasNaEsteira">Lista de contratos da esteira</param>
        /// <param name="pTipoProposta">Tipo da Proposta</param>
        /// <returns>Inteiro informando quantidade de contratos a serem refinanciados</returns>
        internal static int CriticaOperacaoEmRefinanciamento(List<PropostaRefin> pOperacoesARefinanciar, Propostas pPropostasNaEsteira, TiposCartao.TipoProposta pTipoProposta, string pGuidLog = "")
        {
            // Se as listas estiverem vazias, retorna 0
            if (!pOperacoesARefinanciar.Any() && !pPropostasNaEsteira.Any()) return 0;

            // Proposal types other than withdrawal refin count no refinanced contracts, whatever
            // the lists contain.
            if (!pTipoProposta.IsSaqueRefin(false))
                return 0;

            // Se nao tem propostas de refin na esteira, retorna a quantidade a refinanciar
            var _propostasRefinNaEsteira = pPropostasNaEsteira.Where(a => a.TipoProposta.IsSaqueRefin(a.IsRefinParcelasVencidas)).ToList();

            // With no refin proposals in the pipeline, every contract being refinanced is counted
            // and none can be a duplicate.
            if (_propostasRefinNaEsteira == null || _propostasRefinNaEsteira.Count == 0) return pOperacoesARefinanciar.Count();

            // Verificar se já existe na esteira para os mesmos contratos uma proposta de refinanciamento andamento! Se existir, bloqueia a digitação!
            if (pOperacoesARefinanciar.Exists(a => _propostasRefinNaEsteira.Exists(b => b.DadosRefin.Exists(c => c.NumeroContrato == a.NumeroContrato))))
            {
                // Raised when any requested contract number already appears in the DadosRefin of a
                // refin proposal in the pipeline.
                throw new MsgWarningException($"[AppCartao -  ValidarQuantidadeMaximaDeContratos] - " + pGuidLog + " - Já existe uma proposta de refin em andamento para os contratos selecionados! Não será possível seguir com a digitação!");
            }

            // The count later reduces both contract counts, because contracts being refinanced are
            // replaced rather than added.
            return pOperacoesARefinanciar.Count();
        }

        /// <summary>
        /// Valida a Quantidade Máxima de Contratos (CPF, Matrícula) e do Produto/Empregador
        /// </summary>
        /// <param name="pCPF">CPF do Cliente</param>
        /// <param name="pMatricula">Matrícula do Cliente</param>
        /// <param name="pPropostasNaEsteiraParaOCPF">Lista de contratos já filtrandos respeitando a configuração do produto/empregador</param>
        /// <param name="pQtdContratosARefinanciar"></param>
        /// <param name="pProduto">Produto a ser criticado</param>
        /// <param name="pEmpregador">Empregador a ser criticado</param>
        internal static void ValidaQuantidadeDeContratosPeloProdutoEmpregador(string pCPF, string pMatricula, List<Proposta> pPropostasNaEsteiraParaOCPF, int pQtdContratosARefinanciar, Produto pProduto, Empregador pEmpregador)
        {
            // Counted inside the list already filtered by the product's mode; the employer code is
            // parsed as in the calling method.
            var CodigoEmpregador = string.IsNullOrEmpty(pEmpregador.Codigo) ? 0 : int.Parse(pEmpregador.Codigo);

            // Example: 3 pipeline contracts for this employer with 1 being refinanced gives 2,
            // which fails a cap of 2 and passes a cap of 3. A cap of 0 disables the check, and a
            // net count of 0 or less never fails.
            var qtdContratosPorEmpregador = pPropostasNaEsteiraParaOCPF.Count(x => x.CodigoEmpregador == CodigoEmpregador) - pQtdContratosARefinanciar;
            var qtdContratosPorProduto = pPropostasNaEsteiraParaOCPF.Count(x => x.CodigoProduto == pProduto.CodigoProduto) - pQtdContratosARefinanciar;

            // The product cap is checked first, so when both caps are exceeded the message names
            // only the product.
            if (pProduto.QuantidadeDeContratos > 0 && qtdContratosPorProduto > 0 && qtdContratosPorProduto >= pProduto.QuantidadeDeContratos)
                throw new MsgWarningException(RetornaErroValidacaoCPF(pCPF, pMatricula, "Produto"));
            else if (pEmpregador.QuantidadeDeContratos > 0 && qtdContratosPorEmpregador > 0 && qtdContratosPorEmpregador >= pEmpregador.QuantidadeDeContratos)
                throw new MsgWarningException(RetornaErroValidacaoCPF(pCPF, pMatricula, "Empregador"));
        }

        /// <summary>
        /// Retorna o erro referente ao metodo de validação por CPF, Matrícula. Se as regras de quantidade de contratos não forem preenchidas, busca pela configuração do
        /// Empregador.
        /// </summary>
        /// <param name="pCPF">CPF do Cliente</param>
        /// <param name="pMatricula">Matrícula do Cliente</param>
        /// <param name="EmpregadorProduto">Identificador se é para o Empregador ou Produto! Informar "Empregador" ou "Produto"</param>
        /// <returns>Retorna mensagem erro</returns>
        private static string RetornaErroValidacaoCPF(string pCPF, string pMatricula, string EmpregadorProduto)
        {
            // Picks the message by what is known: no CPF and no matrícula, CPF only, or CPF with
            // matrícula. EmpregadorProduto fills {0} in each case.
            if (String.IsNullOrEmpty(pCPF) && String.IsNullOrEmpty(pMatricula))
                return string.Format("Cliente já possui o número máximo de Operações permitidas pelo {0}!", EmpregadorProduto);
            else if (String.IsNullOrEmpty(pMatricula))
                return string.Format("Cliente com CPF {1} já possui o número máximo de Operações permitidas pelo {0}!", EmpregadorProduto, pCPF);
            else
                return string.Format("Cliente com CPF {1} e matrícula {2} já possui o número máximo de Operações permitidas pelo {0}!", EmpregadorProduto, pCPF, pMatricula);
        }


        /// <summary>
        /// Calcula o valor RMC baseado na configuração do cartão consignado do empregador
        /// ou outra regra especifica por produto, empregador, qua seja calculada de forma diferente
        /// </summary>
        /// <param name="empregador">Empregador com a informação da configuração do cartão</param>
        /// <param name="valorBaseRMC">Valor base a ser utilizado no cálculo da RMC</param>
        /// <returns>Valor calculado da RMC</returns>
        /// <exception cref="InvalidOperationException">Caso o Empregador esteja nulo, algo da configuração esteja errada ou a condição não for contemplada</exception>
        public static double CalcularValorRMC(Empregador empregador, double valorBaseRMC)
        {
            // The employer's card configuration chooses between a fixed deduction from the base
            // and a percentage of the base; both are rounded to cents.
            if (empregador == null)
                throw new InvalidOperationException("Empregador deve ser informado. Favor verificar.");

            var cartao = empregador.CartaoConsignado;

            switch (cartao.TipoValorRMC)
            {
                case TiposCartao.TipoValor.Fixo:
                    // Fixed mode subtracts the configured amount. Example: base 1000 and ValorRMC
                    // 200 give 800.00; a result below 0 throws.
                    var valorCalculado = valorBaseRMC - cartao.ValorRMC;
                    if (valorCalculado < 0)
                        throw new InvalidOperationException("Valor RMC fixo não pode resultar em valor negativo. Verifique os valores informados.");

                    return Math.Round(valorCalculado, 2);

                case TiposCartao.TipoValor.Percentual:
                    // Percentage mode scales the base. Example: 1000 at 35% gives 350.00; a
                    // percentage above 100 throws.
                    if (cartao.ValorRMC > 100)
                        throw new InvalidOperationException("Percentual de RMC não pode ser superior a 100%.");

                    return Math.Round(valorBaseRMC * cartao.ValorRMC / 100, 2);

                default:
                    // Any TipoValorRMC other than Fixo or Percentual is rejected, and the message
                    // shows its value.
                    throw new InvalidOperationException($"TipoValorRMC inválido: {cartao.TipoValorRMC}");
            }
        }

        /// <summary>
        /// Tells SimularPropostaCartaoConsignado which amount is the input, the RMC or the card
        /// limit; the other is derived through the age band's FatorRMC.
        /// </summary>
        public enum TipoCalculoCartaoConsignado
        {
            ValorRMC = 0,
            ValorLimiteCartao
        }
    }
}
