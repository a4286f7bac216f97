/*
 * Tests BoEsteira, the workflow service, and EsteiraArquivoConversor. BoEsteira checks that
 * activity graphs are consistent, and it reads and writes workflows and activities through named
 * stored procedures. It also exports and imports workflow models as JSON, draws the approval path
 * as a diagram, and vets a user's action on a proposal. Each test registers result tables on a
 * DadosTeste by procedure name; BoEsteira reads those back. The test then compares
 * DadosTeste.Journal, whose entries are a procedure name followed by its parameters joined by '|',
 * with the expected writes. Linha gives activity rows for the database side and Atividade gives
 * in-memory activities for the static checks.
 */
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Padrao.Modelos.Esteira;
using System.Net;
using static IXTEREN.Cartao.DML.TiposCartao;
using Acao = IXTEREN.Padrao.DML.Tipos.TipoAcaoProcessoEsteira;

namespace IXTEREN.Cartao.Tests
{
    public class EsteiraTests
    {
        /// <summary>
        /// Columns of a workflow model row: code and name.
        /// </summary>
        private static readonly string[] ColunasEsteira = { "EMCODEST", "EMNOMEEST" };

        /// <summary>
        /// Linha's values are laid out position by position in this order, so both must change
        /// together.
        /// </summary>
        private static readonly string[] ColunasAtividade = { "ETCODEST", "ETNRATIV", "ETDESCRICAO", "ETFASE", "ETPROCESSO", "ETTPACAO",
            "ETNRAPR", "ETNRAPRF", "ETSITAPR", "ETTPACAOREP", "ETNRREP", "ETSITREP", "ETTPACAOPEN", "ETNRPEN", "ETSITPEN",
            "ETCNSFASE", "ETCNSALC", "ETAPRCNS", "ETRETFLUXO", "ETPROCESSAEMLOTE", "ETMAXHORAAPROVACAO", "ETSCRIPTAPR", "PSUSUCAD" };

        /// <summary>A row of workflow 4: approval to pApr, reject path finished, pending path open.</summary>
        private static object[] Linha(int pNumero, string pApr, string pAcao = "A", string pProcesso = "", string pValidaFase = "N", int pUsuario = 0)
        {
            // Fixed values: workflow 4, phase 3, a reject path with action "F" and no target, and
            // a pending path with action "A" and no target. The consecutive-approval and authority
            // flags are "N", there is no return or batch flag, and the deadline is 23:59. When
            // pApr is "0" (no next activity), the approval situation is blank too.
            return new object[] { 4, pNumero, "Ativ " + pNumero, 3, pProcesso, pAcao, pApr, "0", pApr == "0" ? "" : "APR", "F", "0", "",
                "A", "0", "", pValidaFase, "N", "N", false, false, "23:59", "", pUsuario };
        }

        /// <summary>
        /// Only the approval path is set; the final-approval, pending and reject targets are all
        /// "0".
        /// </summary>
        private static AtividadeEsteira Atividade(int pNumero, string pApr, Acao pAcao = Acao.AprovarEmEsteira, ProcessoEsteira pProcesso = ProcessoEsteira.NaoDefinido)
        {
            return new AtividadeEsteira { CodigoEsteira = 4, NumeroAtividade = pNumero, DescricaoAtividade = "Ativ " + pNumero, NumeroFase = 1,
                AtividadeAPR = pApr, AtividadeAPRF = "0", AtividadePEN = "0", AtividadeREP = "0", SituacaoAPR = "APR",
                AcaoProcessoEsteira = pAcao, ProcessoEsteira = pProcesso };
        }

