/*
 * Exercises the static simulation and validation methods of BoCartaoConsignado: card limits,
 * withdrawal instalment checks, withdrawal simulations (single, over several base dates, from an
 * external flow), recalculation and saving of an external flow, insurance amounts, date, age and
 * RMC helpers, and the cap on open contracts. Most tests open a DadosTeste and record product,
 * employer and stored-procedure rows through the statically imported PropostaDados helpers before
 * calling the method under test. A later recording of the same procedure or employer takes effect
 * for the calls that follow it. Failures are checked by exception type and by the text of
 * MsgWarningException messages.
 */
using System.Globalization;
using IXTEREN.Back.DML;
using IXTEREN.Calculos.DML;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Util.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using static IXTEREN.Cartao.Tests.PropostaDados;
using Produto = IXTEREN.Cartao.DML.Produto;

namespace IXTEREN.Cartao.Tests
{
    public class SimulacaoTests
    {
        /// <summary>
        /// Fixed base date for the overloads that take one, so their results do not depend on
        /// today.
        /// </summary>
        private static readonly DateTime Base = new DateTime(2026, 1, 5);

        /// <summary>
        /// Sends the same fixed arguments on every call and varies only the calculation type, the
        /// RMC and the requested limit. Whichever of the two values the chosen type does not use is
        /// passed as zero.
        /// </summary>
        private static SimulacaoCartao SimularCartao(BoCartaoConsignado.TipoCalculoCartaoConsignado pTipo, double pRMC, double pLimite)
        {
            return BoCartaoConsignado.SimularPropostaCartaoConsignado(TipoProposta.CartaoMaisSaqueParcelado, pTipo, 5, 0, 10, 9, "1", "55", "Maria",
                new DateTime(1980, 5, 10), pRMC, pLimite, 0, true);
        }

        /// <summary>
        /// Runs in Portuguese, as the servers do: the cut-off time is read from a date written dd/MM/yyyy.
        /// </summary>
        private static T EmPortugues<T>(Func<T> pChamada)
        {
            // Saves the caller's culture so the finally block can put it back, even when the call
            // throws, and the tests that follow keep their own culture.
            CultureInfo cultura = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("pt-BR");
            try { return pChamada(); } finally { CultureInfo.CurrentCulture = cultura; }
        }

        /// <summary>
        /// Builds an employer with due day 10, cut-off day 20 and type "DC". It gives the expected
        /// first due date independently of the business code, and it is the employer passed to the
        /// external simulation.
        /// </summary>
        private static Empregador NovoEmpregador() => new Empregador { DiaVencimento = 10, DiaCorte = 20, TipoDiaVencimento = "DC" };

        [Fact]
        public void SimularPropostaCartaoConsignado_calcula_limites_pela_margem_ou_pelo_limite()
        {
            using var dados = new DadosTeste();
            // Records a product with an insurance value of 20, which the margin case subtracts
            // from the withdrawal limit.
            GravarProduto(dados, "PRSEGUROVALOR=20");
            GravarEmpregador(dados);

            // By margin: 200 x 27 = 5400 total limit; 70% of 5400 is 3780, less 20 gives 3760 for
            // withdrawal, and the remaining 30% gives 1620 for purchases.
            SimulacaoCartao porMargem = SimularCartao(BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, 200, 0);
            SimulacaoCartao porLimite = SimularCartao(BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorLimiteCartao, 0, 2700);

            // A margin of 200 at factor 27 gives 5400; 70% of it is for withdrawal, less the insurance of 20.
            Assert.Equal((200.0, 5400.0, 3760.0, 1620.0), (porMargem.ValorRMC, porMargem.LimiteCartao, porMargem.LimiteSaqueComplementar, porMargem.LimiteCompras));
            // By limit the factor works backwards: 2700 / 27 = 100 of RMC.
            Assert.Equal((100.0, 2700.0), (porLimite.ValorRMC, porLimite.LimiteCartao));
        }

