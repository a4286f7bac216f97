/*
 * Checks two business objects against a fresh DadosTeste folder. BoDashboard turns the two result
 * sets of the dashboard procedure into two status lists. BoUtil runs raw SQL under a key that
 * names a database file.
 */
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.Tests
{
    public class DashboardTests
    {
        [Fact]
        public void ObterDashBoard_le_totais_e_percentuais_por_situacao()
        {
            using var dados = new DadosTeste();
            // The first result set fills PropostasCadastradas with counts and amounts. The second
            // fills PropostasCadastradas2 with percentages. The codes APR and CAN are expected to
            // read as "Aprovadas" and "Canceladas".
            dados.Procedure("IXTEREN_SP_DASHBOARD_V1",
                DadosTeste.Tabela(new[] { "SITPROP", "QTDPROP", "VLRFIN" }, new object[] { "APR", 3, 1500.5 }, new object[] { "CAN", 1, 200.0 }),
                DadosTeste.Tabela(new[] { "SITPROP", "QTDPROP", "PERCENTUAL" }, new object[] { "APR", 3, 75.0 }, new object[] { "XYZ", 1, 25.0 }));

            DashBoard dash = new BoDashboard().ObterDashBoard("operador", new DateTime(2026, 12, 1));

            Assert.Equal(2, dash.PropostasCadastradas.Count);
            Assert.Equal("Aprovadas", dash.PropostasCadastradas[0].SituacaoProposta);
            Assert.Equal(3, dash.PropostasCadastradas[0].Quantidade);
            Assert.Equal(1500.5, dash.PropostasCadastradas[0].Valor);
            Assert.Equal("Canceladas", dash.PropostasCadastradas[1].SituacaoProposta);
            Assert.Equal(75.0, dash.PropostasCadastradas2[0].Percentual);
            // An unknown code reads as a proposal still being registered.
            Assert.Equal("Cadastradas", dash.PropostasCadastradas2[1].SituacaoProposta);
        }

        [Fact]
        public void ObterRegistros_executa_sql_sob_a_chave()
        {
            using var dados = new DadosTeste();
            var bo = new BoUtil();
            // The first call creates and fills table T. The second call, under the same key, must
            // see those rows, so both calls reach the one RELATORIOS.db file.
            bo.ObterRegistros("RELATORIOS", "CREATE TABLE T (ID INTEGER, NOME TEXT); INSERT INTO T VALUES (1, 'um'), (2, 'dois');");

            var ds = bo.ObterRegistros("RELATORIOS", "SELECT NOME FROM T WHERE ID = 2");

            Assert.Equal("dois", ds.Tables[0].Rows[0]["NOME"]);
            Assert.True(File.Exists(Path.Combine(dados.Pasta, "BPOCARTAO", "RELATORIOS.db")));
        }
    }
}