        [Fact]
        public void ValidarAtivadadesEsteira_lista_as_inconsistencias()
        {
            // Activity 1 leads to 2, which finishes, so the check passes with an empty message.
            Assert.True(BoEsteira.ValidarAtivadadesEsteira(new AtividadesEsteira { Atividade(1, "2"), Atividade(2, "0", Acao.Finalizar) }, out string msg));
            Assert.Equal("", msg);

            // The approval walk starts from activity 1, so a set without it fails with that
            // message first.
            Assert.False(BoEsteira.ValidarAtivadadesEsteira(new AtividadesEsteira { Atividade(2, "0") }, out msg));
            Assert.StartsWith("Não existe uma atividade com o número 1.", msg);

            AtividadeEsteira semLote = Atividade(4, "0", Acao.Finalizar, ProcessoEsteira.LanlaLorClienteDadosCadastrais);
            semLote.PermiteProcessamentoEmLote = semLote.PermiteRetornoFluxo = true;
            AtividadeEsteira semProcesso = Atividade(5, "0", Acao.Finalizar);
            semProcesso.PermiteProcessamentoEmLote = semProcesso.PermiteRetornoFluxo = true;
            // Activities 1 and 2 point at each other, 3 points at a missing 9, and the two last
            // ones turn on batch and return-flow flags, one with a process and one with none.
            var invalidas = new AtividadesEsteira { Atividade(1, "2"), Atividade(2, "1"), Atividade(3, "9"), semLote, semProcesso };

            Assert.False(BoEsteira.ValidarAtivadadesEsteira(invalidas, out msg));
            // Each message is HTML-encoded inside an li item after a header with the count. The
            // loop found on the approval walk closes the text, followed by a line break.
            Assert.StartsWith("<h4>3 inconsistência(s) encontradas nas seguintes atividades</h4> ", msg);
            Assert.Contains("<li>" + WebUtility.HtmlEncode("Erro na atividade 3 pois não existe a atividade 9 na Esteira!") + "</li>", msg);
            Assert.Contains(WebUtility.HtmlEncode("O processo vinculado não permite processamento em lote."), msg);
            Assert.EndsWith("Loop nas atividades de 'aprovação' encontrado." + Environment.NewLine, msg);

            // A ';' list names the activity that holds it; a self-reference in it ends the walk.
            Assert.False(BoEsteira.ValidarAtivadadesEsteira(new AtividadesEsteira { Atividade(1, "2;9"), Atividade(2, "0", Acao.Finalizar) }, out msg));
            // The error names activity 1, the holder of the list, even though the missing 9 is its
            // second entry.
            Assert.Contains(WebUtility.HtmlEncode("Erro na atividade 1 pois não existe a atividade 9 na Esteira!"), msg);
            Assert.True(BoEsteira.ValidarAtivadadesEsteira(new AtividadesEsteira { Atividade(1, "1;2"), Atividade(2, "0", Acao.Finalizar) }, out msg));
            // An entry naming a missing activity ends the walk, also when more entries follow it.
            Assert.False(BoEsteira.ValidarAtivadadesEsteira(new AtividadesEsteira { Atividade(1, "9;2"), Atividade(2, "0", Acao.Finalizar) }, out msg));
        }