        [Fact]
        public void SimularPropostaCartaoConsignado_recusa_limite_idade_e_margem_fora_das_politicas()
        {
            using var dados = new DadosTeste();
            GravarProduto(dados);
            GravarEmpregador(dados);

            // With an RMC of 200 the suggested total is 5400, so a requested limit of 6000 is
            // refused.
            Assert.Equal("Valor do Limite é maior que o Limite Total sugerido!",
                Assert.Throws<MsgWarningException>(() => SimularCartao(BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, 200, 6000)).Message);
            // StartsWith because the message goes on past this text; an RMC of 5 falls below the
            // employer's minimum.
            Assert.StartsWith("Valor RMC é menor que o mínimo permitido pelo Empregador!",
                Assert.Throws<MsgWarningException>(() => SimularCartao(BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, 5, 0)).Message);

            // An employer with its own age policy and no age brackets takes no client.
            GravarEmpregador(dados, "EMPLTIDADEPRD=N", pIdades: null);
            Assert.Equal("Idade do cliente está fora das políticas do Produto!",
                Assert.Throws<MsgWarningException>(() => SimularCartao(BoCartaoConsignado.TipoCalculoCartaoConsignado.ValorRMC, 200, 0)).Message);
        }

        [Fact]
        public void ValidarValorParcelaSaqueParcelado_confere_parcela_saque_tabela_e_idade()
        {
            using var dados = new DadosTeste();
            // Records a product with age type V and one withdrawal bracket for product 10, with a
            // maximum age of 60 and a maximum operation value of 5000.
            GravarProduto(dados, "PRTPIDADE=V", pIdadesSaque: "PSCODPRD=10 PSIDADEMAX=60 PSVLROPERMAX=5000");
            GravarEmpregador(dados);
            GravarTabFin(dados);
            // Local helper that fixes the RMC at 200 and the birth date. It varies the instalment,
            // the withdrawal, the available limit, the term and the year of the last due date,
            // each defaulting to a passing value.
            SimulacaoCartao Validar(double pParcela, double pSaque, double pLimite, int pPrazo = 12, int pAnoUltimoVencimento = 2030) =>
                BoCartaoConsignado.ValidarValorParcelaSaqueParcelado(TipoProposta.CartaoSaqueParcelado, 5, 0, 10, 9, 200, pParcela, pSaque, pLimite,
                    new DateTime(1980, 5, 10), new DateTime(pAnoUltimoVencimento, 1, 1), pPrazo);

            // Instalment 100, withdrawal 1000 and limit 150 pass every check, and the product data
            // is returned with the simulation.
            Assert.Equal("Cartao", Validar(100, 1000, 150).DadosProduto.NomeProduto);
            // An instalment of 150 is above the ceiling of 140 that the message reports for this
            // RMC.
            Assert.Equal("Valor da Parcela do saque não pode ultrapassar o limite de R$ 140,00",
                Assert.Throws<MsgWarningException>(() => Validar(150, 1000, 150)).Message);
            // An instalment of 100 is within the ceiling but above the available limit of 90.
            Assert.Equal("Valor da Parcela é maior do que o limite disponível!", Assert.Throws<MsgWarningException>(() => Validar(100, 1000, 90)).Message);
            // A withdrawal of 200 is under the minimum recorded by GravarTabFin.
            Assert.Contains("é menor que o cadastrado na tabela T9", Assert.Throws<MsgWarningException>(() => Validar(100, 200, 150)).Message);
            // A term of 24 has no bracket in the recorded table.
            Assert.StartsWith("Não foi encontrada uma faixa de prazos", Assert.Throws<MsgWarningException>(() => Validar(100, 1000, 150, 24)).Message);
            // A withdrawal of 6000 exceeds the bracket's maximum of 5000, which the message shows
            // in Brazilian format.
            Assert.StartsWith("Valor do Saque maior do que o permitido para a idade do cliente. Valor máximo: R$ 5.000,00",
                Assert.Throws<MsgWarningException>(() => Validar(100, 6000, 150)).Message);
            // The age is taken at the last due date: 60 in 2040 is past the product's brackets.
            Assert.Throws<Exception>(() => Validar(100, 1000, 150, pAnoUltimoVencimento: 2041));
        }

