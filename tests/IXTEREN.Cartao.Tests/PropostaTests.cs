/*
 * Tests BoProposta's writes and reads against result sets registered per procedure in DadosTeste,
 * with rows built by PropostaDados. Write tests compare the journal, one '|'-joined line per
 * procedure call, with the parameter order each procedure takes. Read tests check how codes in
 * rows map to enums and derived values. Incluir is the single path into
 * IncluirPropostaCartaoConsignado, used both for the full insert and for the rollback test, which
 * passes a situation with no stored code so that the workflow insert fails after the proposal row.
 */
using IXTEREN.Acesso.DML;
using IXTEREN.Calculos.DML;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util.DML;
using static IXTEREN.Cartao.DML.TiposCartao;
using static IXTEREN.Cartao.Tests.PropostaDados;
using Tipos = IXTEREN.Padrao.DML.Tipos;

namespace IXTEREN.Cartao.Tests
{
    public class PropostaTests
    {
        /// <summary>
        /// The base date that the date parameters and rows here are built around: 2026-01-05.
        /// </summary>
        private static readonly DateTime Base = new DateTime(2026, 1, 5);

        private static int Incluir(BoProposta pBo, TipoSituacaoProposta pSituacao)
        {
            // Arguments keep the positional order of IncluirPropostaCartaoConsignado. The journal
            // writes them in the procedure's own order: type 14, client 3 and beneficiary C lead,
            // then come solicited, IOF, financed, count, instalment, gross and net.
            return pBo.IncluirPropostaCartaoConsignado(3, 4, TipoProposta.CartaoSaque, Tipos.TipoBeneficiarioProposta.Cliente, 9, "1", " 2 ", null, "", "", 5, 0, 0,
                Base, 1000, 30, 1030, 1000, 0, 0, 0, 1000, 0, 0, 0, 3000, 1500, 2, 26.82, 2, 26.82, 2, 24, 2.5, 34.49, 2, 540, null, 0,
                new DateTime(2026, 2, 10), new DateTime(2026, 3, 10), pSituacao, "WEB", true, 1030, 12, 0.05, 200, 1, 0, "ORIG-1");
        }

        [Fact]
        public void Incluir_grava_proposta_e_esteira_numa_transacao_com_parcelado_seguro_e_cartao()
        {
            using var dados = new DadosTeste();
            // The insert answers with the new number 321 in NRPROP, and every later write in this
            // test carries it.
            dados.Procedure("IXTEREN_SP_PROPOSTA_INCLUIR_V18", DadosTeste.Tabela(new[] { "NRPROP" }, new object[] { 321 }));
            var bo = new BoProposta();

            int numero = Incluir(bo, TipoSituacaoProposta.Cadastro);
            // The parcelled part, one instalment, the insurance and the card each get their own
            // procedure after the proposal and workflow rows.
            bo.IncluirPropostaParcelado(numero, 1000, 30, 1030, 2, 540, 1080, 0, 1000, new DateTime(2026, 2, 10), new DateTime(2026, 3, 10), 2, 26.82, 2, 26.82, 2, 24, 2.5, 34.49, 9, 0);
            bo.IncluirPropostaParcelas(numero, 1, 510, 30, 15, Base, new DateTime(2026, 2, 10), Base, new DateTime(2026, 2, 10), "");
            bo.IncluirPropostaSeguro(numero, new ProdutoSeguro { ValorSeguro = 12, Recorrencia = "M", Abatimento = "S" });
            bo.IncluirCartaoProposta(numero);

            string[] journal = dados.Journal();
            Assert.Equal(321, numero);
            // The total of instalments is 540 x 2; codes are trimmed and a null one goes as NULL.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_INCLUIR_V18|14|3|C|2026-01-05T00:00:00|1000|30|1030|2|540|1080|1000|", journal[0]);
            Assert.Contains("|34.49|1|2|NULL|||5|0|0|9|2026-02-10T00:00:00|2026-03-10T00:00:00||4|NULL|0|WEB|S|1030|12|0.05|1|", journal[0]);
            Assert.EndsWith("|200|0|ORIG-1|False|0", journal[0]);
            // Situation Cadastro is written as CAD, and the fixed part of the entry ends with APR.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_ESTEIRA_INCLUIR_V6|321|CAD|0|1|1|APR|", journal[1]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_PARCELADO_INCLUIR_V8|321|1000|30|1030|2|540|1080|0|1000|", journal[2]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_PARCELAS_INCLUIR_V2|321|1|510|30|15|", journal[3]);
            Assert.Equal(new[] { "IXTEREN_SP_PROPOSTA_SEGURO_INCLUIR_V1|321|12|M|S", "IXTEREN_SP_PROPOSTA_CARTAO_INCLUIR_V1|321" }, journal.Skip(4));
        }

        [Fact]
        public void Incluir_desfaz_a_proposta_quando_a_esteira_falha()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROPOSTA_INCLUIR_V18", DadosTeste.Tabela(new[] { "NRPROP" }, new object[] { 321 }));

            // A situation with no stored code makes the workflow entry fail after the proposal row.
            var erro = Assert.Throws<JDErroException>(() => Incluir(new BoProposta(), (TipoSituacaoProposta)99));

