/*
 * Checks the financing-table operations of BoTabFin: reads, inserts, status changes, promoter and
 * employer lists, paged lists and simulation queries. Each test registers result tables per
 * procedure name with dados.Procedure, calls the business object, then compares its return values
 * and the recorded call lines from dados.Journal(), which are the procedure name and parameters
 * joined by '|'. A read whose procedure has no registered result comes back null, so several tests
 * assert null first and register afterwards. The write tests also assert that a failing call adds
 * no journal lines.
 */
using System.Data;
using System.Text.RegularExpressions;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.Tests
{
#pragma warning disable CS0618 // SincronizarTabelaFinanciamento is obsolete but still offered
    public class TabFinTests
    {
        /// <summary>
        /// Column names of the table result set; the positions must line up with the values built
        /// by Tabela(pID), since rows are matched by index.
        /// </summary>
        private static readonly string[] ColunasTabela = { "TFIDTAB", "TFCODTAB", "TFNOMETAB", "TFATIVO", "TFDTCAD", "TFUSUCAD", "TFDTVIGINI", "TFDTVIGFIM", "TFNRCESS", "TFOBSERVACAO" };
        /// <summary>
        /// Columns of the rate result set, in the same order as the Taxa row.
        /// </summary>
        private static readonly string[] ColunasTaxa = { "TTPRZINI", "TTPRZFIM", "TTTAXA", "TTVLRMINSAQ", "TTTXCESS", "TTTXCESS2", "TTPERCCMSS" };
        /// <summary>
        /// Columns of the product result set, in the same order as the Produto row.
        /// </summary>
        private static readonly string[] ColunasProduto = { "TPTPPROP", "TPCODPROD", "PRNOMEPROD", "TPTPFORMALIZ", "TPPERCMINLIB", "TPVLRMINLIB", "TPQTDPARCPG", "TPPAGBOLETO", "PRTPPROD" };

        /// <summary>
        /// Builds one table row: for pID 3 it gives ID 3, code "T3", name "Tabela 3", situation
        /// "S", which the first test expects to read as TipoSituacao.Ativo.
        /// </summary>
        private static object[] Tabela(int pID) => new object[] { pID, "T" + pID, "Tabela " + pID, "S", new DateTime(2024, 1, 2), "op", new DateTime(2024, 1, 1), new DateTime(2030, 1, 1), "C1", "" };
        /// <summary>
        /// One rate row: term 12 to 24, rate 1.5, minimum withdrawal 100.0; the simulation test
        /// expects PrazoFIM 24 from it.
        /// </summary>
        private static readonly object[] Taxa = { 12, 24, 1.5, 100.0, 2.0, 0.0, 3.0 };
        /// <summary>
        /// One product row: the first test expects 2 to read as CartaoMaisSaqueRotativo, "D" as
        /// Digital, "P" as "Promotora" and the last column's 1 as CartaoConsignado.
        /// </summary>
        private static readonly object[] Produto = { 2, 5, "Cartao", "D", 10.0, 50.0, 2, "P", 1 };

        private static DataTable Tabelas(string[] pColunas, params object[][] pLinhas) => DadosTeste.Tabela(pColunas, pLinhas);

        [Fact]
        public void ConsultarTabelaFinanciamento_le_a_tabela_com_taxas_produtos_promotoras_e_empregadores()
        {
            using var dados = new DadosTeste();
            var bo = new BoTabFin();
            // The ID query returns five result sets in order: table, rates, products, promoters
            // and employers. The promoter set has no rows, and the test expects a null Promotoras
            // list rather than an empty one.
            dados.Procedure("IXTEREN_SP_TABFIN_CONSULTAR_ID_V6", Tabelas(ColunasTabela, Tabela(3)), Tabelas(ColunasTaxa, Taxa), Tabelas(ColunasProduto, Produto),
                Tabelas(new[] { "TPRIDTAB", "TPRCODPROM" }), Tabelas(new[] { "TEIDTAB", "TECODEMPR" }, new object[] { 3, 7 }));
            dados.Procedure("IXTEREN_SP_TABELAFINANC_CONSULTA_DESCRICAO", Tabelas(new[] { "TFNOMETAB" }, new object[] { "Tabela 3" }));

            TabFin tabela = bo.ConsultarTabelaFinanciamento_ID(3);
            Assert.Equal("T3", tabela.CodigoTabela);
            Assert.Equal(TipoSituacao.Ativo, tabela.StatusCadastro);
            Assert.Equal(1.5, tabela.TaxasPrazos.Single().Taxa);
            Assert.Equal(TipoProposta.CartaoMaisSaqueRotativo, tabela.Produtos.Single().TipoProposta);
            Assert.Equal(TipoFormalizacao.Digital, tabela.Produtos.Single().TipoFormalizacao);
            Assert.Equal("Promotora", tabela.Produtos.Single().PagamentoBoleto);
            Assert.Equal(TipoProduto.CartaoConsignado, tabela.Produtos.Single().TipoProduto);
            Assert.Null(tabela.Promotoras);
            Assert.Equal(7, tabela.Empregadores.Single().CodigoEmpregador);
            Assert.Equal("Tabela 3", bo.ConsultarDescricaoTabela(3));

            // Nothing is registered yet for the code and unfiltered-list procedures, so both reads
            // give null; the same reads succeed after the registrations below.
            Assert.Null(bo.ConsultarTabelaFinanciamento_Codigo("T4"));
            Assert.Null(bo.ConsultarListaTabsFin());
            dados.Procedure("IXTEREN_SP_TABFIN_CONSULTAR_CODIGO_V3", Tabelas(ColunasTabela, Tabela(4)));
            dados.Procedure("IXTEREN_SP_TABFIN_LISTA_SEMFILTRO_V3", Tabelas(ColunasTabela, Tabela(3), Tabela(4)));
            Assert.Equal(4, bo.ConsultarTabelaFinanciamento_Codigo("T4").IDTabela);
            Assert.Equal(2, bo.ConsultarListaTabsFin().Count);
        }

        [Fact]
        public void IncluirTabelaFinanciamento_grava_taxas_e_produtos_na_tabela_nova_ou_nada()
        {
            using var dados = new DadosTeste();
            var bo = new BoTabFin();
            // The insert procedure returns the new ID 9, and every child-table call that follows
            // is keyed by it.
            dados.Procedure("IXTEREN_SP_TABFIN_INCLUIR_V4", Tabelas(new[] { "TFIDTAB" }, new object[] { 9 }));
            var taxas = new List<TabFinTaxas> { new TabFinTaxas { PrazoINI = 12, PrazoFIM = 24, Taxa = 1.5, VlrMinSaque = 100 } };
            var produtos = new List<TabFinProduto> { new TabFinProduto { TipoProposta = TipoProposta.CartaoMaisSaqueRotativo, CodigoProduto = 5,
                TipoFormalizacao = TipoFormalizacao.Digital, PagamentoBoleto = "Matriz", QuantidadeParcelasPagas = 2 } };

            bo.IncluirTabelaFinanciamento(3, "T9", "Tabela 9", new DateTime(2024, 1, 1), new DateTime(2030, 1, 1), "obs", "C1", taxas, produtos, "op");

            string[] journal = dados.Journal();
            // Only the prefix is compared, so whatever follows the user "op" is not pinned. The
            // dates are written as ISO timestamps.
            Assert.StartsWith("IXTEREN_SP_TABFIN_INCLUIR_V4|3|T9|Tabela 9|1|2024-01-01T00:00:00|2030-01-01T00:00:00|obs|C1|op|", journal[0]);
            // Rates and products are each deleted and then reinserted under ID 9. In the product
            // line, TipoProposta is written as 2, Digital as "D" and "Matriz" as "M", and unset
            // numeric fields show as 0.
            Assert.Equal(new[]
            {
                "IXTEREN_SP_TABFIN_TAXAS_EXCLUIR|9",
                "IXTEREN_SP_TABFIN_TAXAS_INCLUIR_V4|9|12|24|1.5|100|0|0|0",
                "IXTEREN_SP_TABFIN_PRODUTOS_EXCLUIR|9",
                "IXTEREN_SP_TABFIN_PRODUTOS_INCLUIR_V3|9|2|5|D|0|0|M|2"
            }, journal.Skip(1));

            // A null product list makes the call throw with the inclusion error prefix. The
            // journal still has only the five lines of the first insert, so the failed insert
            // recorded no call, not even the main one.
            var erro = Assert.Throws<Exception>(() => bo.IncluirTabelaFinanciamento(3, "T9", "Tabela 9", DateTime.Today, DateTime.Today, null, null, taxas, null, "op"));
            Assert.StartsWith("Erro na inclusão da Tabela de Financiamento: ", erro.Message);
            Assert.Equal(5, dados.Journal().Length);
        }

        [Fact]
        public void Status_e_listas_de_promotoras_e_empregadores_levam_o_registro_da_rotina()
        {
            using var dados = new DadosTeste();
            var bo = new BoTabFin();
            // This registration is for the "ACESSO" connection: its transaction procedure returns
            // ID 77, and every write below passes 77 as its last parameter.
            dados.Procedure("ACESSO", "ACESSO_SP_EXTRATO_TRANSACAO_INCLUIR", Tabelas(new[] { "ID" }, new object[] { 77 }));
            dados.Procedure("IXTEREN_SP_TABFIN_PROMOTORAS_CONSULTAR_V5",
                Tabelas(new[] { "TPRIDTAB", "TPRCODPROM", "TFCODTAB", "TFNOMETAB", "PRNOMEPROM" }, new object[] { 3, 4, "T3", "Tabela 3", "Promo" }));
            dados.Procedure("IXTEREN_SP_TABFIN_EMPREGADORES_CONSULTAR",
                Tabelas(new[] { "TEIDTAB", "TECODEMPR", "TFNOMETAB", "EMNOMEEMP" }, new object[] { 3, 7, "Tabela 3", "Prefeitura" }));

            Assert.Equal("Promo", bo.ConsultarTabelaFinanciamentoPromotoras("T", 3).Single().NomePromotora);
            Assert.Equal("Prefeitura", bo.ConsultarTabelaFinanciamentoEmpregadores("T", 3).Single().NomeEmpregador);

            // Inativo is written as "N" and the null argument as NULL.
            bo.AlterarStatusTabelaFinanciamento(3, TipoSituacao.Inativo, "op", new DateTime(2026, 5, 1), null, "10.0.0.1", 9);
            bo.AtualizarListaPromotoras(3, new List<TabFinPromotoras> { new TabFinPromotoras { CodigoPromotora = 4 } }, "10.0.0.1", 9);
            bo.AtualizarListaEmpregadores(3, new List<TabFinEmpregadores> { new TabFinEmpregadores { CodigoEmpregador = 7 } }, "10.0.0.1", 9);

            // The pattern strips a trailing ISO timestamp from each line so the comparison does
            // not depend on the time of the run. For the status line it removes only the final
            // stamp and keeps 2026-05-01, which is followed by NULL and 77.
            Assert.Equal(new[]
            {
                "IXTEREN_SP_TABFIN_ALTERAR_STATUS_V6|3|N|op|2026-05-01T00:00:00|NULL|77",
                "IXTEREN_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2|3|0|77",
                "IXTEREN_SP_TABFIN_PROMOTORAS_INCLUIR|3|4",
                "IXTEREN_SP_TABFIN_EMPREGADORES_EXCLUIR_EMPREGADORES_V2|3|0|77",
                "IXTEREN_SP_TABFIN_EMPREGADORES_INCLUIR|3|7"
            }, dados.Journal().Select(l => Regex.Replace(l, @"\|\d{4}-\d\d-\d\dT[\d:]{8}$", "")));
                        // There are three ACESSO entries, one for each write in call order, and
                        // their fifth fields are 3, 3 and 4.
                        Assert.Equal(new[] { "3", "3", "4" }, dados.Journal("ACESSO").Select(l => l.Split('|')[4]));

            // A null list throws before anything is written. The journal count of 5 after both
            // failures shows that neither the delete nor any insert was recorded.
            var erro = Assert.Throws<Exception>(() => bo.AtualizarListaPromotoras(3, null, "10.0.0.1", 9));
            Assert.StartsWith("Erro na atualização das Promotoras: ", erro.Message);
            Assert.Throws<Exception>(() => bo.AtualizarListaEmpregadores(3, null, "10.0.0.1", 9));
            Assert.Equal(5, dados.Journal().Length);
        }

        [Fact]
        public void ListaPaginada_devolve_a_pagina_e_a_quantidade()
        {
            using var dados = new DadosTeste();
            var bo = new BoTabFin();

            // No page procedure is registered yet, so the paged list is null.
            Assert.Null(bo.ConsultarTabFin_ListaPaginada("", "", 0, 0, TipoSituacao.Todos, TipoProposta.NaoDefinido, 1, 10, "TFCODTAB", "ASC"));
            // One procedure serves both calls: Saida(12) supplies the output value read as the
            // total count, and the two rows form the page.
            dados.Procedure("IXTEREN_SP_TABFIN_LISTA_PAG_V8", Tabelas(ColunasTabela, Tabela(3), Tabela(4)), DadosTeste.Saida(12));
            Assert.Equal(12, bo.ConsultarTabFin_QtdListaPaginada("", "", 0, 0, TipoSituacao.Todos, TipoProposta.NaoDefinido, "TFCODTAB", "ASC"));
            Assert.Equal(new[] { 3, 4 }, bo.ConsultarTabFin_ListaPaginada("", "", 0, 0, TipoSituacao.Todos, TipoProposta.NaoDefinido, 1, 10, "TFCODTAB", "ASC").Select(t => t.IDTabela));
        }

        [Fact]
        public void Tabelas_do_convenio_trazem_taxa_e_produto_conforme_a_consulta()
        {
            using var dados = new DadosTeste();
            var bo = new BoTabFin();
            // The simulation result set carries table, rate and product columns side by side in
            // one row, so each row yields one TabFin with one rate and one product.
            string[] colunasSimulacao = ColunasTabela.Concat(ColunasTaxa).Concat(ColunasProduto).ToArray();
            object[] linhaSimulacao = Tabela(3).Concat(Taxa).Concat(Produto).ToArray();
            dados.Procedure("IXTEREN_SP_TABFIN_CONSULTA_V2", Tabelas(ColunasTabela, Tabela(3)));
            dados.Procedure("IXTEREN_SP_TABFIN_SIMULACAO_CONSIGNADO_V2", Tabelas(ColunasTabela, Tabela(4)));
            dados.Procedure("IXTEREN_SP_TABFIN_SIMULACAO_CONSULTA_V6", Tabelas(colunasSimulacao, linhaSimulacao, linhaSimulacao));
            dados.Procedure("IXTEREN_SP_TABFIN_SIMULACAO_CONSULTA_DISPONIVEIS_V2", Tabelas(colunasSimulacao, linhaSimulacao));
            dados.Procedure("IXTEREN_SP_TABFIN_DATASET_CSV_V4", Tabelas(new[] { "TFCODTAB" }, new object[] { "T3" }));

            // CONSULTA_V2 returns only table columns, and the resulting table has null
            // TaxasPrazos.
            Assert.Null(bo.ConsultarTabelasFinanciamento(2, "000004", 7).Single().TaxasPrazos);
            Assert.Equal(4, bo.ConsultarTabelasFinanciamentoConsignado("000004", 7, 2, 1).Single().IDTabela);
            TabsFin simulacao = bo.ConsultarTabelasFinanciamento("000004", 7, 2, 1, 24);
            // Two simulation rows give two tables, as checked through indexes 0 and 1.
            Assert.Equal(2, simulacao.Count);
            Assert.Equal(24, simulacao[0].TaxasPrazos.Single().PrazoFIM);
            Assert.Equal(5, simulacao[1].Produtos.Single().CodigoProduto);
            TabFin disponivel = bo.ConsultarTabelasFinanciamentoDisponiveis(4, 7).Single();
            // The available-tables row includes rate columns, yet TaxasPrazos stays null while
            // Produtos is filled.
            Assert.Null(disponivel.TaxasPrazos);
            Assert.Equal("Cartao", disponivel.Produtos.Single().NomeProduto);
            Assert.Equal("T3", bo.GetDataSetToCSV("op").Tables[0].Rows[0]["TFCODTAB"]);

            bo.SincronizarTabelaFinanciamento(3, "op");
            // The obsolete sync writes exactly one call; only its prefix up to the user is
            // compared.
            Assert.StartsWith("IXTEREN_SP_TABFIN_SINCRONIZAR_V3|3|op|", dados.Journal().Single());
        }
    }
#pragma warning restore CS0618
}