        [Fact]
        public void SimularPropostaSaque_calcula_parcelas_iof_tc_seguro_e_taxas()
        {
            using var dados = new DadosTeste();
            // Records a product with a TC of 50, an insurance rate of 1 and an insured ceiling of
            // 100000.
            GravarProduto(dados, "PRVLRTC=50 PRVLRSEG=1 PRVLRLIMSEG=100000");
            GravarEmpregador(dados);
            // The modality's interest base of 365 days is read by the simulation.
            dados.Procedure("BACK", "BACK_SP_MODALIDADE_CONSULTAR", Tabela("BASECALCULOJUROS=365"));

            // Runs under pt-BR because the product's cut-off time is parsed from a date string.
            Simulacao simulacao = EmPortugues(() => BoCartaoConsignado.SimularPropostaSaque(5, 10, 9, 1000, 0, 12, 2.5, "WEB"));

            // The expected base date comes from the same call, so the assertion holds whatever day
            // the test runs.
            DateTime dataBase = BoCartaoConsignado.RetornaDataBase(10);
            Assert.Equal(dataBase, simulacao.DataBase);
            // Assumes the recorded employer has the same due day, cut-off day and type as
            // NovoEmpregador.
            Assert.Equal(NovoEmpregador().DataPrimeiroVencimentoCalculada(dataBase), simulacao.Vencimento1oData);
            Assert.Equal(12, simulacao.Parcelas.Count);
            // The withdrawal of 1000 finances the TC of 50 and the IOF.
            Assert.Equal(Math.Round(1050 + simulacao.ValorIOC, 2), simulacao.ValorPrincipal);
            // The insurance is 1% of the principal, taken from the net value.
            double seguro = simulacao.Despesas.Single(d => d.TipoCalculo == JDEnum.TipoCalculoDespesa.SeguroPrestamista).Valor;
            // Rounded to cents, as the simulation rounds the expense.
            Assert.Equal(Math.Round(simulacao.ValorPrincipal / 100, 2), seguro);
            Assert.Equal(Math.Round(1000 - seguro, 2), simulacao.ValorLiquido);
        }

        [Fact]
        public void SimularPropostaSaque_recusa_sem_valores_ou_com_os_dois()
        {
            using var dados = new DadosTeste();
            // Only the employer comes from the data layer; the product and modality are passed as
            // objects to this overload.
            GravarEmpregador(dados);
            var produto = new Produto { FinanciaIOC = true };
            var modalidade = new Modalidade { BaseCalculoJuros = 365 };

            // Financed value and instalment both zero.
            Assert.StartsWith("É obrigatório informar o Valor da Parcela ou o Valor Financiado",
                Assert.Throws<MsgWarningException>(() => BoCartaoConsignado.SimularPropostaSaque(5, produto, modalidade, 9, 0, 0, 12, 2.5, Base, "WEB")).Message);
            // Both values given, with origin WEB.
            Assert.StartsWith("Favor informar apenas o Valor da Parcela ou o Valor Financiado",
                Assert.Throws<MsgWarningException>(() => BoCartaoConsignado.SimularPropostaSaque(5, produto, modalidade, 9, 1000, 100, 12, 2.5, Base, "WEB")).Message);
            // Origin WSPROPOSTAV2 demands both values, so a financed value alone is refused.
            Assert.StartsWith("Favor informar o Valor da Parcela e o Valor Financiado",
                Assert.Throws<MsgWarningException>(() => BoCartaoConsignado.SimularPropostaSaque(5, produto, modalidade, 9, 1000, 0, 12, 2.5, Base, "WSPROPOSTAV2")).Message);
            // From the instalment alone the financed value is solved.
            Simulacao pelaParcela = BoCartaoConsignado.SimularPropostaSaque(5, produto, modalidade, 9, 0, 100, 12, 2.5, Base, "WEB");
            // Solving from an instalment of 100 reproduces that instalment exactly.
            Assert.Equal(100, pelaParcela.ValorParcela);
        }