        [Fact]
        public void Esteiras_consulta_lista_pagina_inclui_e_altera()
        {
            using var dados = new DadosTeste();
            // Each Procedure call pairs a stored-procedure name with the tables BoEsteira gets
            // when it runs that name; the paged list also gets an output value.
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_CONSULTAR_V1", DadosTeste.Tabela(ColunasEsteira, new object[] { 4, "Padrão" }));
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_CONSULTAR_LISTA_V1", DadosTeste.Tabela(ColunasEsteira, new object[] { 4, "Padrão" }, new object[] { 5, "Consignado" }));
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO2_CONSULTAR_LISTA_V2", DadosTeste.Tabela(ColunasEsteira, new object[] { 5, "Consignado" }));
            // The output value 7 is the total that ConsultarEsteira_QtdListaPaginada returns,
            // regardless of the single row.
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_LISTA_PAG_V1", DadosTeste.Tabela(ColunasEsteira, new object[] { 5, "Consignado" }), DadosTeste.Saida(7));
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_INCLUIR_V1", DadosTeste.Tabela(new[] { "CODIGO" }, new object[] { 9 }));
            var bo = new BoEsteira();

            Assert.Equal("4 - Padrão", bo.ConsultarEsteira(4).CodigoENomeEsteira);
            Assert.Equal(2, bo.ConsultarListaEsteiras().Count);
            // With an argument, the list comes from the MODELO2 procedure, which here holds only
            // Consignado.
            Assert.Equal("Consignado", bo.ConsultarListaEsteiras(12).Single().NomeEsteira);
            Assert.Equal(5, bo.ConsultarEsteira_ListaPaginada(0, "Cons", 1, 10).Single().CodigoEsteira);
            // The name is compared trimmed and without case against the registered workflows, so "
            // padrão " is in use.
            Assert.True(bo.NomeEsteiraEmUso(" padrão "));
            Assert.False(bo.NomeEsteiraEmUso("Outra"));
            // The new code is read from the CODIGO column of the include procedure's result.
            Assert.Equal(9, bo.IncluirEsteira(new Esteira { NomeEsteira = "Nova" }));
            bo.AlterarEsteira(new Esteira { CodigoEsteira = 9, NomeEsteira = "Renomeada" });

            Assert.Equal(7, bo.ConsultarEsteira_QtdListaPaginada(0, "Cons"));
            // Only these three calls reach the journal; the queries are absent. The count runs the
            // paging procedure with flag S and zero paging values, and the include passes 0 after
            // the name.
            Assert.Equal(new[] { "IXTEREN_SP_ESTEIRA_MODELO_INCLUIR_V1|Nova|0", "IXTEREN_SP_ESTEIRA_MODELO_ALTERAR_V1|9|Renomeada",
                "IXTEREN_SP_ESTEIRA_MODELO_LISTA_PAG_V1|0|Cons|S|0|0|0" }, dados.Journal());
        }