            // The failure carries code 106. The empty journal shows that the proposal row written
            // before the failure is rolled back with it.
            Assert.Equal(106, erro.Codigo);
            Assert.Empty(dados.Journal());
        }

        [Fact]
        public void Atualizacoes_gravam_cada_dado_da_proposta()
        {
            using var dados = new DadosTeste();
            var bo = new BoProposta();

            // Twenty-four update calls, each writing exactly one journal line, so a call's index
            // in the journal is its place in this list.
            bo.AtualizarLimitesProposta(7, 1000, 540, 0, 1000, 0, 0, 0, 3000, 1500, 1);
            bo.AtualizarPropostaDataBase(7, Base);
            bo.AtualizarPropostaNumeroCartao(7, "5555");
            bo.AtualizarPropostaNROper(7, "C-7");
            bo.AtualizarPropostaNROperExt(7, "X-7");
            bo.AtualizarPropostaNRLote(7, 12);
            // The operation code is trimmed: ' OP-1 ' is written as OP-1.
            bo.AtualizarPropostaOperacaoConsignada(7, " OP-1 ");
            bo.AtualizarPropostaURLCCBAssinada(7, "http://ccb/1");
            bo.AtualizarPropostaURLCCBNaoAssinada(7, "http://ccb/2");
            bo.AtualizarPropostaURLFormalizacao(7, "http://form/7");
            bo.AtualizarPropostaIDCCB(7, "CCB-7");
            bo.AtualizarPropostaADE(7, "ADE-7");
            bo.AtualizarPropostaIDExterno(7, "EXT-7", 1);
            bo.AtualizarPropostaIDCerq(7, 99L);
            bo.AtualizarPropostaOrigens(7, 8, 1);
            bo.AtualizarPropostaCodigoConvenioEmpr(7, "CONV");
            // TipoFormalizacao.Digital is written as D, and TipoAutenticacaoFormalizacao.Token on
            // the next call as TOKEN.
            bo.AtualizarPropostaTipoFormalizacao(7, TipoFormalizacao.Digital, 1);
            bo.AtualizarPropostaIdFormalizacao(7, "F-7", 1, TipoAutenticacaoFormalizacao.Token);
            // true is written as S, followed by 1030, 12 and 0.05 as given.
            bo.AtualizarPropostaSeguro(7, true, 1030, 12, 0.05);
            bo.VincularClienteNaProposta(7, 3);
            bo.IntegrarPropostaNoBackOffice(7, 1);
            bo.IntegrarPropostaSeguroNoBackOffice(7, 1);
            bo.IntegrarPropostaSeguroPrestamistaBackOffice(7, 1);
            // TipoOrigem.Promotora is written as 2 for both the old and the new origin, each
            // followed by its code: 2|2|2|3, then 0.
            bo.AlterarOrigemEmLote(TiposAcesso.TipoOrigem.Promotora, 2, TiposAcesso.TipoOrigem.Promotora, 3);

            string[] journal = dados.Journal();
            Assert.Equal(24, journal.Length);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_ATUALIZAR_LIMITES_V2|7|1000|540|0|1000|0|0|0|3000|1500|1|", journal[0]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_ATUALIZAR_OPERCONS_V2|7|OP-1", journal[6]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_ATUALIZAR_FORMALIZACAO|7|D|1|", journal[16]);
            Assert.EndsWith("|TOKEN", journal[17]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_ATUALIZAR_SEGURO|7|S|1030|12|0.05", journal[18]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_ATUALIZAR_ORIGENS_LOTE_V1|2|2|2|3|0", journal[23]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_INTEGRACAO_PRESTAMISTA_BACKOFFICE_V11|7|1|", journal[22]);
            // Only the promoter origin is changed in bulk.
            Assert.Throws<MsgWarningException>(() => bo.AlterarOrigemEmLote(TiposAcesso.TipoOrigem.Loja, 2, TiposAcesso.TipoOrigem.Loja, 3));
        }

        [Fact]
        public void AtualizarPropostaCartao_regrava_condicoes_seguro_e_parcelas()
        {
            using var dados = new DadosTeste();
            // The product's insurance is set to 1 with a 100000 limit, so the rewrite has
            // insurance to take.
            GravarProduto(dados, "PRVLRSEG=1 PRVLRLIMSEG=100000");
            GravarTabFin(dados);
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_V20", Tabela(LinhaProposta));
            dados.Procedure("IXTEREN_SP_PROPOSTA_PARCELADO_CONSULTAR_V6", Tabela(LinhaParcelado));
            // Proposal 7 of type CartaoSaque, parcelled as 1000 over 1 term, with insurance
            // contracted and one stored instalment.
            var proposta = new Proposta { NumeroProposta = 7, CodigoProduto = 10, IDTabelaFinanciamento = 9, TipoProposta = TipoProposta.CartaoSaque,
                PropostaParcelado = new PropostaParcelado { IDTabelaFinanciamento = 9, ValorFinanciado = 1000, Prazo = 1 }, Seguro = new PropostaSeguro { ContratouSeguro = true },
                Parcelas = new PropostaParcelas { new PropostaParcela { NumeroParcela = 1, ValorPrincipal = 1020, ValorJuros = 30, DataVencimento = new DateTime(2026, 2, 10) } } };
            // The simulation the first overload writes: 1000 financed plus 20 IOC gives the 1020
            // principal, with one instalment of 1050.
            var simulacao = new Simulacao { DataBase = Base, ValorFinanciado = 1000, ValorIOC = 20, ValorPrincipal = 1020, ValorLiquido = 1000, QuantidadeParcelas = 1,
                ValorParcela = 1050, ValorBruto = 1050, Vencimento1oData = new DateTime(2026, 2, 10), VencimentoUltimoData = new DateTime(2026, 2, 10) };
            // Three expenses: 10.456 per instalment, 5 per CPF and 99 fixed.
            simulacao.Despesas.AddRange(new[] { new Despesa { TipoCalculo = JDEnum.TipoCalculoDespesa.ValorPorPMT, Valor = 10.456 },
                new Despesa { TipoCalculo = JDEnum.TipoCalculoDespesa.ValorPorCPF, Valor = 5 }, new Despesa { TipoCalculo = JDEnum.TipoCalculoDespesa.Fixo, Valor = 99 } });
            simulacao.Parcelas.Add(new Parcela { Numero = 1, PrincipalParcela = 1020, JurosParcela = 30, IOCParcela = 20, DataVencimento = new DateTime(2026, 2, 10), Datajuros1 = Base, Datajuros2 = new DateTime(2026, 2, 10) });
            var bo = new BoProposta();

            bo.AtualizarPropostaCartao(proposta, simulacao);
            bo.AtualizarPropostaCartao(7, proposta);

            string[] journal = dados.Journal();
            // Only the per-instalment and per-CPF expenses go in the TC slot: 10.46 + 5.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_PARCELADO_ATUALIZAR_V7|7|9|1000|20|1020|1000|1|1050|1050|15.46|", journal[0]);
            // The insurance is taken again on the new financed value.
            Assert.Equal("IXTEREN_SP_PROPOSTA_ATUALIZAR_SEGURO|7|S|1000|10|0.04", journal[1]);
            // The old instalments are deleted before the simulation's are inserted, one insert per
            // instalment. The insurance line above used 1000, the simulation's financed value, not
            // the stored 1030.
            Assert.Equal("IXTEREN_SP_PROPOSTA_PARCELAS_EXCLUIR|7|0", journal[2]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_PARCELAS_INCLUIR_V2|7|1|1020|30|20|2026-01-05T00:00:00|2026-02-10T00:00:00|2026-01-05T00:00:00|2026-02-10T00:00:00|", journal[3]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_PARCELADO_ATUALIZAR_V7|7|9|0|0|1000|0|1|", journal[4]);
            // Taken from the proposal, the instalment has no IOC, and its first date is today
            // rather than the base date.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_PARCELAS_INCLUIR_V2|7|1|1020|30|0|" + DateTime.Today.ToString("yyyy-MM-dd"), journal[7]);

            // A refinancing must leave the table's minimum to the client once the balance is paid.
            GravarTabFin(dados, "TPTPPROP=7 TPVLRMINLIB=500");
            // With TPTPPROP 7 in the new table row and a balance of 800, the change left is 1000
            // net minus 800, that is 200, below the 500 minimum.
            proposta.TipoProposta = TipoProposta.CartaoSaqueRefin;
            proposta.DadosRefin = new PropostasRefin { new PropostaRefin { Saldo = 800 } };
            Assert.Equal("Valor do Troco não pode ser menor do que R$ 500,00", Assert.Throws<Exception>(() => bo.AtualizarPropostaCartao(proposta, simulacao)).Message);
            // The refused call adds nothing: the journal keeps the 8 lines of the two updates
            // above.
            Assert.Equal(8, dados.Journal().Length);

            // 2999.25 of 10000 is 29.99%, below a 30% minimum.
            GravarTabFin(dados, "TPTPPROP=7 TPPERCMINLIB=30");
            // Net 3799.25 minus the 800 balance leaves 2999.25 out of 10000 financed.
            simulacao.ValorFinanciado = 10000;
            simulacao.ValorLiquido = 3799.25;
            Assert.Equal("Valor do Troco não pode ser menor do que 30,00% do valor da solicitado!", Assert.Throws<Exception>(() => bo.AtualizarPropostaCartao(proposta, simulacao)).Message);
        }

        [Fact]
        public void Consultas_leem_a_proposta_e_seus_dados()
        {
            using var dados = new DadosTeste();
            foreach (string proc in new[] { "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_V20", "IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_CPF_V17",
                "IXTEREN_SP_PROPOSTA_CONSULTAR_USUARIO_V23" })
            {
                // Each of the three proposal reads returns the same row plus the TOKEN
                // authentication code.
                dados.Procedure(proc, Tabela(LinhaProposta + " PRAUTENTICACAOFORMALIZACAO=TOKEN"));
            }
            dados.Procedure("IXTEREN_SP_PROPOSTA_PARCELADO_CONSULTAR_V6", Tabela(LinhaParcelado));
            dados.Procedure("IXTEREN_SP_PROPOSTA_SEGURO_CONSULTAR_V1", Tabela("PSVALOR=12 PSRECORRENCIA=M PSABATIMENTO=S"));
            // Principal 510.004 plus interest 29.996 makes the instalment value of 540 that
            // ConsultarParcelas returns below.
            dados.Procedure("IXTEREN_SP_PROPOSTA_PARCELAS_CONSULTAR_V2", Tabela("PPNRPARC=1 PPDTVCTO=2026-02-10 PPVLRPR=510.004 PPVLRJR=29.996 PPVLRIOC=15 PPDT1JR=2026-01-05 PPDT2JR=2026-02-10 PPNRTIT="));
            // Proposal 7 has the 1900-01-01 settlement date and proposal 8 a real one, and only 7
            // is listed.
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_ESTEIRA_V14", Tabela(
                "PRNRPROP=7 CLCPF=1 CLNOMECLI=Maria CLNRBENEF=55 CLDTNASC=1980-05-10 PRCODEMPR=5 PRCODORGAO=0 PRDTBASE=2026-01-05 PRVLRPARC=540 PRTPPROP=14 PRCODPRD=10 OPDTLIQ=1900-01-01",
                "PRNRPROP=8 CLCPF=1 CLNOMECLI=Maria CLNRBENEF=55 CLDTNASC=1980-05-10 PRCODEMPR=5 PRCODORGAO=0 PRDTBASE=2026-01-05 PRVLRPARC=540 PRTPPROP=14 PRCODPRD=10 OPDTLIQ=2026-01-20"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_HISTORICO_CONSULTAR_V2", Tabela("PHNRPROP=7 PHVLRSOL=900 PHVLRIOF=0 PHVLRFIN=900 PHVLRPARC=500 PHVLRBRUTO=0 PHVLRLIQ=900 " +
                "PHVLRSAQCOMP=0 PHVLRLIMSAQCOMP=0 PHVLRLIMCOMPRA=0 PHTXCLAM=0 PHTXAPAM=0 PHTXAPAA=0 PHTXNOMAM=0 PHTXNOMAA=0 PHTXCETAM=0 PHTXCETAA=0 " +
                "PHDT1VCTO=2026-02-10 PHDTULTVCTO=2026-03-10 PHDTCAD=2026-01-04 PHUSUCAD=1 USLOGIN=ana PHTIPOCALCULOCONVENIO=2"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_CARTAO_CONSULTAR", Tabela("PCNRPROP=7 PCCPF=1 PCNOMECLI=Maria PCMATRICULA=55 PCNOMECARTAO=MARIA PCVLRRMC=200 " +
                "PCVLRLIMTOT=5400 PCVLRLIMSAQUE=3780 PCVLRLIMCOMPRA=1008.30 PCCODEMPR=5 EMNOMEEMP=Prefeitura PCCODORGAO=0 ORNOMEORG="));
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_AJUDA_V3", Tabela("PRNRPROP=7"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_RISCO_V1", DadosTeste.Tabela(new[] { "QTD" }, new object[] { 4 }));
            string esteira = "PRNRPROP=7 PRNROPER=C-7 PRNROPEREXT= PRCODCLI=3 PRCODPROP=4 PCNOMECLI=Maria PCCPF=1 PCNRBENEF=55 PRVLRSOL=1000 PPVLRSOLCLI=1000 " +
                "PRVLRFIN=1030 PRVLRSAQ=1000 PRVLRLIMSAQCOMP=3000 PPVLRPARC=540 PPQTDPARC=2 PRQTDPARC=2 PRVLRPARC=540 PSSITPROP=AND PRDTCAD=2026-01-05 " +
                "PRDTALT=2026-01-05 USLOGIN=ana USNOMEUSU=Ana EMNOMEEST=Padrao PSNRATIV=2 ETDESCRICAO=Analise ETFASE=1 ETPROCESSO= EMNOMEEMP=Prefeitura " +
                "PRNOMEPROM=Promo PRTPPROP=14 PRTPPROD=1 PRNOMEPROD=Cartao PROPBLOQUEIO=SIM DT1VCTOBOLETO=2026-02-10 PRURLFORMALIZ=";
            // The second row's type 99 maps to no proposal type and its PROPBLOQUEIO NAO to
            // unblocked; the output parameter 2 is the count.
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_ESTEIRA_CARTAO_V22", Tabela(esteira, esteira + " PRTPPROP=99 PROPBLOQUEIO=NAO"), DadosTeste.Saida(2));
            var bo = new BoProposta();

            Proposta proposta = bo.ConsultarProposta(7);
            Assert.Equal(TipoProposta.CartaoSaque, proposta.TipoProposta);
            // CLTPFJ F gives a natural person, and PBTPCONTA 1 gives a checking account.
            Assert.Equal(Tipos.TipoPessoa.tpFisica, proposta.TipoPessoa);
            Assert.Equal(Tipos.TipoConta.ContaCorrente, proposta.Beneficiario.TipoConta);
            Assert.Equal(TipoAutenticacaoFormalizacao.Token, proposta.TipoAutenticacaoFormalizacao);
            Assert.Equal(1030, proposta.PropostaParcelado.ValorFinanciado);
            Assert.Equal("M", proposta.ProdutoSeguro.Recorrencia);
            Assert.Equal(1030, bo.ConsultarPropostaCPF("1")[0].PropostaParcelado.ValorFinanciado);
            Assert.Equal(540, bo.ConsultarParcelas(7)[0].ValorParcela);
            // With the last argument true the instalments are loaded. No workflow history is
            // registered, so Situacao is empty.
            Proposta completa = bo.ConsultarProposta_Usuario(7, new Usuario { Login = "ana", CodigoUsuario = 1 }, true);
            Assert.Single(completa.Parcelas);
            Assert.Empty(completa.Situacao);
            // Only proposals not yet settled count in the workflow.
            Assert.Equal(new[] { 7 }, bo.ConsultarPropostaEsteira("1", "55", TipoSituacaoProposta.Total).Select(p => p.NumeroProposta));
            // PHTIPOCALCULOCONVENIO 2 reads as TipoCalculoConvenio.CCCB.
            Assert.Equal(TipoCalculoConvenio.CCCB, bo.ConsultarPropostaHistorico(7)[0].TipoCalculoConvenio);
            Assert.Equal(4, bo.ConsultarPropostaRiscoQtd("1"));
            PropostaCartao cartao = bo.ConsultarPropostaCartao("1")[0];
            Assert.Equal((5400, 1008.30), (cartao.ValorLimiteTotal, cartao.ValorLimiteCompra));
            Assert.Equal("7", bo.ConsultarAjudaProposta("ana", "1", "", "", "").Tables[0].Rows[0]["PRNRPROP"]);
            PropostasEsteira lista = bo.ConsultarEsteiraCartaoProposta("ana", Base, Base, 10, TipoProposta.CartaoSaque, 0, "", "", 0, 0, 0, 0, 0, "", "", "", "", Base, 0, 20);
            // An unknown proposal type shows as the undefined one.
            Assert.Equal(("Saque", true, "", false), (lista[0].TipoProposta, lista[0].PropostaBloqueada, lista[1].TipoProposta, lista[1].PropostaBloqueada));
            Assert.Equal(2, bo.ConsultarEsteiraCartaoQtdProposta("ana", Base, Base, 10, TipoProposta.CartaoSaque, 0, "", "", 0, 0, 0, 0, 0, "", "", "", "", Base));
            // These three procedures are not registered, so each read returns false or null.
            Assert.False(bo.ConsultarPropostasAndamento("1").ConsultaPropAndamento);
            Assert.False(bo.ConsultaPropostaIntegrada(7));
            Assert.Null(bo.ConsultarPropostaIdFormalizacao("F-9"));
            // The code written for D4Sign reads back as D4Sign.
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_V20", Tabela(LinhaProposta + " PRAUTENTICACAOFORMALIZACAO=D4SIGN"));
            Assert.Equal(TipoAutenticacaoFormalizacao.D4Sign, bo.ConsultarProposta(7).TipoAutenticacaoFormalizacao);
        }

        [Fact]
        public void Esteira_aprova_retorna_bloqueia_e_registra_observacoes()
        {
            using var dados = new DadosTeste();
            // Activity 2 of workflow 4, with APR in ETSITAPR.
            dados.Procedure("IXTEREN_SP_ESTEIRA_PROPOSTA_CONSULTAR_V11", Tabela("ETCODEST=4 ETNRATIV=2 ETDESCRICAO=Analise ETFASE=1 ETPROCESSO= ETTPACAO=A " +
                "ETNRAPR=3 ETNRAPRF=0 ETSITAPR=APR ETTPACAOREP=A ETNRREP=0 ETSITREP= ETTPACAOPEN=A ETNRPEN=0 ETSITPEN= ETCNSFASE=N ETCNSALC=N " +
                "ETAPRCNS=N ETRETFLUXO=False ETPROCESSAEMLOTE=False ETMAXHORAAPROVACAO=23:59 ETSCRIPTAPR= PSUSUCAD=1"));
            // Two workflow entries: sequence 1 in CAD, and sequence 2 in AND with P and R as its
            // pending and return actions.
            dados.Procedure("IXTEREN_SP_PROPOSTA_ESTEIRA_CONSULTAR_V6", Tabela(
                "PENRPROP=7 PENRSEQ=1 PESITPROP=CAD PEDTSIT=2026-01-05 PEUSUCAD=1 USLOGIN=ana PECODMOTI=0 MRDESCRICAO= PENRATIV=1 PEFASE=1 PEACAO=APR ETDESCRICAO=Cadastro ETRETFLUXO=True ETTPACAO=A ETTPACAOPEN=A ETTPACAOREP=A",
                "PENRPROP=7 PENRSEQ=2 PESITPROP=AND PEDTSIT=2026-01-06 PEUSUCAD=1 USLOGIN=ana PECODMOTI=0 MRDESCRICAO= PENRATIV=2 PEFASE=1 PEACAO=APR ETDESCRICAO=Analise ETRETFLUXO=False ETTPACAO=A ETTPACAOPEN=P ETTPACAOREP=R"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_OBSERVACAO_CONSULTAR", Tabela("OBNRPROP=7 OBNRSEQ=1 OBOBS=ok OBDTCAD=2026-01-06 OBUSUCAD=2 OBVISUOBS=2 USLOGIN=bia"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_BLOQUEIO_CONSULTAR", Tabela("PBNRPROP=7 PBCPF=1 PBLOGIN=ana PBDTBLOQ=2026-01-06 PBNRATIV=2 ETDESCRICAO=Analise"));
            var bo = new BoProposta();

            // A non-blank note is written first as an observation, then the approval entry
            // follows.
            bo.AprovarProposta(7, 2, new Usuario { CodigoUsuario = 2, Login = "bia" }, "conferido");
            bo.AprovarProposta(7, 2, new Usuario { CodigoUsuario = 2, Login = "bia" }, " ");
            // Pendente is written as PEN with motive 5.
            bo.IncluirEsteiraProposta(7, TipoSituacaoProposta.Pendente, 5, 2, 2, TipoAcaoEsteira.Pendenciar, ProcessoEsteira.NaoDefinido);
            bo.RetornarFluxoEsteira(7, 2, 2);
            bo.AprovarPropostaEsteira(7, 2);
            // true marks the observation internal and is written as 1, against the 0 of the
            // approval's note.
            bo.IncluirObservacaoProposta(7, "interna", 2, true);
            bo.IncluirBloqueioProposta(7, "1", "ana", 2);
            bo.ExcluirBloqueioProposta(7, "ana");

            string[] journal = dados.Journal();
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_OBSERVACAO_INCLUIR|7|conferido|2|0|", journal[0]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_ESTEIRA_INCLUIR_V6|7|APR|0|2|2|APR|", journal[1]);
            // A blank observation is not stored.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_ESTEIRA_INCLUIR_V6|7|APR|", journal[2]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_ESTEIRA_INCLUIR_V6|7|PEN|5|2|2|PEN|", journal[3]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_ESTEIRA_RETORNARFLUXO_V5|7|2|2|", journal[4]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_OBSERVACAO_INCLUIR|7|interna|2|1|", journal[6]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_BLOQUEIO_EXCLUIR_V2|7|ana", journal[8]);
            // Without the flag both entries come back; with it, the first entry is the AND one
            // with the P pending action.
            Assert.Equal(2, bo.ConsultarSituacaoProposta(7).Count);
            PropostaSituacao atual = bo.ConsultarSituacaoProposta(7, true)[0];
            Assert.Equal((TipoSituacaoProposta.Andamento, 'P'), (atual.SituacaoProposta, atual.Acoes.Pendencia));
            // OBVISUOBS 2 reads as an internal observation.
            Assert.True(bo.ConsultarObservacaoProposta(7, 2)[0].ObservacaoInterna);
            Assert.Equal("Analise", bo.ConsultarBloqueioProposta(7)[0].DescricaoAtividade);
        }

        [Fact]
        public void Documentos_formalizacao_e_assinaturas_da_proposta()
        {
            using var dados = new DadosTeste();
            string documento = "PDIDARQ=40 PDNRPROP=7 PDNOMEARQ=rg.pdf PDEXTENSAO=PDF PDTAMANHO=10 PDTIPODOC=2 PDDOCINT=N PDUSUCAD=ana PDDTCAD=2026-01-05 PDUSUALT=ana PDDTALT=2026-01-05";
            dados.Procedure("IXTEREN_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_V3", Tabela(documento));
            dados.Procedure("IXTEREN_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_TIPO_V4", Tabela(documento));
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_FORMALIZACAO_DOCUMENTOS_V1", Tabela("PFDOCUMENTKEY=k1 PFNOMEARQUIVO=ccb.pdf PFDATACADASTRO=2026-01-05 PFRECEBIDO=False"));
            dados.Procedure("IXTEREN_SP_PROP_UPD_RECEIVE_DOCS_FORMALIZACAO", Tabela("PFNRPROP=7 PFDOCUMENTKEY=k1 PFNOMEARQUIVO=ccb.pdf PFDATACADASTRO=2026-01-05 PFRECEBIDO=True"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_ASSINATURA_UNICO_CONSULTAR_V1", Tabela("AUNRPROP=7 AUNOMEARQUIVO=a.pdf AUTPDOC=8 AUORDEM=1", "AUNRPROP=7 AUNOMEARQUIVO=b.pdf AUTPDOC=13 AUORDEM=2"));
            var bo = new BoProposta();

            // The type is written as its code (6 for AssinaturaPessoalAutorizado, 2 for RG) and
            // the extension upper-cased, followed by the size, the user and the internal flag.
            bo.IncluirDocumento(7, "ass.jpg", TipoDocumento.AssinaturaPessoalAutorizado, "jpg", 10, 1);
            bo.IncluirDocumento(7, "rg.pdf", TipoDocumento.RG, "pdf", 10, 1);
            bo.ExcluirDocumento(40, 1);
            // The procedure takes the file name before the key.
            bo.GravaDocumentosFormalizacao(7, "k1", "ccb.pdf");
            bo.AtualizarRecebidosDocumentosFormalizacao(7);
            bo.LimparAssinaturasUnico(7);
            // CartaoBeneficioCCB goes as 8, the same code the product template row uses.
            bo.InserirAssinaturaUnico(7, "a.pdf", TipoDocumento.CartaoBeneficioCCB);

            string[] journal = dados.Journal();
            // Signature documents are internal, the others are not.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_DOCUMENTOS_INCLUIR_V3|7|ass.jpg|6|JPG|10|1|S|", journal[0]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_DOCUMENTOS_INCLUIR_V3|7|rg.pdf|2|PDF|10|1|N|", journal[1]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_INC_FORMALIZACAO_DOCS|7|ccb.pdf|k1", journal[3]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_ASSINATURA_UNICO_INCLUIR_V1|7|a.pdf|8", journal[6]);
            Assert.Equal(TipoDocumento.RG, bo.ConsultarDocumentosProposta(7)[0].TipoDocumento);
            Assert.Single(bo.ConsultarDocumentosProposta(7, TipoDocumento.RG));
            Assert.Equal("k1", bo.ConsultarDocumentosFormalizacao(7).DocumentosFormalizacao[0].Key);
            Assert.True(bo.ConsultarPropostaDocumentos("k1").DocumentosFormalizacao[0].Recebido);
            // AUTPDOC 8 and 13 read as these two types, in row order.
            Assert.Equal(new[] { TipoDocumento.CartaoBeneficioCCB, TipoDocumento.TermoCientificacaoCartao }, bo.ObterListaTiposDocumentoEnviadosAssinaturaUnico(7));
        }

        [Fact]
        public void Beneficiario_split_liberacao_transferencia_e_refin()
        {
            using var dados = new DadosTeste();
            // PBVALOR NULL reads as a value of 0.
            string beneficiario = "PBNRPROP=7 PBTPBNF=T PBNOMEBNF=Loja PBCGC=1 PBTPCONTA=2 PBNRBCO=001 PBNRAGE=1 PBDVAGE=0 PBNRCC=2 PBDVCC=3 PBNSU=N1 PBIDEXT=E1 PBTRANSACTION= PBDTLIB=2026-01-06 PBQTDRET=0 PBVALOR=NULL";
            dados.Procedure("IXTEREN_SP_PROPOSTA_CONSULTAR_PROPOSTA_BENEFICIARIO_V6", Tabela(beneficiario));
            dados.Procedure("IXTEREN_SP_PROPOSTA_BENEFICIARIO_CONSULTAR_NSU_V3", Tabela(beneficiario));
            dados.Procedure("IXTEREN_SP_PROPOSTA_SPLIT_CONSULTAR", Tabela("PSNRPROP=7 PSTPBNF=C PSNOMEBNF=Maria PSCGC=1 PSTPCONTA=1 PSNRBCO=001 PSNRAGE=1 PSDVAGE=0 PSNRCC=2 PSDVCC=3 PSVALOR=250"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_TRANSFER_CONSULTAR_V4", Tabela("PTNRPROP=7 PTNRLIB=1 PTNRBCO=341 PTNRCONTR=K1 PTVLRPMT=90 PTLNHDIG=123 PTDTVCTOBOL=2026-01-20 " +
                "PTVLRBOL=800 PTCODDESC= PTPRAZO=10 PTCODLIB=3 PTCCBCO= PTCCAGE= PTCCNRCC= PTCCDVCC= PTCODHISTLIB=4"));
            // The BACK database answers the history description and type for the transfer row.
            dados.Procedure("BACK", "BACK_SP_HISTORICOFINANCEIRO_CONSULTAR", Tabela("DESCRICAO=Quitação TIPOHISTORICOLIBERACAO=D"));
            var bo = new BoProposta();

            // Terceiro is written as T and ContaPoupanca as 2.
            bo.AlterarBeneficiarioProposta(7, Tipos.TipoBeneficiarioProposta.Terceiro, "Loja", "1", Tipos.TipoConta.ContaPoupanca, "001", "1", "2", "3");
            bo.AlterarBeneficiarioNSU(7, "N1", "T1", 1000);
            bo.AlterarBeneficiarioIdExt(7, "E1");
            // The final true is written as 1.
            bo.AlterarBeneficiarioDataLiberacao(7, "N1", "T1", Base, true);
            bo.AtualizarBeneficiarioLiberacao(7, Base, 1000);
            // Cliente is written as C and ContaCorrente as 1, ahead of the value 250.
            bo.IncluirPropostaSplit(7, Tipos.TipoBeneficiarioProposta.Cliente, "Maria", "1", Tipos.TipoConta.ContaCorrente, "001", "1", "2", "3", 250, 0);
            // Pendente is written as P, and in the update after it Finalizado is written as F.
            bo.IncluirPropostaLiberacao(1, 7, 1, "ana", 1000, StatusProcessamento.Pendente);
            bo.PropostaLiberacaoAtualizar(1, 7, StatusProcessamento.Finalizado, Base, 1000, "00", "ok");
            bo.IncluirPropostaDadosTransf(7, "341", "K1", 90, "123", Base, 800, "", 10, 3, "", "", "", "");
            bo.AlterarPropostaDadosTransf(7, 1, "341", "K1", 90, "123", Base, 800, "", 10, 3, "", "", "", "");
            bo.ExcluirPropostaDadosTransf(7);
            // One refin line, then one line per instalment in the list, here one for contract K2
            // instalment 7.
            bo.IncluirPropostaDadosRefin(7, "3", "1", "55", "K2", 500, 50, 10, 4, 1, 3,
                new PropostaRefinParcelas { new PropostaRefinParcela { NumeroContrato = "K2", NumeroParcela = 7, ValorParcela = 50, SaldoParcela = 48, DataDeVencimento = Base } }, "X2", false);

            string[] journal = dados.Journal();
            Assert.Equal("IXTEREN_SP_PROPOSTA_BENEFICIARIO_ALTERAR_V3|7|T|Loja|1|2|001|1|2|3", journal[0]);
            Assert.EndsWith("|1", journal[3]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_SPLIT_INCLUIR_V4|7|C|Maria|1|1|001|1|2|3|250|0", journal[5]);
            Assert.EndsWith("|ana|1000|P", journal[6]);
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_LIBERACAO_ATUALIZAR|1|7|F|", journal[7]);
            Assert.Equal("IXTEREN_SP_CARTAO_RPOPOSTA_REFIN_INC_V4|7|3|1|55|K2|500|50|10|4|1|3|X2|False", journal[11]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_REFIN_PARCELAS_INCLUIR_V2|7|K2|7|50|48|2026-01-05T00:00:00|0|0", journal[12]);
            var beneficiarioLido = (PropostaBeneficiario)bo.ConsultarBeneficiarioProposta(7);
            Assert.Equal((Tipos.TipoBeneficiarioProposta.Terceiro, Tipos.TipoConta.ContaPoupanca, 0.0), (beneficiarioLido.TipoBeneficiario, beneficiarioLido.TipoConta, beneficiarioLido.Valor));
            Assert.Equal(7, bo.ConsultarBeneficiarioPropostaNSU("N1").NumeroProposta);
            Assert.Equal(250, bo.ConsultarPropostaSplit(7)[0].Valor);
            // The history code of the row names the back office's history entry.
            PropostaTransfer transfer = bo.ConsultarPropostaDadosTransf(7)[0];
            Assert.Equal(("D", "Quitação", 3), (transfer.TipoHistoricoLiberacao, transfer.DescricaoHistoricoLiberacao, transfer.CodigoHistoricoLiberacao));
        }

        [Fact]
        public void Cartao_Dock_e_conta_Aarin()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROPOSTA_CARTAO_DOCK_CONSULTAR_V1", Tabela("PCDNRPROP=7 PCDIDCLIENTEDOCK=c1 PCDIDCONTADOCK=a1 PCDIDCARTAODOCK=9 PCDNRCARTAODOCK=5555 PCDDTVALIDCARTAODOCK=2030-01-31 PCDSITCARTAODOCK=1"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_AARIN_CONSULTAR_ID_V1", Tabela("PANRPROP=7 PAPERSONID=p1 PASTATUS=ATIVA PACONTAID=i1"));
            dados.Procedure("IXTEREN_SP_PROPOSTA_AARIN_CONSULTAR_V1", Tabela("PANRPROP=7 PAACCOUNTID=a1"));
            var bo = new BoProposta();

            bo.IncluirPropostaCartaoDock(new PropostaCartaoDock { NumeroProposta = 7, IdClienteDock = "c1", IdContaDock = "a1", IdCartaoDock = 9, NumeroCartaoDock = "5555", DataValidadeCartaoDock = Base });
            // CartaoCriado is written as 7 and SituacaoCartaoDock.Normal as 1.
            bo.AtualizarPropostaCartaoDock(7, "5555", Base, SituacaoProcessoDock.CartaoCriado, SituacaoCartaoDock.Normal);
            bo.AtualizarPropostaCartaoContaDock(7, "a2");
            bo.GravarDadosAarin(7, "p1", "pr1", "PF", "CRIADA", Base, "i1");
            bo.AtualizarDadosAarin(7, "a1", Base, Base, Base, "t1", "ATIVA", "0001", "123", "R", "999");
            bo.AtualizarStatusContaAarin(7, "a1", "p1", "t1", "BLOQUEADA");
            bo.GravarDadosPagtoAarin(7, "b1", "bt", "id", Base, "341", "Banco", "Loja", "1", 0, 0, 0, 0, 0, 100, 100, "123", "PAGO", Base, "", "");
            bo.AtualizarDadosPagtoAarin(7, "bol", "PAGO", "b1", "bt", "", "", "Loja", "1", "Maria", "1", Base, 100, 100, 0, 0, 0, 0, 100, "t1", "123", "", "Banco", 100, 100, Base, Base, Base, "", "", "P1");

            string[] journal = dados.Journal();
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_CARTAO_DOCK_INCLUIR_V3|7|c1|a1|9|5555|", journal[0]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_CARTAO_DOCK_ATUALIZAR_V1|7|5555|2026-01-05T00:00:00|7|1", journal[1]);
            Assert.Equal("IXTEREN_SP_PROPOSTA_CARTAO_CONTA_DOCK_ATUALIZAR_V1|7|a2", journal[2]);
            // The account update follows the procedure's order: status before the account id.
            Assert.StartsWith("IXTEREN_SP_PROPOSTA_AARIN_ATUALIZAR_V1|7|ATIVA|a1|", journal[4]);
            // Eight calls, eight lines.
            Assert.Equal(8, journal.Length);
            Assert.Equal(SituacaoCartaoDock.Normal, bo.ConsultarPropostaCartaoDock(7).SituacaoCartaoDock);
            // The row has no process column, so the process situation reads as NaoIniciado, while
            // PCDSITCARTAODOCK 1 gives Normal.
            Assert.Equal(SituacaoProcessoDock.NaoIniciado, bo.ConsultarPropostaCartaoDock(7).SituacaoProcessoDock);
            Assert.Equal(("p1", "i1"), (bo.ConsultarPropostaAarinPorIdInterno("i1").IdPessoa, bo.ConsultarPropostaAarinPorIdInterno("i1").IdInterno));
            Assert.Equal("a1", bo.ConsultarPropostaAarin(7).Tables[0].Rows[0]["PAACCOUNTID"]);
        }
    }
}