        [Fact]
        public void SimularPropostaSaqueMultiData_repete_a_parcela_em_cada_data_base()
        {
            using var dados = new DadosTeste();
            GravarProduto(dados);
            GravarEmpregador(dados);
            dados.Procedure("BACK", "BACK_SP_MODALIDADE_CONSULTAR", Tabela("BASECALCULOJUROS=365"));

            // Offsets of 1 and 30 days are added to the base date, so three simulations come back,
            // the first at the unshifted date.
            Simulacao[] simulacoes = EmPortugues(() => BoCartaoConsignado.SimularPropostaSaqueMultiData(new[] { 1, 30 }, 5, 10, 9, 1000, 0, 12, 2.5, "WEB").ToArray());

            Assert.Equal(3, simulacoes.Length);
            // The first simulation keeps the requested 1000.
            Assert.Equal(1000, simulacoes[0].ValorFinanciado);
            // The base dates differ from the first by 0, 1 and 30 days, in the order the offsets
            // were given.
            Assert.Equal(new[] { 0, 1, 30 }, simulacoes.Select(s => (s.DataBase - simulacoes[0].DataBase).Days));
            // The instalment is held fixed on every date, so the financed value must be solved
            // again for each one.
            Assert.All(simulacoes, s => Assert.Equal(simulacoes[0].ValorParcela, s.ValorParcela));
            // Thirty days later, the same instalment finances a different amount.
            Assert.NotEqual(simulacoes[0].ValorFinanciado, simulacoes[2].ValorFinanciado);
        }

        [Fact]
        public void SimularPropostaSaqueExterna_mantem_iof_tc_e_parcelas_recebidos()
        {
            // The instalments are listed out of order; the simulation returns them by number, 590
            // then 580.
            var parcelas = new PropostaParcelas
            {
                new PropostaParcela { NumeroParcela = 2, DataVencimento = new DateTime(2026, 3, 10), ValorParcela = 580 },
                new PropostaParcela { NumeroParcela = 1, DataVencimento = new DateTime(2026, 2, 10), ValorParcela = 590 }
            };

            // Financed 1000, instalment 590, term 2, rate 2.5, IOF 30 and TC 50 are taken as
            // given.
            Simulacao simulacao = BoCartaoConsignado.SimularPropostaSaqueExterna(NovoEmpregador(), new Produto(), new Modalidade { BaseCalculoJuros = 365 }, 9,
                1000, 590, 2, 2.5, Base, new DateTime(2026, 2, 10), 30, 50, parcelas);

            // The principal is 1000 + 30 + 50 = 1080.
            Assert.Equal((1000.0, 30.0, 1080.0), (simulacao.ValorFinanciado, simulacao.ValorIOC, simulacao.ValorPrincipal));
            // Principal plus interest reproduces each instalment received.
            Assert.Equal(new[] { 590.0, 580.0 }, simulacao.Parcelas.Select(p => Math.Round(p.PrincipalParcela + p.JurosParcela, 2)));
            // The IOF of 30 is spread over the instalments and sums back to the amount received.
            Assert.Equal(30, Math.Round(simulacao.Parcelas.Sum(p => p.IOCParcela), 2));
            // The TC of 50 becomes a fixed expense.
            Assert.Equal(50, simulacao.Despesas.Single(d => d.TipoCalculo == JDEnum.TipoCalculoDespesa.Fixo).Valor);
            // An external flow that does not match the term is refused.
            Assert.Throws<ArgumentException>(() => BoCartaoConsignado.SimularPropostaSaqueExterna(NovoEmpregador(), new Produto(), new Modalidade { BaseCalculoJuros = 365 }, 9,
                1000, 590, 3, 2.5, Base, new DateTime(2026, 2, 10), 30, 50, parcelas));
        }