        [Fact]
        public void Atividades_consulta_e_substitui_as_da_esteira_numa_transacao()
        {
            using var dados = new DadosTeste();
            // Activity 1 carries the process code PROPCAD and activity 2 the action "F".
            dados.Procedure("IXTEREN_SP_ESTEIRA_CONSULTAR_V8", DadosTeste.Tabela(ColunasAtividade, Linha(1, "2", pProcesso: "PROPCAD"), Linha(2, "0", "F")));
            dados.Procedure("IXTEREN_SP_ESTEIRA_PROPOSTA_CONSULTAR_V11", DadosTeste.Tabela(ColunasAtividade, Linha(2, "0", "F", pUsuario: 7)));
            dados.Procedure("IXTEREN_SP_ESTEIRA_ATIVIDADE_PROPOSTA_CONSULTAR_V1", DadosTeste.Tabela(new[] { "POSSUI_PROPOSTA" }, new object[] { 3 }));
            dados.Procedure("IXTEREN_SP_ESTEIRA_ATIV_EST_ORIGEM_V1", DadosTeste.Tabela(new[] { "ETNRATIV" }, new object[] { 1 }));
            dados.Procedure("IXTEREN_SP_ESTEIRA_DATASET_CSV_V3", DadosTeste.Tabela(new[] { "EMNOMEEST" }, new object[] { "Padrão" }));
            var bo = new BoEsteira();

            AtividadesEsteira atividades = bo.ConsultarAtividadesEsteira(4);
            // The process code is read back as its enum value, and "F" as Finalizar.
            Assert.Equal(ProcessoEsteira.LanlaLorPropostaCadastro, atividades[0].ProcessoEsteira);
            Assert.Equal(Acao.Finalizar, atividades[1].AcaoProcessoEsteira);
            Assert.Equal("Ativ 1", bo.ConsultarAtividadeEsteira(4, 1).DescricaoAtividade);
            Assert.Equal(7, bo.ConsultarAtividadeEsteiraProposta(123).CodigoUsuario);
            // A count of 3 in POSSUI_PROPOSTA is read as true.
            Assert.True(bo.AtividadeEsteiraPossuiProposta(4, 1));
            Assert.Equal(1, bo.ObterAtividadesEsteiraPorOrigem(12, 30).Tables[0].Rows[0]["ETNRATIV"]);
            // The DataSet is handed back with the registered table as its first table.
            Assert.Equal("Padrão", bo.GetDataSetToCSV("operador").Tables[0].Rows[0]["EMNOMEEST"]);

            // The replacement deletes the workflow's activities, then inserts each one; only the
            // start of the delete entry is checked.
            bo.AtualizarAtividadesEsteira(4, "operador", atividades);
            string[] journal = dados.Journal();
            Assert.Equal(3, journal.Length);
            Assert.StartsWith("IXTEREN_SP_ESTEIRA_EXCLUIR_V4|4|operador|", journal[0]);
            // The insert writes the process back as its code, PROPCAD, and the approval situation
            // APR.
            Assert.Equal("IXTEREN_SP_ESTEIRA_INCLUIR_V9|4|1|Ativ 1|3|2|0|0|0|APR|||PROPCAD|A|N|N|N|False|F|A|False|23:59|||N", journal[1]);
            Assert.Equal("IXTEREN_SP_ESTEIRA_INCLUIR_V9|4|2|Ativ 2|3|0|0|0|0|||||F|N|N|N|False|F|A|False|23:59|||N", journal[2]);

            // A failing activity undoes the whole replacement.
            atividades[1].ProcessoEsteira = (ProcessoEsteira)99999;
            Assert.Throws<MsgErroException>(() => bo.AtualizarAtividadesEsteira(4, "operador", atividades));
            // The journal still holds only the first replacement, so none of the failed call's
            // writes were kept.
            Assert.Equal(3, dados.Journal().Length);
        }

        [Fact]
        public void Modelo_exportado_e_importado_como_novo_ou_sobrescrito_com_auditoria()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_CONSULTAR_V1", DadosTeste.Tabela(ColunasEsteira, new object[] { 4, "Padrão" }));
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_CONSULTAR_LISTA_V1", DadosTeste.Tabela(ColunasEsteira, new object[] { 4, "Padrão" }));
            // Rows come back with activity 2 first; the imported model is written in order 1, 2.
            dados.Procedure("IXTEREN_SP_ESTEIRA_CONSULTAR_V8", DadosTeste.Tabela(ColunasAtividade, Linha(2, "0", "F"), Linha(1, "2", pProcesso: "PROPCAD")));
            var bo = new BoEsteira();

            string json = bo.ExportarModeloEsteira(4, new DateTime(2026, 1, 2), "CARTAO", "HML");

            // Only APRPROPAUT is available, so activity 1's PROPCAD cannot be kept on import.
            var opcoes = new OpcoesImportacaoEsteira { Json = json, Nome = "Cópia", LoginUsuario = "operador", NomeArquivo = "padrao.json",
                TamanhoArquivo = 512, ProcessosDisponiveis = new[] { "APRPROPAUT" } };
            // With no code given back for the header, nothing is written.
            Assert.Equal(MotivoFalhaImportacaoEsteira.Gravacao, Assert.Throws<FalhaImportacaoEsteiraException>(() => bo.ImportarModeloEsteira(opcoes)).Motivo);
            Assert.Empty(dados.Journal());

            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_INCLUIR_V1", DadosTeste.Tabela(new[] { "CODIGO" }, new object[] { 9 }));
            // With the include procedure now returning 9, the model is created as workflow 9.
            ResultadoImportacaoEsteira novo = bo.ImportarModeloEsteira(opcoes);
            Assert.Equal(9, novo.CodigoEsteira);
            Assert.Equal(new[] { "PROPCAD" }, novo.ProcessosOmitidos);
            // The result is AVISO because one process was dropped. Size 512 comes from the
            // options, origin 4 comes from the exported file, and the destination 9 is the new
            // code.
            Assert.Equal("acao=ImportacaoEsteira; resultado=AVISO; arquivo=padrao.json; tamanho=512; versao=1; origem=4; destino=9; modo=NOVO; nome=Cópia; atividades=2; omitidos=1", novo.ObservacaoAuditoria);

