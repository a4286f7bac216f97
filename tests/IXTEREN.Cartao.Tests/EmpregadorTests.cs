/*
 * Tests BoEmpregador against the file-based data folder of DadosTeste. Procedure results are
 * staged as XML result sets built by Empregadores and DadosTeste.Tabela. Each write is checked
 * through journal lines, each line a procedure name followed by its parameters separated by '|'.
 * Some tests delete journal.txt or a procedure file mid-test, to compare only the next call or to
 * make a query find no result. The failure tests expect an empty or unchanged journal, showing
 * that a batch of writes is undone as a whole when one of them throws.
 */
using System.Data;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.Tests
{
    public class EmpregadorTests
    {
        /// <summary>
        /// This order must match the order of values in Empregadores. Tabela takes each column type
        /// from the first row, so those values also fix the types later rows must have.
        /// </summary>
        private static readonly string[] ColunasEmpregador =
        {
            "EMCODEMPR", "EMNOMEEMP", "EMCNPJ", "EMVLRMINPARC", "EMVLRMINSAQUE", "EMATIVO", "EMCNSMARG", "EMRSVMARG",
            "EMMRGEXCLUSIV", "EMDTCAD", "EMLAYOUT", "EMDIACORTE", "EMDIAREPASSE", "EMDIAVCTO", "EMFXCAR", "EMTAMMATR",
            "EMCODEXT", "EMCODCONV", "EMPLTIDADEPRD", "EMTPAVERB", "EMTPDIAVCTO", "EMQTDOPER", "EMTPQTDOPER", "EMPROCMAR",
            "EMCODVERBA", "EMCODSERV", "EMCODCLI", "EMCODEXTRA", "EMPAEXTRA", "EMUSUGESTORA", "EMSENHAGESTORA",
            "EMCOMPLETARMATR", "EMQTDESERVID", "EMCALCMANU", "EMVLRLIMITE", "EMUF"
        };

        /// <summary>
        /// Employer rows as the employer procedures return them.
        /// </summary>
        internal static DataTable Empregadores(params (int Codigo, string Nome)[] pEmpregadores)
        {
            // Each tuple becomes one row. Only the code, the name and EMCODEXT ("EXT" plus the
            // code) vary; the other values are fixed. The queries expect EMLAYOUT GOVBASAEB to
            // read as Governo_Bahia_SAEB and EMTPQTDOPER 2 as CPF_Matricula. EMVLRLIMITE 5000 and
            // EMUF BA come back as ValorLimite and UF.
            return DadosTeste.Tabela(ColunasEmpregador, pEmpregadores.Select(e => new object[]
            {
                e.Codigo, e.Nome, "123", 10.0, 20.0, "S", "S", "N", "N", new DateTime(2024, 1, 2), "GOVBASAEB", 10, 15, 5, 1, 8,
                "EXT" + e.Codigo, "CONV", "S", "S", "D", 1, 2, "", "", "", "", "", "", "", "", "N", 100, "N", 5000.0, "BA"
            }).ToArray());
        }

        private static Empregador EmpregadorComLimite(double pLimite, DateTime pVencimento)
        {
            // The zero-padded numeric Codigo lets the limit check query the balance of employer 7.
            // The last test gives a non-numeric code and expects a FormatException.
            return new Empregador { Codigo = "000007", ValorLimite = pLimite, DataVencimentoLimite = pVencimento };
        }

        [Fact]
        public void IncluirEmpregador_grava_empregador_e_dados_com_o_codigo_gerado()
        {
            using var dados = new DadosTeste();
            // The insert returns CODIGO 123, and every dependent row written afterwards is keyed
            // by 123.
            dados.Procedure("IXTEREN_SP_EMPREGADOR_INCLUIR_V25", DadosTeste.Tabela(new[] { "CODIGO" }, new object[] { 123 }));

            // A local function, so the same long argument list can be sent twice, changing only
            // the intermediary list.
            int Incluir(List<DadosIntermediador> pIntermediadores) => new BoEmpregador().IncluirEmpregador(LayoutConsignacao.Padrao, "Prefeitura", "123", 50, 100, 10, 5, 1,
                true, false, 8, "EXT1", true, new EmpregadorCartao { ValorRMC = 5, TipoValorRMC = TipoValor.Percentual }, false,
                new List<ProdutoIdade> { new ProdutoIdade { IdadeMaxima = 70, FatorRMC = 2, ValorMaximoOperacao = 1000 } },
                "CONV", TipoAverbacaoEmpregador.Saque, "D", 15, 1, TipoQuantidadeDeOperacoes.CPF, true, 42, 300, 500, 10000,
                new DateTime(2030, 1, 31), false, 0, TipoCalculoConvenio.Padrao,
                new List<DadosConsignacao> { new DadosConsignacao { CodMargem = 4, CodVerba = "V1", CodServico = null } },
                pIntermediadores, true, 0, "A", "R1", "Salvador", "BA");

            Assert.Equal(123, Incluir(new List<DadosIntermediador> { new DadosIntermediador { RazaoSocial = "Interm", CNPJ = "9", Originacao = "O", PMT = "P" } }));
            string[] journal = dados.Journal();
            // The exclusive margin goes as given.
            Assert.StartsWith("IXTEREN_SP_EMPREGADOR_INCLUIR_V25|PADR|Prefeitura|50|100|10|5|1|S|N|8|EXT1|S|N|", journal[0]);
            // Only the head and the tail of the insert command are pinned; the middle parameters
            // are not checked.
            Assert.EndsWith("|True|NULL|A|R1|Salvador|BA|0|0", journal[0]);
            // Dependent writes come in this order: age limits, consignment data deleted and then
            // reinserted, intermediary, card row. The null CodServico is journaled as an empty
            // field, and TipoValor.Percentual as P at the end of the card line.
            Assert.Equal(new[]
            {
                "IXTEREN_SP_EMPREGADOR_IDADE_INCLUIR|123|70|2|1000",
                "IXTEREN_SP_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR_V1|123",
                "IXTEREN_SP_EMPREGADOR_DADOS_CONSIGNACAO_INCLUIR_V1|123|0|4|V1||||||||",
                "IXTEREN_SP_EMPREGADOR_DADOS_INTERMEDIADOR_INCLUIR_V2|123|Interm|9|O|P",
                "IXTEREN_SP_EMPREGADOR_CARTAO_INCLUIR_V2|123|0|5|0|0|N|0|P"
            }, journal.Skip(1));

            // With no intermediary list the card row is still written.
            Assert.Equal(123, Incluir(null));
            // The journal accumulates across calls. Comparing the last lines shows the second
            // call's card line equals the first call's.
            Assert.Equal(journal.Last(), dados.Journal().Last());
        }

        [Fact]
        public void AlterarEmpregador_grava_limites_de_idade_e_cartao_conforme_as_flags()
        {
            using var dados = new DadosTeste();
            var bo = new BoEmpregador();
            var idades = new List<ProdutoIdade> { new ProdutoIdade { IdadeMaxima = 65, ValorMaximoOperacao = 800 } };

            // With null consignment data only the consignment EXCLUIR is written, with no INCLUIR.
            // The empty intermediary list writes no command.
            bo.AlterarEmpregador("000007", LayoutConsignacao.Padrao, "Prefeitura", "123", 50, 100, 10, 5, 1, true, true, 8,
                "EXT1", true, new EmpregadorCartao(), false, idades, "CONV", TipoAverbacaoEmpregador.Saque,
                "D", 15, 1, TipoQuantidadeDeOperacoes.CPF, false, 42, 300, 500, 10000, new DateTime(2030, 1, 31), false, 0,
                TipoCalculoConvenio.Padrao, null, new List<DadosIntermediador>(), false, 3, "A", "R1", "Salvador", "BA");
            // "000007" goes to ALTERAR and to the age commands as given. The consignment and card
            // commands get its integer value 7.
            Assert.StartsWith("IXTEREN_SP_EMPREGADOR_ALTERAR_V24|000007|PADR|Prefeitura|50|100|10|5|1|S|S|S|8|EXT1|", dados.Journal()[0]);
            Assert.EndsWith("|False|3|A|R1|Salvador|BA|0", dados.Journal()[0]);
            Assert.Equal(new[]
            {
                "IXTEREN_SP_EMPREGADOR_IDADE_EXCLUIR|000007",
                "IXTEREN_SP_EMPREGADOR_IDADE_INCLUIR|000007|65|0|800",
                "IXTEREN_SP_EMPREGADOR_DADOS_CONSIGNACAO_EXCLUIR_V1|7",
                "IXTEREN_SP_EMPREGADOR_CARTAO_INCLUIR_V2|7|0|0|0|0|N|0|F"
            }, dados.Journal().Skip(1));

            // In the object overload the two flags choose which extra lists are rewritten. With
            // (false, true) only the card row follows ALTERAR; with (true, false) only the age
            // limits do.
            var empregador = new Empregador { Codigo = "000008", LimitesIdade = idades, CartaoConsignado = new EmpregadorCartao { CodigoEmpregador = 8 } };
            // Removing journal.txt empties the journal, so only the next call's commands are
            // compared.
            File.Delete(Path.Combine(dados.Pasta, "BPOCARTAO", "journal.txt"));
            bo.AlterarEmpregador(empregador, 1, false, true);
            Assert.Equal(new[] { "IXTEREN_SP_EMPREGADOR_ALTERAR_V24", "IXTEREN_SP_EMPREGADOR_CARTAO_INCLUIR_V2" },
                dados.Journal().Select(l => l.Split('|')[0]));

            File.Delete(Path.Combine(dados.Pasta, "BPOCARTAO", "journal.txt"));
            bo.AlterarEmpregador(empregador, 1, true, false);
            Assert.Equal(new[] { "IXTEREN_SP_EMPREGADOR_ALTERAR_V24", "IXTEREN_SP_EMPREGADOR_IDADE_EXCLUIR", "IXTEREN_SP_EMPREGADOR_IDADE_INCLUIR" },
                dados.Journal().Select(l => l.Split('|')[0]));
        }

        [Fact]
        public void AlterarEmpregador_desfaz_tudo_quando_uma_gravacao_falha()
        {
            using var dados = new DadosTeste();
            var bo = new BoEmpregador();
            // The null entry in LimitesIdade makes the age insert throw after earlier writes have
            // been issued.
            var empregador = new Empregador { Codigo = "000008", LimitesIdade = new List<ProdutoIdade> { null } };

            // A null employer fails with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => bo.AlterarEmpregador(null, 1, true, true));
            Assert.Throws<NullReferenceException>(() => bo.AlterarEmpregador(empregador, 1, true, true));
            // The journal is empty after the NullReferenceException, so commands issued before the
            // failing age insert were rolled back too.
            Assert.Empty(dados.Journal());
        }

        [Fact]
        public void Consultas_de_lista_leem_os_empregadores_de_cada_procedure()
        {
            using var dados = new DadosTeste();
            var bo = new BoEmpregador();
            dados.Procedure("IXTEREN_SP_EMPREGADOR_LISTA_V18", Empregadores((7, "Prefeitura")));
            // The report's second result set holds age limits keyed by EICODEMPR. Row 99 matches
            // no employer and must not show up anywhere.
            dados.Procedure("IXTEREN_SP_EMPREGADOR_RELATORIO_V2", Empregadores((7, "Prefeitura"), (8, "Governo")),
                DadosTeste.Tabela(new[] { "EICODEMPR", "EIIDADEMAX", "EIVLROPERMAX" }, new object[] { 8, 70, 900.0 }, new object[] { 99, 60, 1.0 }));

            // Code 7 is expected back as "000007", EMATIVO S as true and the empty EMCODVERBA-side
            // text as an empty Rubrica.
            Empregador empregador = bo.ConsultarListaEmpregador(TipoSituacao.Ativo, "operador").Single();
            Assert.Equal("000007", empregador.Codigo);
            Assert.Equal("Prefeitura", empregador.NomeEmpregador);
            Assert.True(empregador.Ativo);
            Assert.Equal(LayoutConsignacao.Governo_Bahia_SAEB, empregador.LayoutConsig);
            Assert.Equal(TipoQuantidadeDeOperacoes.CPF_Matricula, empregador.TipoDeQuantidadeDeOperacoes);
            Assert.Equal(5000.0, empregador.ValorLimite);
            Assert.Equal("BA", empregador.UF);
            Assert.Equal("", empregador.Rubrica);

            Empregadores exportados = bo.ConsultarEmpregadoresParaExportacao(TipoSituacao.Ativo, "operador");
            // Employer 7 has no age row and gets an empty list rather than null. Employer 8 gets
            // its single row.
            Assert.Empty(exportados[0].LimitesIdade);
            Assert.Equal(900.0, exportados[1].LimitesIdade.Single().ValorMaximoOperacao);

            // With no paging procedure file staged, the paged list comes back null.
            Assert.Null(bo.ConsultarEmpregador_ListaPaginada("", "", TipoSituacao.Todos, 1, 10));
            // Saida(31) is the procedure's output value, read as the total of 31. This total is
            // independent of the two rows returned for the page.
            dados.Procedure("IXTEREN_SP_EMPREGADORCONSULTA_PAG_V18", Empregadores((7, "Prefeitura"), (8, "Governo")), DadosTeste.Saida(31));
            Assert.Equal(31, bo.ConsultarEmpregador_QtdListaPaginada("", "", TipoSituacao.Todos));
            Assert.Equal(2, bo.ConsultarEmpregador_ListaPaginada("", "", TipoSituacao.Todos, 1, 10).Count);
        }

        [Fact]
        public void ConsultarEmpregador_junta_idades_cartao_consignacao_e_intermediador()
        {
            using var dados = new DadosTeste();
            var bo = new BoEmpregador();
            // The second result set holds age limits for the single employer and needs no code
            // column.
            dados.Procedure("IXTEREN_SP_EMPREGADOR_CONSULTA_V20", Empregadores((7, "Prefeitura")),
                DadosTeste.Tabela(new[] { "EIIDADEMAX", "EIFATORRMC", "EIVLROPERMAX" }, new object[] { 70, 1.5, 900.0 }));
            // A non-zero ECVLRANUID of 12 reads as PossuiAnuidade true, and ECTIPVLRRMC P as
            // Percentual.
            dados.Procedure("IXTEREN_SP_EMPREGADOR_CARTAO_CONSULTA_V2",
                DadosTeste.Tabela(new[] { "ECCODEMPR", "ECVLRANUID", "ECTIPVLRRMC" }, new object[] { 7, 12.0, "P" }));
            // ECTPROP 1 maps to CartaoConsignado, and the empty ECCODSERVICO comes back as a null
            // CodServico.
            dados.Procedure("IXTEREN_SP_EMPREGADOR_DADOS_CONSIGNACAO_CONSULTAR_V1",
                DadosTeste.Tabela(new[] { "ECCODEMPR", "ECTPROP", "ECCODVERBA", "ECCODSERVICO" }, new object[] { 7, 1, "V1", "" }));
            dados.Procedure("IXTEREN_SP_EMPREGADOR_CONSULTA_CODEXT_V16", Empregadores((7, "Prefeitura"), (9, "Outro")));
            dados.Procedure("IXTEREN_SP_EMPREGADOR_CONSULTA_DESCRICAO", DadosTeste.Tabela(new[] { "EMNOMEEMP" }, new object[] { "Prefeitura" }));

            Empregador empregador = bo.ConsultarEmpregador(7);
            Assert.Equal(1.5, empregador.LimitesIdade.Single().FatorRMC);
            Assert.True(empregador.CartaoConsignado.PossuiAnuidade);
            Assert.Equal(TipoValor.Percentual, empregador.CartaoConsignado.TipoValorRMC);
            Assert.Equal(TipoProduto.CartaoConsignado, empregador.DadosConsignacao.Single().TipoProduto);
            Assert.Null(empregador.DadosConsignacao.Single().CodServico);
            // No intermediary procedure file is staged, yet the list is expected empty, not null.
            Assert.Empty(empregador.DadosIntermediador);
            Assert.Equal(new[] { "000007", "000009" }, bo.ConsultarEmpregadorCodExterno("EXT").Select(e => e.Codigo));
            Assert.Equal("Prefeitura", bo.ConsultarDescricaoEmpregador(7));

            // Inativo is journaled as N. These two are the only journal lines, so none of the
            // queries above wrote a command.
            bo.AlterarStatus(7, TipoSituacao.Inativo);
            bo.AlterarCodExt(7, "NOVO");
            Assert.Equal(new[] { "IXTEREN_SP_EMPREGADOR_ALTERAR_V4STATUS|7|N", "IXTEREN_SP_EMPREGADOR_ALTERAR_CODEXT_V1|7|NOVO" }, dados.Journal());
        }

        [Fact]
        public void Vinculos_com_promotoras_e_sindicatos_sao_gravados_e_consultados()
        {
            using var dados = new DadosTeste();
            var bo = new BoEmpregador();
            // The user and validation procedures share one column set. The list and by-name
            // procedures share another, with ATIVO as an integer flag.
            string[] colunasUsuario = { "EPCODEMPR", "EMNOMEEMP", "EPCODPROM", "PRNOMEPROM", "EPCNSMARG", "EPRSVMARG" };
            string[] colunasLista = { "ATIVO", "CODIGOEMPREGADOR", "EMNOMEEMP", "CODIGOPROMOTORA", "PRNOMEPROM", "EPCNSMARG", "EPRSVMARG", "EMLAYOUT" };
            dados.Procedure("IXTEREN_SP_PROMOTORAEMPREGADOR_CONSULTA_USUARIO_V2", DadosTeste.Tabela(colunasUsuario, new object[] { 7, "Prefeitura", 3, "Promo", "S", "N" }));
            dados.Procedure("IXTEREN_SP_PROMOTORAEMPREGADOR_VALIDAR", DadosTeste.Tabela(colunasUsuario, new object[] { 7, "Prefeitura", 3, "Promo", "N", "S" }));
            dados.Procedure("IXTEREN_SP_PROMOTORAEMPREGADOR_LISTA_V3", DadosTeste.Tabela(colunasLista, new object[] { 1, 7, "Prefeitura", 3, "Promo", "S", "S", "GOVBASAEB" }));
            dados.Procedure("IXTEREN_SP_PROMOTORAEMPREGADOR_POR_NOME_V1", DadosTeste.Tabela(colunasLista, new object[] { 0, 8, "Governo", 3, "Promo", "N", "N", "" }));
            dados.Procedure("IXTEREN_SP_SINDICATOEMPREGADOR_LISTA",
                DadosTeste.Tabela(new[] { "ATIVO", "CODIGOEMPREGADOR", "EMNOMEEMP", "CODIGOSINDICATO", "SDNOMESIND" }, new object[] { 1, 7, "Prefeitura", 4, "Sind" }));

            bo.IncluirPromotoraEmpregador(3, 7, true, false);
            Assert.Equal(new[] { "IXTEREN_SP_PROMOTORAEMPREGADOR_INCLUIR|3|7|S|N" }, dados.Journal());

            EmpregadorPromotora doUsuario = bo.ConsultarPromotoraEmpregador("operador", TipoConsultaEmpregador.Empregador, 7).Single();
            // Queried by employer, CodigoGrid and DescricaoGrid show the other side of the link,
            // promotora 3, zero-padded to "000003".
            Assert.Equal("000003", doUsuario.CodigoGrid);
            Assert.Equal("Promo", doUsuario.DescricaoGrid);
            // This overload reads the VALIDAR file, whose EPRSVMARG is S.
            Assert.True(bo.ConsultarPromotoraEmpregador(7, 3).Single().PossuiReservaMargem);
            EmpregadorPromotora daLista = bo.ConsultarPromotoraEmpregador_Lista(TipoConsultaEmpregador.Promotora, 3, TipoSituacao.Ativo).Single();
            // Queried by promotora, the grid shows the employer code instead, and the EMLAYOUT
            // text maps to the layout enum.
            Assert.Equal("000007", daLista.CodigoGrid);
            Assert.Equal(LayoutConsignacao.Governo_Bahia_SAEB, daLista.LayoutConsignacao);
            // ATIVO 0 reads as false.
            Assert.False(bo.ConsultarPromotoraEmpregadorPorNome(TipoConsultaEmpregador.Promotora, 3, TipoSituacao.Todos, "Gov").Single().Ativo);
            EmpregadorSindicato sindicato = bo.ConsultarSindicatoEmpregador_Lista(TipoConsultaEmpregador.Empregador, 7, TipoSituacao.Ativo).Single();
            Assert.Equal("000004", sindicato.CodigoGrid);
            Assert.Equal("Sind", sindicato.DescricaoGrid);

            // Without the VALIDAR file the same query returns null instead of an empty list.
            File.Delete(Path.Combine(dados.Pasta, "BPOCARTAO", "IXTEREN_SP_PROMOTORAEMPREGADOR_VALIDAR.xml"));
            Assert.Null(bo.ConsultarPromotoraEmpregador(7, 3));
        }

        [Fact]
        public void AtualizarListas_trocam_os_vinculos_e_desfazem_tudo_na_falha()
        {
            using var dados = new DadosTeste();
            var bo = new BoEmpregador();
            // The promotora update also writes a transaction to the ACESSO database. Its insert
            // returns ID 77, which the EXCLUIR command then carries.
            dados.Procedure("ACESSO", "ACESSO_SP_EXTRATO_TRANSACAO_INCLUIR", DadosTeste.Tabela(new[] { "ID" }, new object[] { 77 }));

            bo.AtualizarListaEmpregadorPromotora(TipoConsultaEmpregador.Empregador, 7,
                new EmpregadorPromotoras { new EmpregadorPromotora { CodigoPromotora = 3, CodigoEmpregador = 7, PossuiConsultaMargem = true } }, "10.0.0.1", 9);
            bo.AtualizarListaEmpregadorSindicato(TipoConsultaEmpregador.Sindicato, 4,
                new EmpregadorSindicatos { new EmpregadorSindicato { CodigoSindicato = 4, CodigoEmpregador = 8 } });

            // Each list update first deletes every link for the given side (employer 7, sindicato
            // 4) and then inserts each item. The sindicato insert uses the item's codes, not the
            // key.
            Assert.Equal(new[]
            {
                "IXTEREN_SP_PROMOTORAEMPREGADOR_EXCLUIR_EMPREGADOR_V2|7|77",
                "IXTEREN_SP_PROMOTORAEMPREGADOR_INCLUIR|3|7|S|N",
                "IXTEREN_SP_SINDICATOEMPREGADOR_EXCLUIR_SINDICATO|4",
                "IXTEREN_SP_SINDICATOEMPREGADOR_INCLUIR|4|8"
            }, dados.Journal());
            // The audit line carries CARTAO, the IP and the user id passed in.
            Assert.StartsWith("ACESSO_SP_EXTRATO_TRANSACAO_INCLUIR|CARTAO|10.0.0.1|9|2|", dados.Journal("ACESSO").Single());

            // A null list throws with this prefix. The journal stays at four lines, so neither
            // failing call left a command behind.
            var erro = Assert.Throws<Exception>(() => bo.AtualizarListaEmpregadorPromotora(TipoConsultaEmpregador.Promotora, 3, null, "10.0.0.1", 9));
            Assert.StartsWith("Erro na atualização da lista: ", erro.Message);
            Assert.Throws<Exception>(() => bo.AtualizarListaEmpregadorSindicato(TipoConsultaEmpregador.Empregador, 7, null));
            Assert.Equal(4, dados.Journal().Length);
        }

        [Fact]
        public void GetDataSetToCSV_devolve_o_conjunto_da_procedure()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_EMPREGADOR_DATASET_CSV_V4", DadosTeste.Tabela(new[] { "NOME" }, new object[] { "Prefeitura" }));

            // The DataSet of the procedure comes back as is, with its column names.
            Assert.Equal("Prefeitura", new BoEmpregador().GetDataSetToCSV("operador").Tables[0].Rows[0]["NOME"]);
        }

        [Fact]
        public void EmpregadorPossuiLimite_bloqueia_vencido_ou_com_saldo_no_limite()
        {
            using var dados = new DadosTeste();
            var bo = new BoEmpregador();
            DateTime amanha = DateTime.Today.AddDays(1);

            // A null employer throws a plain Exception rather than ArgumentNullException.
            Assert.Throws<Exception>(() => bo.EmpregadorPossuiLimite(null));
            // A limit that expired the day before blocks, while one expiring today still passes.
            Assert.False(bo.EmpregadorPossuiLimite(EmpregadorComLimite(0, DateTime.Today.AddDays(-1))));
            Assert.True(bo.EmpregadorPossuiLimite(EmpregadorComLimite(0, DateTime.Today)));
            // With no balance procedure file staged, the balance reads as 0.
            Assert.Equal(0, bo.ConsultarLimiteSaldo(7));
            Assert.True(bo.EmpregadorPossuiLimite(EmpregadorComLimite(10000, amanha)));

            dados.Procedure("IXTEREN_SP_EMPREGADOR_CONSULTA_LIMITE_SALDO_V3", DadosTeste.Tabela(new[] { "SALDO" }, new object[] { 10000.0 }));
            Assert.Equal(10000.0, bo.ConsultarLimiteSaldo(7));
            // With a balance of 10000, a limit of exactly 10000 blocks, and one cent more passes.
            Assert.False(bo.EmpregadorPossuiLimite(EmpregadorComLimite(10000, amanha)));
            Assert.True(bo.EmpregadorPossuiLimite(EmpregadorComLimite(10000.01, amanha)));
            Assert.Throws<FormatException>(() => bo.EmpregadorPossuiLimite(new Empregador { Codigo = "ABC", ValorLimite = 1, DataVencimentoLimite = amanha }));
        }
    }
}