        [Fact]
        public void RecalcularFluxoExterno_acha_a_taxa_ap_do_fluxo_e_a_proposta_a_grava()
        {
            using var dados = new DadosTeste();
            // The origin is lower case yet is accepted, so it counts as one of the two web-service
            // origins.
            var proposta = new Proposta
            {
                NumeroProposta = 7, OrigemProposta = "wspropostav3", DataBase = Base,
                PropostaParcelado = new PropostaParcelado { ValorFinanciado = 1000, ValorSolicitado = 950, Prazo = 2, ValorParcela = 520, TaxaCLMes = 2 },
                Parcelas = new PropostaParcelas
                {
                    new PropostaParcela { NumeroParcela = 1, DataVencimento = new DateTime(2026, 2, 5), ValorParcela = 520, ValorIOC = 5, NumeroTitulo = "T1" },
                    new PropostaParcela { NumeroParcela = 2, DataVencimento = new DateTime(2026, 3, 5), ValorParcela = 520, ValorIOC = 5, NumeroTitulo = "T2" }
                }
            };

            // Solves the rate from the proposal's financed value and instalments at the given base
            // date, over 365 days.
            Simulacao simulacao = BoCartaoConsignado.RecalcularFluxoExterno(proposta, Base, 365);
            // Saves the recalculation; the calls are read back from the journal.
            new BoProposta().AtualizarRecalculoExterno(proposta, simulacao);

            // 1000 on 05/01 against 520 on 05/02 and on 05/03, over 365 days.
            Assert.Equal(2.6917, simulacao.Taxa.Ap.Mes);
            // The CL rate is kept at the proposal's 2 while the AP rate is solved from the flow.
            Assert.Equal(2, simulacao.Taxa.Cl.Mes);
            // The principal spread across the instalments adds back to the financed 1000.
            Assert.Equal(1000, Math.Round(simulacao.Parcelas.Sum(p => p.PrincipalParcela), 2));
            Assert.All(simulacao.Parcelas, p => Assert.Equal(520, Math.Round(p.PrincipalParcela + p.JurosParcela, 2)));
            // Each journal entry is a procedure name followed by its arguments, separated by
            // pipes.
            string[] journal = dados.Journal();
            // The first call updates proposal 7's instalment data, with S as its last argument.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_PARCELADO_ATUALIZAR_V7|7|", journal[0]);
            Assert.EndsWith("|S", journal[0]);
            // The instalments are then deleted and inserted again, so the third and fourth entries
            // are T1 and T2 in order.
            Assert.Equal("IXTEREN_SP_PROPOSTA_PARCELAS_EXCLUIR|7|0", journal[1]);
            Assert.EndsWith("|T2", journal[3]);
            // The checks use the new base date, past which no instalment may fall due.
            Assert.Throws<ArgumentException>(() => BoCartaoConsignado.RecalcularFluxoExterno(proposta, new DateTime(2026, 2, 10), 365));
            // Only the two web-service origins keep their flow, and a negative rate cannot be spread.
            proposta.OrigemProposta = "WEB";
            // Origin WEB is outside the two accepted origins.
            Assert.Throws<ArgumentException>(() => BoCartaoConsignado.RecalcularFluxoExterno(proposta, Base, 365));
            Assert.Throws<ArgumentException>(() => BoCartaoConsignado.DistribuirParcelasTaxaAP(simulacao, 1000, -1, 365, Base));
        }

