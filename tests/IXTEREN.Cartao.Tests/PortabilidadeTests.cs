/*
 * Runs BoPortabilidade queries on rows built by Contrato in the order of Colunas, and checks the
 * XML sent for a bulk replacement. When nothing is registered, or the key is blank, the queries
 * return null, not an empty list.
 */
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.Tests
{
    /// <summary>
    /// Portability contracts through BoPortabilidade against the database stand-in, and the rule
    /// that a contract on file belongs to the proposal's client.
    /// </summary>
    public class PortabilidadeTests
    {
        private static readonly string[] Colunas = { "CPIDPORT", "CPLAYOUT", "CPCPF", "CPMATRICULA", "CPNOMECLI", "CPNROPER", "CPQTDPARC", "CPVLRPARC", "CPSALDO", "CPDTVCTO" };

        private static object[] Contrato(int pId, string pCPF)
        {
            // "GOVBASAEB" is the stored layout code that is read back as Governo_Bahia_SAEB.
            return new object[] { pId, "GOVBASAEB", pCPF, "M1", "Cliente " + pId, "CT1", 12, 150.5, 1800.0, new DateTime(2027, 1, 10) };
        }

        [Fact]
        public void Portabilidades_consultadas_por_layout_e_CPF_e_por_contrato()
        {
            using var dados = new DadosTeste();
            var bo = new BoPortabilidade();
            Assert.Null(bo.ConsultarPortabilidades(TiposCartao.LayoutConsignacao.Padrao, "12345678901"));

            dados.Procedure("IXTEREN_SP_PORTABILIDADE_CONSULTAR_LISTA", DadosTeste.Tabela(Colunas, Contrato(1, "12345678901")));
            dados.Procedure("IXTEREN_SP_PORTABILIDADE_CONSULTAR_POR_CONTRATO_V1", DadosTeste.Tabela(Colunas, Contrato(1, "12345678901"), Contrato(2, "98765432100")));
            // Only the layout-and-CPF procedure is used here, and its single row comes back.
            Portabilidade portabilidade = Assert.Single(bo.ConsultarPortabilidades(TiposCartao.LayoutConsignacao.Governo_Bahia_SAEB, "12345678901"));

            Assert.Equal(TiposCartao.LayoutConsignacao.Governo_Bahia_SAEB, portabilidade.LayoutConsignacao);
            Assert.Equal(150.5, portabilidade.ValorParcela);
            Assert.Equal(new DateTime(2027, 1, 10), portabilidade.DataVencimento);
            // The contract number is trimmed before the query.
            Assert.Equal(2, bo.ConsultarPortabilidadesPorContrato(" CT1 ").Count);
            Assert.Null(bo.ConsultarPortabilidadesPorContrato("  "));
        }

        [Fact]
        public void Substituir_envia_a_lista_em_xml_e_recusa_lista_vazia()
        {
            using var dados = new DadosTeste();
            var bo = new BoPortabilidade();

            bo.SubstituirPortabilidades(new Portabilidades
            {
                new Portabilidade { LayoutConsignacao = TiposCartao.LayoutConsignacao.Padrao, CPF = "12345678901", Matricula = "M1", NomeCliente = "Ana", NumeroContrato = "CT1", QuantidadeParcelas = 12, ValorParcela = 150.5, SaldoContrato = 1800, DataVencimento = new DateTime(2027, 1, 10) }
            });

            // The layout Padrao is written as "PADR", numbers use '.' decimals and the due date
            // uses the ISO form.
            Assert.Equal("IXTEREN_SP_PORTABILIDADE_CARGA_SUBSTITUIR_V1|<Portabilidades><Portabilidade Layout=\"PADR\" CPF=\"12345678901\" Matricula=\"M1\" NomeCliente=\"Ana\" NumeroContrato=\"CT1\" QuantidadeParcelas=\"12\" ValorParcela=\"150.5\" SaldoContrato=\"1800\" DataVencimento=\"2027-01-10T00:00:00\" /></Portabilidades>",
                Assert.Single(dados.Journal()));
            // An empty list is refused before any call, so the journal keeps its one entry.
            Assert.Throws<ArgumentException>(() => bo.SubstituirPortabilidades(new Portabilidades()));
            Assert.Single(dados.Journal());
        }

        [Fact]
        public void Contrato_de_outro_cliente_e_recusado_e_o_CPF_e_comparado_so_pelos_digitos()
        {
            using var dados = new DadosTeste();
            var bo = new BoPortabilidade();
            // With no contract on file, there is nothing to check and the result is null.
            Assert.Null(bo.ValidarContratoDoCliente("CT1", "123.456.789-01"));

            dados.Procedure("IXTEREN_SP_PORTABILIDADE_CONSULTAR_POR_CONTRATO_V1", DadosTeste.Tabela(Colunas, Contrato(1, "123.456.789-01"), Contrato(2, "98765432100")));

            // CPFs are reduced to digits, so " 987 654 321-00" matches the second contract and is
            // accepted.
            Assert.Null(bo.ValidarContratoDoCliente("CT1", " 987 654 321-00"));
            Assert.Equal(BoPortabilidade.MsgContratoOutroCliente, bo.ValidarContratoDoCliente("CT1", "11122233344"));
            Assert.Equal(BoPortabilidade.MsgCpfClienteNaoInformado, bo.ValidarContratoDoCliente("CT1", " "));
            // A blank contract number skips the check.
            Assert.Null(bo.ValidarContratoDoCliente(" ", "11122233344"));
        }
    }
}
