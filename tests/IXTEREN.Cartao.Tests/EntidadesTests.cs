/*
 * Tests that domain types and mappers in the card module turn their inputs into the expected
 * values. The inputs are origins and their DTOs, first due dates, employer and promoter lists,
 * saved queue filters, the simulation request, signed-document matching and a response's text
 * form. Each test builds its objects in memory and calls static helpers or extension methods
 * directly, so no stored procedure is involved.
 */
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.DML;
using IXTEREN.Cartao.Mappers;
using IXTEREN.Padrao.DTOs;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.Tests
{
    public class EntidadesTests
    {
        [Fact]
        public void OrigemMapper_converte_nos_dois_sentidos_e_trata_nulo()
        {
            var promotora = new Origem("000123", "Promotora Alfa", TiposAcesso.TipoOrigem.Promotora);

            OrigemDTO dto = promotora.ToDto();
            Origem volta = dto.ToDomain(TiposAcesso.TipoOrigem.Promotora);

            Assert.Equal(("000123", "Promotora Alfa"), (dto.Codigo, dto.Descricao));
            Assert.Equal(("000123", "Promotora Alfa", TiposAcesso.TipoOrigem.Promotora), (volta.Codigo, volta.Descricao, volta.TipoOrigem));
            // The mappers are called on null receivers and give an empty origin, code "0" and
            // description "", instead of throwing.
            Assert.Equal(("0", ""), (((Origem)null).ToDto().Codigo, ((Origem)null).ToDto().Descricao));
            Assert.Equal("0", ((OrigemDTO)null).ToDomain(TiposAcesso.TipoOrigem.Loja).Codigo);
        }

        [Fact]
        public void DataPrimeiroVencimento_respeita_corte_carencia_e_fim_do_mes()
        {
            // Cut-off on the 15th, one month of grace and due day 31, so the month's length
            // decides the day.
            var empregador = new Empregador { DiaCorte = 15, FaixaDeCarencia = 1, DiaVencimento = 31 };

            // After the cut-off: one month more; April has 30 days.
            Assert.Equal(new DateTime(2024, 4, 30), empregador.DataPrimeiroVencimentoCalculada(new DateTime(2024, 1, 20)));
            // On the cut-off day it still counts as inside; February 2024 has 29 days.
            Assert.Equal(new DateTime(2024, 3, 31), empregador.DataPrimeiroVencimentoCalculada(new DateTime(2024, 1, 15)));
            empregador.FaixaDeCarencia = 0;
            empregador.DiaVencimento = 10;
            // With no grace and a date before the cut-off, the due date falls in the following
            // month: 5 Jan gives 10 Feb. Counting from that base, 15 Jan adds the grace month to
            // reach March 31, and 20 Jan adds one more month for passing the cut-off, so 31 is
            // clamped to April 30.
            Assert.Equal(new DateTime(2024, 2, 10), empregador.DataPrimeiroVencimentoCalculada(new DateTime(2024, 1, 5)));
        }

        [Fact]
        public void Listas_de_empregadores_e_promotoras_viram_origens()
        {
            var empregador = new Empregador { Codigo = "10", NomeEmpregador = "Prefeitura" };
            var promotora = new Promotora { Codigo = "20", NomePromotora = "Alfa" };

            List<Origem> origensEmpregador = new Empregadores { empregador }.EmpregadoresToOrigens();
            List<Origem> origensPromotora = new Promotoras(new List<Promotora> { promotora }).PromotorasToOrigens();

            // Assert.Same shows the list holds the employer object itself as an Origem, and its
            // description is taken from NomeEmpregador.
            Assert.Same(empregador, Assert.Single(origensEmpregador));
            Assert.Equal("Prefeitura", origensEmpregador[0].Descricao);
            Assert.Same(promotora, Assert.Single(origensPromotora));
            // CodigoEDescricao joins code and name with " - ": "20" and "Alfa" give "20 - Alfa".
            Assert.Equal("20 - Alfa", origensPromotora[0].CodigoEDescricao);
        }

        [Fact]
        public void FiltroEsteiraEquivalencia_compara_titulo_e_selecao_ignorando_um_codigo()
        {
            var filtros = new List<Filtro>
            {
                new Filtro { Codigo = 1, Titulo = "Pendentes", Filtros = "{\"situacao\":\"PEN;APR\",\"total_registros\":10}" },
                new Filtro { Codigo = 2, Titulo = " pendentes ", Filtros = "{\"fase\":\"2\"}" },
            };

            // Titles are compared trimmed and without case, so " pendentes " matches "PENDENTES";
            // filter 1 would match too but is skipped by codigoIgnorar.
            Assert.Same(filtros[1], FiltroEsteiraEquivalencia.EncontrarMesmoTitulo(filtros, "PENDENTES", codigoIgnorar: 1));
            Assert.Null(FiltroEsteiraEquivalencia.EncontrarMesmoTitulo(filtros, "  "));
            // Both filters are matched as sets. The ';' lists are split, trimmed and stripped of
            // "0" entries, and order is ignored, so " APR; PEN;0" equals "PEN;APR". A fase of "0"
            // matches a filter with no fase, and total_registros is not compared.
            Assert.Same(filtros[0], FiltroEsteiraEquivalencia.EncontrarMesmaSelecao(filtros, "{\"situacao\":\" APR; PEN;0\",\"fase\":\"0\"}"));
            Assert.Null(FiltroEsteiraEquivalencia.EncontrarMesmaSelecao(filtros, "{\"situacao\":\"APR;PEN\"}", codigoIgnorar: 1));
            // Values keep their case: "Abc" and "abc" are different selections.
            Assert.False(FiltroEsteiraEquivalencia.MesmaSelecao("{\"fase\":\"Abc\"}", "{\"fase\":\"abc\"}"));
            // Text that is not JSON, compared with null, gives true rather than an exception.
            Assert.True(FiltroEsteiraEquivalencia.MesmaSelecao("não é json", null));
        }

        [Fact]
        public void PBONERequestSimulacaoProposta_Criar_monta_a_requisicao_e_recusa_convenio_invalido()
        {
            var produto = new Produto { CodigoConvenio = "321", ValorTC = 2.5, TipoValorTC = TiposCartao.TipoValor.Percentual };

            // The arguments are contract date, first due date, 12 installments, 1.8, a contract
            // value of 1000, an installment value of 0, and the product.
            var requisicao = PBONERequestSimulacaoProposta.Criar(new DateTime(2024, 1, 5), new DateTime(2024, 2, 10), 12, 1.8, 1000, 0, produto);

            // The convenio code is parsed to the integer 321 and dates are written as yyyyMMdd: 5
            // Jan 2024 becomes "20240105".
            Assert.Equal((321, "20240105", "20240210", 12), (requisicao.cdProd, requisicao.dtContra, requisicao.dtVct1Ap, requisicao.qtPrest));
            Assert.Equal(1000, requisicao.vlContra);
            // An installment value of 0 is sent as null.
            Assert.Null(requisicao.vlPrest);
            // For a percentage fee, the fee is ValorTC percent of the contract value: 2.5% of 1000
            // = 25.
            Assert.Equal(25, requisicao.vlTac);
            produto.TipoValorTC = TiposCartao.TipoValor.Fixo;
            Assert.Equal(2.5, PBONERequestSimulacaoProposta.Criar(DateTime.Today, DateTime.Today, 1, 1, 1000, 0, produto).vlTac);
            // A convenio code that does not parse as a number ("A1") is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => PBONERequestSimulacaoProposta.Criar(DateTime.Today, DateTime.Today, 1, 1, 1, 0, new Produto { CodigoConvenio = "A1" }));
            Assert.Throws<ArgumentNullException>(() => PBONERequestSimulacaoProposta.Criar(DateTime.Today, DateTime.Today, 1, 1, 1, 0, null));
        }

        [Fact]
        public void UnicoDocumentoAssinadoMapper_resolve_por_nome_palavra_chave_e_ordem()
        {
            var enviados = new List<PropostaAssinaturaUnico>
            {
                new PropostaAssinaturaUnico { Ordem = 1, NomeArquivo = "Termo de Adesão.pdf", TipoDocumento = TipoDocumento.TermoAutorizacaoCartaoDigital },
                new PropostaAssinaturaUnico { Ordem = 2, NomeArquivo = "Contrato.pdf", TipoDocumento = TipoDocumento.CartaoBeneficioCCB },
                new PropostaAssinaturaUnico { Ordem = 3, NomeArquivo = "Autorizacao.pdf", TipoDocumento = TipoDocumento.TermoCientificacaoCartao },
            };
            // One set is passed to the calls, so order positions claimed earlier affect later
            // resolutions.
            var usadas = new HashSet<int>();

            // Names match ignoring the extension, case and accents: "Termo de Adesão.pdf" equals
            // "TERMO DE ADESAO".
            Assert.True(UnicoDocumentoAssinadoMapper.NomesEquivalentes("Termo de Adesão.pdf", "TERMO DE ADESAO"));
            Assert.Equal(TipoDocumento.TermoAutorizacaoCartaoDigital, UnicoDocumentoAssinadoMapper.Resolver("termo de adesao", 5, enviados, usadas));
            // No file name contains "CCB", yet the contract typed CartaoBeneficioCCB is found, so
            // the word is matched as a keyword.
            Assert.Equal(TipoDocumento.CartaoBeneficioCCB, UnicoDocumentoAssinadoMapper.Resolver("CCB", 5, enviados, usadas));
            // With no name, the zero-based position 2 picks the third entry, Ordem 3.
            Assert.Equal(TipoDocumento.TermoCientificacaoCartao, UnicoDocumentoAssinadoMapper.Resolver(null, 2, enviados, usadas));
            // Position 9 is past the three documents, so the type stays NaoDefinido.
            Assert.Equal(TipoDocumento.NaoDefinido, UnicoDocumentoAssinadoMapper.Resolver(null, 9, enviados, usadas));
            // An unnamed document whose position was already matched by name takes the first free one.
            Assert.Equal(TipoDocumento.CartaoBeneficioCCB, UnicoDocumentoAssinadoMapper.Resolver(null, 0, enviados, new HashSet<int> { 1 }));
        }

        [Fact]
        public void UnicoFlowResponse_ToString_mostra_so_a_referencia()
        {
            // The response's text form leaves out the process Id and shows only the client
            // reference.
            var resposta = new UnicoFlowResponseGetProcess { clientReferenceId = "ref-9", Process = new UnicoFlowGetProcessDetails { Id = "segredo" } };

            Assert.Equal("[clientReferenceId=ref-9]", resposta.ToString());
        }
    }
}