        [Fact]
        public void Seguros_prestamista_celcoin_e_da_proposta()
        {
            // Percentage insurance of 2 with an insured ceiling of 800.
            var produto = new Produto { ValorRegraSeguro = 2, TipoValorSeguro = TipoValor.Percentual, ValorMaximoSegurado = 800 };
            var simulacao = new Simulacao { ValorPrincipal = 1000, ValorFinanciado = 1000, ValorLiquido = 1000, QuantidadeParcelas = 24 };

            // 2% of the principal capped at 800; the IOF on the insurance is 0.38%.
            BoCartaoConsignado.CalcularSeguroPrestamista(simulacao, produto, true);
            // The ceiling binds: 2% of 800 = 16 rather than 20, and the net value drops from 1000
            // to 984.
            Assert.Equal((16.0, 984.0), (simulacao.Despesas[0].Valor, simulacao.ValorLiquido));
            PropostaSeguro seguro = BoCartaoConsignado.CalcularSeguroProposta(produto, 500);
            // 500 is under the ceiling: 2% gives 10, and 0.38% of 10 = 0.038, rounded to 0.04.
            Assert.Equal((500.0, 10.0, 0.04), (seguro.ValorSegurado, seguro.ValorSeguro, seguro.ValorIOFSeguro));
            produto.TipoValorSeguro = TipoValor.Fixo;
            // With the fixed type the rule value of 2 is the amount itself.
            Assert.Equal(2, BoCartaoConsignado.CalcularSeguroProposta(produto, 500).ValorSeguro);

            // CelCoin: per thousand of the principal for each instalment, 1000 x 0.5 / 1000 x 24 = 12.
            var celcoin = new Produto { TipoCalculoSimulacao = TipoCalculoSimulacao.CelCoin, TipoValorSeguro = TipoValor.Percentual, ValorRegraSeguro = 0.5 };
            BoCartaoConsignado.CalcularSeguroCelCoin(simulacao, celcoin, true);
            // The CelCoin expense is the second in the list and comes off both the financed value
            // (1000 to 988) and the net value (984 to 972).
            Assert.Equal((12.0, 988.0, 972.0), (simulacao.Despesas[1].Valor, simulacao.ValorFinanciado, simulacao.ValorLiquido));
            celcoin.ValorRegraSeguro = 50;
            // At 50 per thousand over 24 instalments the amount would be 1200. The call throws,
            // and no third expense is added.
            Assert.Throws<MsgErroException>(() => BoCartaoConsignado.CalcularSeguroCelCoin(simulacao, celcoin, true));
            Assert.Equal(2, simulacao.Despesas.Count);
        }

        [Fact]
        public void Datas_idade_e_valor_rmc()
        {
            using var dados = new DadosTeste();
            // A cut-off of 00:00 puts the current time past it whenever the test runs.
            GravarProduto(dados, "PRHRCORTE=00:00");
            // Employer cut-off day 15 and due day 31.
            GravarEmpregador(dados, "EMDIACORTE=15 EMDIAVCTO=31");

            // Past the cut-off hour the base date is the next business day after today.
            Assert.Equal(DiaUtil.ProximoDiaUtil(DateTime.Today.AddDays(1)), BoCartaoConsignado.RetornaDataBase(10));
            // A reference day past the cut-off day 15 pushes the first due date two months ahead,
            // on day 31.
            Assert.Equal(new DateTime(2026, 5, 31), BoCartaoConsignado.RetornaData1Vcto(15, 0, 31, new DateTime(2026, 3, 20)));
            // The expected result falls on the last day of the month after the reference date.
            Assert.Equal(new DateTime(2026, 2, 28), BoCartaoConsignado.RetornaData1Vcto(5, new DateTime(2026, 1, 10)));
            // One day short of the birthday, so the age is 45, not 46.
            Assert.Equal(45, BoCartaoConsignado.CalcularIdadeCliente(new DateTime(1980, 5, 10), new DateTime(2026, 5, 9)));
            // A birthday reached counts, whatever day of the year a leap year makes it.
            Assert.Equal(26, BoCartaoConsignado.CalcularIdadeCliente(new DateTime(2000, 3, 1), new DateTime(2026, 3, 1)));
            Assert.Equal(26, BoCartaoConsignado.CalcularIdadeCliente(new DateTime(2000, 12, 13), new DateTime(2026, 12, 13)));
            // The overload without a date measures the age against DateTime.Now.
            Assert.Equal(BoCartaoConsignado.CalcularIdadeCliente(new DateTime(1980, 5, 10), DateTime.Now), BoCartaoConsignado.CalcularIdadeCliente(new DateTime(1980, 5, 10)));

            var empregador = new Empregador { CartaoConsignado = new EmpregadorCartao { TipoValorRMC = TipoValor.Fixo, ValorRMC = 50 } };
            // Fixed type: the RMC value of 50 is subtracted, 500 - 50 = 450.
            Assert.Equal(450, BoCartaoConsignado.CalcularValorRMC(empregador, 500));
            // A base of 40 is below the fixed 50 and throws.
            Assert.Throws<InvalidOperationException>(() => BoCartaoConsignado.CalcularValorRMC(empregador, 40));
            empregador.CartaoConsignado = new EmpregadorCartao { TipoValorRMC = TipoValor.Percentual, ValorRMC = 35 };
            // Percentage type: 35% of 500 = 175.
            Assert.Equal(175, BoCartaoConsignado.CalcularValorRMC(empregador, 500));
            // No employer at all throws the same exception type.
            Assert.Throws<InvalidOperationException>(() => BoCartaoConsignado.CalcularValorRMC(null, 500));
        }

