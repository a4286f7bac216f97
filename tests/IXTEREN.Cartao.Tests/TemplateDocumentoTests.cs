/*
 * Checks BoTemplateDocumento: listing, paging, counting, inserting, reading and changing document
 * templates, and listing the products linked to a template. Reads made before a procedure is
 * registered give null or an empty list. After registration, each test compares the returned
 * objects, plus the journal lines for the write calls.
 */
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.Tests
{
    /// <summary>
    /// Document templates through BoTemplateDocumento against the database stand-in.
    /// </summary>
    public class TemplateDocumentoTests
    {
        [Fact]
        public void Templates_listados_paginados_contados_incluidos_consultados_e_alterados()
        {
            using var dados = new DadosTeste();
            var bo = new BoTemplateDocumento();
            // Before any registration, the paged list and the single read are both null.
            Assert.Null(bo.ConsultarTemplate_ListaPaginada(0, "Contrato", 1, 10));
            Assert.Null(bo.ConsultarTemplate(7));
            string[] colunas = { "TDCODTEMPLATE", "TDNOME", "TDCONTEUDO" };
            dados.Procedure("IXTEREN_SP_TEMPLATES_DOCUMENTOS_LISTA_V1", DadosTeste.Tabela(colunas, new object[] { 7, "Contrato", "<p>a</p>" }, new object[] { 8, "Termo", "<p>b</p>" }));
            // Saida(1) is the total the count call returns, next to the one-row page.
            dados.Procedure("IXTEREN_SP_TEMPLATES_DOCUMENTOS_LISTA_PAGINADA_V1", DadosTeste.Tabela(colunas, new object[] { 7, "Contrato", "<p>a</p>" }), DadosTeste.Saida(1));
            dados.Procedure("IXTEREN_SP_TEMPLATES_DOCUMENTOS_CONSULTAR_V1", DadosTeste.Tabela(new[] { "TDNOME", "TDCONTEUDO" }, new object[] { "Contrato", "<p>a</p>" }));
            // The insert procedure returns code 9, which IncluirTemplateDocumento hands back.
            dados.Procedure("IXTEREN_SP_TEMPLATES_DOCUMENTOS_INCLUIR_V1", DadosTeste.Tabela(new[] { "TDCODTEMPLATE" }, new object[] { 9 }));

            Assert.Equal(new[] { "Contrato", "Termo" }, bo.ObterListaTemplatesDocumentos().Select(t => t.Nome));
            Assert.Equal(7, Assert.Single(bo.ConsultarTemplate_ListaPaginada(0, "Contrato", 1, 10)).Codigo);
            Assert.Equal(1, bo.ConsultarTemplate_QtdListaPaginada(0, "Contrato"));
            // The stream's bytes are read as UTF-8, and the journal shows the text "<p>Olá</p>"
            // passed as the content.
            Assert.Equal(9, bo.IncluirTemplateDocumento("Novo", new MemoryStream(System.Text.Encoding.UTF8.GetBytes("<p>Olá</p>"))));
            // The read result has no code column; the template's Codigo of 12 comes from the
            // argument, as asserted below.
            TemplateDocumento template = bo.ConsultarTemplate(12);
            template.ConteudoHtml = "<p>c</p>";
            bo.AlterarTemplate(template);

            Assert.Equal(12, template.Codigo);
            // The journal holds these three lines in call order: the paged list, the insert and
            // the change, which sends code, name and new content.
            Assert.Equal(new[]
            {
                "IXTEREN_SP_TEMPLATES_DOCUMENTOS_LISTA_PAGINADA_V1|0|Contrato|S|0|0|0",
                "IXTEREN_SP_TEMPLATES_DOCUMENTOS_INCLUIR_V1|Novo|<p>Olá</p>|0",
                "IXTEREN_SP_TEMPLATES_DOCUMENTOS_ALTERAR_V1|12|Contrato|<p>c</p>"
            }, dados.Journal());
        }

        [Fact]
        public void Produtos_associados_ao_template_levam_o_nome_do_template()
        {
            using var dados = new DadosTeste();
            var bo = new BoTemplateDocumento();
            // Unlike the other reads, this one gives an empty list rather than null when nothing
            // is registered.
            Assert.Empty(bo.ConsultarProdutosAssociados(7));
            // The template list supplies the name that goes into each product's template
            // description.
            dados.Procedure("IXTEREN_SP_TEMPLATES_DOCUMENTOS_LISTA_V1", DadosTeste.Tabela(new[] { "TDCODTEMPLATE", "TDNOME" }, new object[] { 7, "Contrato" }));
            dados.Procedure("IXTEREN_SP_TEMPLATES_DOCUMENTOS_CONSULTAR_PRODUTOS_V1", DadosTeste.Tabela(
                new[] { "PRCODPROD", "PRNOMEPROD", "PTTPPROP", "PTCODTEMPLATE", "PTASSDIG", "PTTPDOC", "PTNOMEDOC" },
                new object[] { 3, "Cartão", 1, 7, "S", 2, "contrato.pdf" }));

            ProdutoTemplateDocumento produto = Assert.Single(bo.ConsultarProdutosAssociados(7));

            // The description is the template code padded to three digits, a " - ", then the
            // template name: 7 and "Contrato" give "007 - Contrato".
            Assert.Equal("007 - Contrato", produto.DescricaoTemplate);
            Assert.Equal(3, produto.CodProduto);
        }
    }
}
