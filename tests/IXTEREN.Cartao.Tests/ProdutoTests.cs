/*
 * Checks the product business object against canned procedure results held by DadosTeste. Each
 * test registers the result sets a procedure name returns, calls BoProduto, and then asserts
 * either on the objects read back or on the journal of procedure calls, whose parameters are
 * joined by '|'. Row values line up by position with ColunasProduto, so Produtos can build full
 * product rows from just a code and a name. The write test shows the order of the writes: the
 * product row, then its card row when there is one, then for each list a delete by product code
 * followed by one insert per item.
 */
using System.Data;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.Tests
{
    public class ProdutoTests
    {
        /// <summary>
        /// Column order of a full product row. Each array built in Produtos must match it position
        /// by position, 42 values for 42 names, or a value lands in the wrong column.
        /// </summary>
        private static readonly string[] ColunasProduto =
        {
            "PRCODPROD", "PRNOMEPROD", "PRIDEXT", "PRTPPROD", "PRHRCORTE", "PRIDADEMIN", "PRIDADEMAX", "PRVLROPERMIN", "PRCODMD",
            "PRCODEST", "EMNOMEEST", "PRQTDOPER", "PRTPQTDOPER", "PRTPCALCSIMU", "PRTPIOC", "PRFINIOC", "PRPREFIXOPER", "PRPICTOPER",
            "PRCALCDVOPER", "PRTPCALCSAQ", "PRTPIDADE", "PRVALBCODIG", "PRTPVLRTC", "PRVLRTC", "PRTPVLRSEG", "PRVLRSEG", "PRVLRLIMSEG",
            "PRIDCMPOBRIG", "PRIDDOCOBRIG", "PRIDFORM", "PRISENTASEG", "PRVLRPREMIO", "PRSEGUROQTDPARC", "PRSEGUROVALOR",
            "PRSEGUROABATIMENTO", "PRSEGURORECORRENCIA", "PRSEGUROISENTA", "PRCODMDSEG", "PRCODMDSEGPREST", "PRCODCONV", "PRDIASPAGTO",
            "PRTIPOCALCULOCONVENIO"
        };

        /// <summary>
        /// Product rows as the product procedures return them.
        /// </summary>
        private static DataTable Produtos(params (int Codigo, string Nome)[] pProdutos)
        {
            // Fixed values are chosen so each enum and flag maps to something the first test
            // checks: BPO in PRTPCALCSIMU, 1 in PRTPIOC, S in PRFINIOC, R in PRTPCALCSAQ and P in
            // PRTPVLRTC. The two trailing nulls, PRDIASPAGTO and PRTIPOCALCULOCONVENIO, read back
            // as 0 days and the Padrao convention type.
            return DadosTeste.Tabela(ColunasProduto, pProdutos.Select(p => new object[]
            {
                p.Codigo, p.Nome, "EXT", 1, "18:00", 18, 75, 100.0, 2, 3, "Esteira", 1, 2, "BPO", 1, "S", "CC", "999", "N", "R", "V", "N",
                "P", 2.5, "F", 10.0, 5000.0, 4, 5, 6, "N", 30.0, 12, 15.0, "X", "A", true, 7, 8, "CONV", null, null
            }).ToArray());
        }

        [Fact]
        public void Consultas_leem_os_produtos_de_cada_procedure()
        {
            using var dados = new DadosTeste();
            var bo = new BoProduto();
            // PRTPPROD 4 reads as TipoProduto.CartaoBeneficio, and the write test at the end shows
            // that type written back as 4.
            dados.Procedure("IXTEREN_SP_PRODUTO_LISTA_V2", DadosTeste.Tabela(new[] { "PRCODPROD", "PRNOMEPROD", "PRTPPROD" }, new object[] { 5, "Cartao", 4 }));
            dados.Procedure("IXTEREN_SP_PRODUTOS_CONSULTAR_DESCRICAO_V2", DadosTeste.Tabela(new[] { "PRNOMEPROD" }, new object[] { "Cartao" }));
            // Two rows, so ConsultarTipoProdutoPromotora returns the PRTPPROD of each in row
            // order: 1, then 4.
            dados.Procedure("IXTEREN_SP_PRODUTOS_CONSULTAR_PROMOTORA_V3", DadosTeste.Tabela(new[] { "PRTPPROD" }, new object[] { 1 }, new object[] { 4 }));
            dados.Procedure("IXTEREN_SP_PRODUTOS_DATASET_CSV_V1", DadosTeste.Tabela(new[] { "PRNOMEPROD" }, new object[] { "Cartao" }));

            Assert.Equal(TipoProduto.CartaoBeneficio, bo.ObterListaProdutos().Single().TipoProduto);
            Assert.Equal("Cartao", bo.ConsultarDescricaoProduto(5));
            Assert.Equal(new[] { 1, 4 }, bo.ConsultarTipoProdutoPromotora(3));
            Assert.Equal("Cartao", bo.GetDataSetToCSV("op").Tables[0].Rows[0]["PRNOMEPROD"]);

            // Nothing is registered yet for these two procedures, and both calls then return null
            // rather than an empty result.
            Assert.Null(bo.ConsultarProdutoProposta(10));
            Assert.Null(bo.ConsultarProduto_ListaPaginada(0, "", 0, 0, 1, 10));
            // The page has two rows but the output parameter says 14, and the count method returns
            // 14, so the total comes from the output parameter and not from the rows.
            dados.Procedure("IXTEREN_SP_PRODUTO_LISTA_PAG_V12", Produtos((5, "Cartao"), (6, "Saque")), DadosTeste.Saida(14));
            Assert.Equal(14, bo.ConsultarProduto_QtdListaPaginada(0, "", 0, 0));
            dados.Procedure("IXTEREN_SP_PRODUTOS_CONSULTAR_PROPOSTA_V14", Produtos((5, "Cartao")));
            Assert.Equal(new[] { 5, 6 }, bo.ConsultarProduto_ListaPaginada(0, "", 0, 0, 1, 10).Select(p => p.CodigoProduto));

            // ConsultarProdutoProposta reads the single PROPOSTA_V14 result set; with no card set,
            // CartaoConsignado stays null.
            Produto produto = bo.ConsultarProdutoProposta(10);
            Assert.Equal(TipoCalculoSimulacao.BPO, produto.TipoCalculoSimulacao);
            Assert.Equal(TipoIOC.Decreto2219, produto.TipoIOC);
            Assert.True(produto.FinanciaIOC);
            Assert.Equal(TipoCalculoSaque.ValorRMC, produto.TipoCalculoSaque);
            Assert.Equal(TipoValor.Percentual, produto.TipoValorTC);
            // The row holds X in PRSEGUROABATIMENTO and A in PRSEGURORECORRENCIA; the recurrence
            // reads back as stored, while the abatement reads as S.
            Assert.Equal("S", produto.ProdutoSeguro.Abatimento);
            Assert.Equal("A", produto.ProdutoSeguro.Recorrencia);
            Assert.Equal(0, produto.QtdeDiasPagto);
            Assert.Equal(TipoCalculoConvenio.Padrao, produto.TipoCalculoConvenio);
            Assert.Null(produto.CartaoConsignado);
        }

        [Fact]
        public void ConsultarProduto_junta_cartao_idades_historicos_e_templates()
        {
            using var dados = new DadosTeste();
            // Four result sets, in the order ConsultarProduto reads them: product, card, card age
            // brackets and withdrawal age brackets, each carrying product 5 in its code column.
            dados.Procedure("IXTEREN_SP_PRODUTOS_CONSULTAR_V16", Produtos((5, "Cartao")),
                DadosTeste.Tabela(new[] { "PCCODPRD", "PCPRCCOMPRAS", "PCPRCSAQCOMP", "PCPRCSAQROT", "PCVLRMINSAQCOMP", "PCVLRMAXSAQCOMP", "PCVLRMINSAQROT", "PCVLRMAXSAQROT" },
                    new object[] { 5, 70.0, 30.0, 0.0, 50.0, 5000.0, 0.0, 0.0 }),
                DadosTeste.Tabela(new[] { "PICODPRD", "PIIDADEMAX", "PIFATORRMC", "PIVLROPERMAX" }, new object[] { 5, 70, 1.5, 900.0 }),
                DadosTeste.Tabela(new[] { "PSCODPRD", "PSIDADEMAX", "PSVLROPERMAX" }, new object[] { 5, 65, 800.0 }, new object[] { 5, 75, 400.0 }));
            dados.Procedure("IXTEREN_SP_PRODUTOS_HIST_FINANC_CONSULTAR_V1", DadosTeste.Tabela(new[] { "PHCODLIB", "PHTPPROP" }, new object[] { 11, 2 }));
            // Template 7 is joined by code to the template list registered below. The description
            // becomes the code padded to three digits, a dash and TDNOME, so 7 and CCB give 007 -
            // CCB.
            dados.Procedure("IXTEREN_SP_PRODUTOS_TEMPLATES_DOCUMENTOS_CONSULTAR_V1",
                DadosTeste.Tabela(new[] { "PTTPPROP", "PTCODTEMPLATE", "PTASSDIG", "PTTPDOC", "PTNOMEDOC" }, new object[] { 2, 7, "S", 8, "ccb.pdf" }));
            dados.Procedure("IXTEREN_SP_TEMPLATES_DOCUMENTOS_LISTA_V1", DadosTeste.Tabela(new[] { "TDCODTEMPLATE", "TDNOME" }, new object[] { 7, "CCB" }));

            Produto produto = new BoProduto().ConsultarProduto(5);

            Assert.Equal(70.0, produto.CartaoConsignado.PorcentagemCompras);
            Assert.Equal(1.5, produto.LimitesIdadeCartao.Single().FatorRMC);
            Assert.Equal(new[] { 65, 75 }, produto.LimitesIdadeSaque.Select(i => i.IdadeMaxima));
            // PHTPPROP 2 reads as TipoProposta.CartaoMaisSaqueRotativo; the write test writes the
            // same type back as 2.
            Assert.Equal(TipoProposta.CartaoMaisSaqueRotativo, produto.HistoricosFinanceiros.Single().TipoProposta);
            ProdutoTemplateDocumento template = produto.TemplatesDocumentos.Single();
            Assert.Equal("007 - CCB", template.DescricaoTemplate);
            // PTASSDIG S shows as Sim, and PTTPDOC 8 shows as the CCB Cartão Benefício label.
            Assert.Equal("Sim", template.DescricaoAssinaturaDigital);
            Assert.Equal("CCB Cartão Benefício", template.DescricaoTipoDocVinculado);
        }

        [Fact]
        public void Incluir_e_alterar_gravam_o_produto_e_suas_listas_ou_nada()
        {
            using var dados = new DadosTeste();
            var bo = new BoProduto();
            // The insert procedure answers with the new code in PRCODPROD. IncluirProduto returns
            // it, and every list call that follows carries it.
            dados.Procedure("IXTEREN_SP_PRODUTOS_INCLUIR_V16", DadosTeste.Tabela(new[] { "PRCODPROD" }, new object[] { 21 }));
            var produto = new Produto { NomeProduto = "Cartao", TipoProduto = TipoProduto.CartaoBeneficio, CartaoConsignado = new ProdutoCartao { PorcentagemCompras = 70 } };
            produto.LimitesIdadeCartao.Add(new ProdutoIdade { IdadeMaxima = 70, FatorRMC = 1.5, ValorMaximoOperacao = 900 });
            produto.HistoricosFinanceiros.Add(new ProdutoHistoricoFinanceiro { TipoProposta = TipoProposta.CartaoMaisSaqueRotativo, HistoricoFinanceiro = 11 });

            Assert.Equal(21, bo.IncluirProduto(produto, 9));
            // The name is followed by NULL for the unset text field and by 4 for CartaoBeneficio.
            Assert.StartsWith("IXTEREN_SP_PRODUTOS_INCLUIR_V16|Cartao|NULL|4|", dados.Journal()[0]);
            // Each list is first deleted by product code and then rewritten one row per item, so
            // the empty lists (withdrawal ages, templates) leave only their delete. The card row
            // goes as 70 and six zeros for the unset percentages and limits.
            Assert.Equal(new[]
            {
                "IXTEREN_SP_PRODUTOS_CARTAO_INCLUIR_V1|21|70|0|0|0|0|0|0",
                "IXTEREN_SP_PRODUTOS_IDADE_EXCLUIR|21",
                "IXTEREN_SP_PRODUTOS_IDADE_INCLUIR_V1|21|70|1.5|900",
                "IXTEREN_SP_PRODUTOS_IDADE_SAQUE_EXCLUIR_V1|21",
                "IXTEREN_SP_PRODUTOS_HIST_FINANC_EXCLUIR_V1|21",
                "IXTEREN_SP_PRODUTOS_HIST_FINANC_INCLUIR_V1|21|2|11",
                "IXTEREN_SP_PRODUTOS_TEMPLATES_DOCUMENTOS_EXCLUIR_V1|21"
            }, dados.Journal().Skip(1));

            produto.CodigoProduto = 21;
            produto.CartaoConsignado = null;
            // The journal file accumulates, so deleting it makes the alteration's procedure call
            // the first line read back.
            File.Delete(Path.Combine(dados.Pasta, "BPOCARTAO", "journal.txt"));
            bo.AlterarProduto(produto, 9);
            // With CartaoConsignado null no card procedure is called, which leaves 7 lines: the
            // alteration plus the same six list lines as on insert.
            Assert.StartsWith("IXTEREN_SP_PRODUTOS_ALTERAR_V17|21|Cartao|NULL|4|", dados.Journal()[0]);
            Assert.DoesNotContain(dados.Journal(), l => l.StartsWith("IXTEREN_SP_PRODUTOS_CARTAO"));
            Assert.Equal(7, dados.Journal().Length);

            // A null template list makes both writes throw. The journal still having 7 lines shows
            // that nothing the failed calls started stays written.
            produto.TemplatesDocumentos = null;
            Assert.Throws<NullReferenceException>(() => bo.IncluirProduto(produto, 9));
            Assert.Throws<NullReferenceException>(() => bo.AlterarProduto(produto, 9));
            Assert.Equal(7, dados.Journal().Length);
        }
    }
}