            // A process code in another case than the catalogue's keeps its process.
            Assert.Contains("\"PROPCAD\"", json);
            ResultadoImportacaoEsteira sobrescrito = bo.ImportarModeloEsteira(new OpcoesImportacaoEsteira { Json = json.Replace("\"PROPCAD\"", "\"propcad\""), Modo = ModoImportacaoEsteira.Sobrescrever,
                CodigoDestino = 4, LoginUsuario = "operador", NomeArquivo = "padrao.json", ProcessosDisponiveis = new[] { "PROPCAD" } });
            // With no file size given, the tamanho key is absent; the name is Padrão, as in the
            // file, and nothing was omitted, so the result is OK.
            Assert.Equal("acao=ImportacaoEsteira; resultado=OK; arquivo=padrao.json; versao=1; origem=4; destino=4; modo=SOBRESCRITA; nome=Padrão; atividades=2; omitidos=0", sobrescrito.ObservacaoAuditoria);

            // Expected journal: new header, delete and two inserts on 9; then header update,
            // delete and two inserts on 4.
            string[] journal = dados.Journal();
            Assert.Equal("IXTEREN_SP_ESTEIRA_MODELO_INCLUIR_V1|Cópia|0", journal[0]);
            Assert.StartsWith("IXTEREN_SP_ESTEIRA_EXCLUIR_V4|9|operador|", journal[1]);
            // On workflow 9 the process field is empty, because PROPCAD was omitted.
            Assert.StartsWith("IXTEREN_SP_ESTEIRA_INCLUIR_V9|9|1|Ativ 1|3|2|0|0|0|APR||||A|", journal[2]);
            Assert.Equal("IXTEREN_SP_ESTEIRA_MODELO_ALTERAR_V1|4|Padrão", journal[4]);
            // The lower-case "propcad" in the file is written back as the catalogue's PROPCAD.
            Assert.StartsWith("IXTEREN_SP_ESTEIRA_INCLUIR_V9|4|1|Ativ 1|3|2|0|0|0|APR|||PROPCAD|A|", journal[6]);
            Assert.Equal(8, journal.Length);

            // In each failure below the import stops before writing, so the journal stays at eight
            // entries.
            Assert.Equal(MotivoFalhaImportacaoEsteira.NomeDuplicado, FalhaAoImportar(bo, json.Replace("\"nome\": \"Padrão\"", "\"nome\": \" \""), null));
            // Overwrite mode without CodigoDestino is refused as an invalid destination.
            Assert.Equal(MotivoFalhaImportacaoEsteira.DestinoInvalido, FalhaAoImportar(bo, json, "Outra", ModoImportacaoEsteira.Sobrescrever));
            // " padrão" matches the existing "Padrão" once trimmed and case-folded, so it counts
            // as a duplicate.
            Assert.Equal(MotivoFalhaImportacaoEsteira.NomeDuplicado, FalhaAoImportar(bo, json, " padrão"));
            // Renumbering activity 1 to 3 leaves no activity 1, so the graph check fails.
            Assert.Equal(MotivoFalhaImportacaoEsteira.AtividadesInvalidas, FalhaAoImportar(bo, json.Replace("\"numeroAtividade\": 1,", "\"numeroAtividade\": 3,"), "Outra"));
            Assert.Equal(8, dados.Journal().Length);
        }