        [Fact]
        public void ValidarQuantidadeMaximaDeContratos_conta_as_propostas_na_esteira()
        {
            using var dados = new DadosTeste();
            // The product allows at most 2 operations.
            GravarProduto(dados, "PRQTDOPER=2 PRTPQTDOPER=2");
            GravarEmpregador(dados);
            // Shared pipeline row for CPF 1 and matrícula 55 on employer 5 and product 10; each
            // proposal below prefixes its own number.
            string linha = "CLCPF=1 CLNOMECLI=Maria CLNRBENEF=55 CLDTNASC=1980-05-10 PRCODEMPR=5 PRCODORGAO=0 PRDTBASE=2026-01-05 PRVLRPARC=540 PRTPPROP=3 PRCODPRD=10 OPDTLIQ=1900-01-01";
            // The second proposal carries matrícula 66, so only one counts for 55.
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V14", Tabela("PRNRPROP=7 " + linha, "PRNRPROP=8 " + linha.Replace("CLNRBENEF=55", "CLNRBENEF=66")));
            bool Validar(string pMatricula) => BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(10, 5, TipoProposta.CartaoMaisSaqueParcelado, "1", pMatricula, new List<PropostaRefin>());

            // Counted by CPF and matrícula: one proposal for 55 is under the product's cap of 2.
            Assert.False(Validar("55"));
            // Both proposals now hold matrícula 55 and reach the cap of 2.
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V14", Tabela("PRNRPROP=7 " + linha, "PRNRPROP=8 " + linha));
            Assert.Equal("Cliente com CPF 1 e matrícula 55 já possui o número máximo de Operações permitidas pelo Produto!",
                Assert.Throws<MsgWarningException>(() => Validar("55")).Message);
            // An empty matrícula is refused before the pipeline is counted.
            Assert.Equal("[AppCartao -  ValidarQuantidadeMaximaDeContratos] -  - Matrícula é de preenchimento Obrigatório",
                Assert.Throws<MsgWarningException>(() => Validar("")).Message);
            // An empty pipeline passes.
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V14", Tabela());
            Assert.False(Validar("55"));
            // Withdrawal-only proposals are not counted.
            Assert.False(BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(10, 5, TipoProposta.CartaoSaqueParcelado, "1", "55", new List<PropostaRefin>()));
            // A pipeline proposal refinancing overdue instalments already holds contract C1.
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V14", Tabela("PRNRPROP=7 PRISREFINPARCVENCIDA=S " + linha));
            // Refinancing row for the same client and contract C1.
            dados.Procedure("IXTEREN_SP_PROPOSTA_REFIN_CONSULTAR_V3", Tabela("PRCODCLI=1 PRCPF=1 PRMATRICULA=55 PRNROPER=C1 PRSALDO=800 PRVLRPARC=50 PRQTDPARC=24 PRQTDPARCAVN=20 PRQTDPARCVCD=2 PRQTDPARCAB=22 PRNROPEREXT= PRISREFINTOTAL=NULL"));
            // Refinancing C1 again while a pipeline proposal already holds it is refused.
            Assert.Contains("proposta de refin em andamento", Assert.Throws<MsgWarningException>(() => BoCartaoConsignado.ValidarQuantidadeMaximaDeContratos(10, 5, TipoProposta.CartaoSaqueRefin, "1", "55",
                new List<PropostaRefin> { new PropostaRefin { NumeroContrato = "C1" } })).Message);
        }
    }
}