        /// <summary>
        /// Runs an import that must throw and returns the reason carried by the exception; if
        /// nothing is thrown, Assert.Throws fails the test.
        /// </summary>
        private static MotivoFalhaImportacaoEsteira FalhaAoImportar(BoEsteira pBo, string pJson, string pNome, ModoImportacaoEsteira pModo = ModoImportacaoEsteira.Novo)
        {
            var opcoes = new OpcoesImportacaoEsteira { Json = pJson, Nome = pNome, Modo = pModo, LoginUsuario = "operador" };
            return Assert.Throws<FalhaImportacaoEsteiraException>(() => pBo.ImportarModeloEsteira(opcoes)).Motivo;
        }

        [Fact]
        public void Diagrama_consultado_ou_gerado_pelo_caminho_de_aprovacao()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_ESTEIRA_CONSULTAR_DIAGRAMA_V1", DadosTeste.Tabela(new[] { "UML_ESTEIRA" }, new object[] { "@startuml" }));
            // The model row registered here is where the generated title "4 - Padrão" comes from.
            dados.Procedure("IXTEREN_SP_ESTEIRA_MODELO_CONSULTAR_V1", DadosTeste.Tabela(ColunasEsteira, new object[] { 4, "Padrão" }));
            Assert.Equal("@startuml", new BoEsteira().ConsultarDiagramaEsteira(4));

            var atividades = new List<AtividadeEsteira> { Atividade(1, "2", pProcesso: ProcessoEsteira.LanlaLorPropostaCadastro), Atividade(2, "0", Acao.Finalizar) };
            // PlantUML activity text: each activity as ":number - description;", an arrow labelled
            // with the linked process, stop after the finishing activity, and a closing line
            // break.
            string[] esperado = { "@startuml", "title 4 - Padrão", "start", ":1 - Ativ 1;", "-> Cartão - Visualizar Proposta;", ":2 - Ativ 2;", "stop", "@enduml", "" };
            Assert.Equal(string.Join(Environment.NewLine, esperado), BoEsteira.GerarDiagramaEsteira(atividades));

            // A self-reference, or an entry naming a missing activity, ends the path after activity 1.
            string apenasAtividade1 = ":1 - Ativ 1;" + Environment.NewLine + "-> Cartão - Visualizar Proposta;" + Environment.NewLine + "stop" + Environment.NewLine + "@enduml" + Environment.NewLine;
            atividades[0].AtividadeAPR = "1;2";
            Assert.EndsWith(apenasAtividade1, BoEsteira.GerarDiagramaEsteira(atividades));
            atividades[0].AtividadeAPR = "9;2";
            Assert.EndsWith(apenasAtividade1, BoEsteira.GerarDiagramaEsteira(atividades));
            atividades[0].AtividadeAPR = "2";
            atividades[1] = Atividade(2, "1");
            // Activities 1 and 2 now approve into each other, and the loop is raised as
            // MsgErroException.
            Assert.Throws<MsgErroException>(() => BoEsteira.GerarDiagramaEsteira(atividades));
        }

        [Fact]
        public void CriticarAcionamentoProposta_barra_cada_regra_da_atividade()
        {
            using var dados = new DadosTeste();
            // The proposal sits in activity 2 of phase 3, approves to 3, requires a phase check,
            // and was last handled by user 7.
            dados.Procedure("IXTEREN_SP_ESTEIRA_PROPOSTA_CONSULTAR_V11", DadosTeste.Tabela(ColunasAtividade, Linha(2, "3", pValidaFase: "S", pUsuario: 7)));
            var bo = new BoEsteira();
            var usuario = new Usuario { CodigoUsuario = 7, AlcadaUsuario = new AlcadaUsuario { Fases = new[] { "01" } } };

            Assert.Equal("Proposta Finalizada e não pode seguir esteira por este caminho!",
                Assert.Throws<MsgWarningException>(() => bo.CriticarAcionamentoProposta(10, TipoAcaoEsteira.Reprovar, usuario, 5)).Message);
            Assert.Equal("Favor informar um Motivo de Recusa!",
                Assert.Throws<MsgWarningException>(() => bo.CriticarAcionamentoProposta(10, TipoAcaoEsteira.Pendenciar, usuario)).Message);
            // Phase 3 is compared as "03" with the user's phases, so a user with only "01" is
            // barred.
            Assert.Equal("Usuário não pode atuar nesta fase da Esteira!",
                Assert.Throws<MsgWarningException>(() => bo.CriticarAcionamentoProposta(10, TipoAcaoEsteira.Aprovar, usuario)).Message);

            usuario.AlcadaUsuario.Fases = new[] { "03" };
            Assert.Equal("Essa atividade não permite Aprovação Consecutiva!",
                Assert.Throws<MsgErroException>(() => bo.CriticarAcionamentoProposta(10, TipoAcaoEsteira.Aprovar, usuario)).Message);
            usuario.CodigoUsuario = 8;
            // Another user passes every rule and gets the current activity back.
            Assert.Equal(2, bo.CriticarAcionamentoProposta(10, TipoAcaoEsteira.Aprovar, usuario).NumeroAtividade);

            dados.Procedure("IXTEREN_SP_ESTEIRA_PROPOSTA_CONSULTAR_V11", DadosTeste.Tabela(ColunasAtividade, Linha(2, "0")));
            // With no approval target, approving is refused whatever the user.
            Assert.StartsWith("Essa atividade não permite ",
                Assert.Throws<MsgErroException>(() => bo.CriticarAcionamentoProposta(10, TipoAcaoEsteira.Aprovar, usuario)).Message);
        }

        [Fact]
        public void Conversor_normaliza_e_conta_destinos_e_saneia_processos()
        {
            // Entries are trimmed, "0" and repeats are dropped and order is kept: " 3;0;3; 12 "
            // gives "3;12".
            Assert.Equal("3;12", EsteiraArquivoConversor.NormalizarDestino(" 3;0;3; 12 ", true));
            // At most two targets are kept: "101;102;103" gives "101;102".
            Assert.Equal("101;102", EsteiraArquivoConversor.NormalizarDestino("101;102;103", true));
            // With false, only the first target is kept.
            Assert.Equal("5", EsteiraArquivoConversor.NormalizarDestino("5;7", false));
            // A list left empty after cleaning is written as "0".
            Assert.Equal("0", EsteiraArquivoConversor.NormalizarDestino(";0; ", true));
            // Distinct nonzero targets are counted: "5;5;0" counts 1, and null counts 0.
            Assert.Equal(1, EsteiraArquivoConversor.ContarDestinos("5;5;0"));
            Assert.Equal(0, EsteiraArquivoConversor.ContarDestinos(null));

            var modelo = new EsteiraModelo { Atividades = new[] { "abc", " X ", " ", "X", "x" }.Select(p => new EsteiraAtividadeArquivo { Processo = p }).ToList() };
            // Unknown processes are reported once, trimmed and compared without case, so " X ",
            // "X" and "x" give "X".
            Assert.Equal(new[] { "X" }, EsteiraArquivoConversor.SanearProcessos(modelo, new[] { "ABC" }));
            // A known process keeps its own text ("abc" for catalogue "ABC"); blank and unknown
            // ones become null.
            Assert.Equal(new[] { "abc", null, null, null, null }, modelo.Atividades.Select(a => a.Processo));

            Assert.Throws<MsgErroException>(() => EsteiraArquivoConversor.MontarAtividades(new[] { new EsteiraAtividadeArquivo { Fase = 10 } }));
            // A final-approval list with two targets is refused.
            Assert.Throws<MsgErroException>(() => EsteiraArquivoConversor.MontarAtividades(new[] { new EsteiraAtividadeArquivo { Fase = 1, AtividadeAprf = "2;3" } }));
        }
    }
}
