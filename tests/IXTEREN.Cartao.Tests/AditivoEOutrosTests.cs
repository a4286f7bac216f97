/*
 * Each test sets the result tables that named stored procedures return through DadosTeste, calls
 * one Bo class, and then checks what came back and the lines DadosTeste.Journal() recorded. A
 * journal line is the procedure name followed by its arguments, joined by '|'. Dates appear as
 * yyyy-MM-ddTHH:mm:ss, a null argument appears as NULL, and doubles use a dot, as in 150.5.
 * Consulta procedures never appear in the journal, so the tests use the journal to check writes
 * and the returned objects to check reads.
 */
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.Tests
{
    /// <summary>
    /// Amendments, API tokens, audit log, CNAB remittance, Lecca assignment, Aarin accounts,
    /// disbursements and e-mail domains, each through its Bo class against the database stand-in.
    /// </summary>
    public class AditivoEOutrosTests
    {
        /// <summary>
        /// Fixed reference date. Rows and arguments built from it render as 2026-03-10T00:00:00, so
        /// expected journal strings can be written literally.
        /// </summary>
        private static readonly DateTime Dia = new DateTime(2026, 3, 10);

        [Fact]
        public void Aditivo_incluido_devolve_o_numero_e_e_cancelado_e_consultado()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROPOSTA_ADITIVO_INCLUIR_V1", DadosTeste.Tabela(new[] { "RETORNO" }, new object[] { 1 }));
            dados.Procedure("IXTEREN_SP_PROPOSTA_ADITIVO_CONSULTAR_V1", DadosTeste.Tabela(
                new[] { "PAID", "PANRPROP", "PATPADITIVO", "PACODUSUADESAO", "PADTADESAO", "PACODUSUCANCEL", "PADTCANCEL" },
                new object[] { 7, 1234, 1, 10, Dia, 11, Dia.AddDays(1) }));
            var bo = new BoAditivo();
            // IncluirAditivo and CancelarAditivo stamp today's date at midnight in this format, so
            // the expected lines depend on the day the test runs.
            string hoje = DateTime.Today.ToString("yyyy-MM-ddTHH:mm:ss");

            // The returned 1 comes from the RETORNO column registered above. The include line ends
            // with 0 as its last argument, while the cancel line has no such field.
            Assert.Equal(1, bo.IncluirAditivo(1234, TiposCartao.TipoPropostaAditivo.RedeMaisSaude, 10));
            bo.CancelarAditivo(1234, TiposCartao.TipoPropostaAditivo.RedeMaisSaude, 11);
            Aditivo aditivo = bo.ConsultarAditivo(1234, TiposCartao.TipoPropostaAditivo.RedeMaisSaude);

            Assert.Equal(new[]
            {
                $"IXTEREN_SP_PROPOSTA_ADITIVO_INCLUIR_V1|1234|1|10|{hoje}|0",
                $"IXTEREN_SP_PROPOSTA_ADITIVO_CANCELAR_V1|1234|1|11|{hoje}"
            }, dados.Journal());
            // Only ID, type and cancel date are checked. The type reads back as RedeMaisSaude from
            // PATPADITIVO 1, which is the same value the calls sent as the second journal field.
            Assert.Equal(7, aditivo.ID);
            Assert.Equal(TiposCartao.TipoPropostaAditivo.RedeMaisSaude, aditivo.TipoAditivo);
            Assert.Equal(Dia.AddDays(1), aditivo.DataCancelamento);
        }

        [Fact]
        public void Token_incluido_e_consultado_por_sistema_e_nulo_sem_registro()
        {
            using var dados = new DadosTeste();
            var bo = new BoApiToken();
            // With no result table registered for the consulta procedure, the lookup returns null
            // rather than an empty token.
            Assert.Null(bo.ConsultarToken("PARCEIRO"));

            bo.IncluirToken("PARCEIRO", "Bearer", 3600, "acesso", "renovacao", "operador");
            dados.Procedure("IXTEREN_SP_API_TOKEN_CONSULTAR", DadosTeste.Tabela(
                new[] { "ATID", "ATSISTEMA", "ATTKTYPE", "ATVALIDADE", "ATACCESSTK", "ATREFRESHTK", "ATDTCAD" },
                new object[] { 3, "PARCEIRO", "Bearer", 3600, "acesso", "renovacao", Dia }));
            APIToken token = bo.ConsultarToken("PARCEIRO");

            // Two consultas ran, but only the include shows in the journal.
            string linha = Assert.Single(dados.Journal());
            // The field between the refresh token and the operator is matched only by prefix and
            // suffix, so its exact value is never asserted.
            Assert.StartsWith("IXTEREN_SP_API_TOKEN_INCLUIR_V2|PARCEIRO|Bearer|3600|acesso|renovacao|", linha);
            Assert.EndsWith("|operador", linha);
            Assert.Equal(3, token.IDToken);
            Assert.Equal("acesso", token.access_token);
            Assert.Equal(Dia, token.DataHoraCadastro);
        }

        [Fact]
        public void AuditLog_registra_o_acesso_no_servico_de_acesso()
        {
            using var dados = new DadosTeste();

            new BoAuditLogCartao().RegistrarAuditLog("operador", "WebAppCartao", "/pages/esteiraprocessos/icpropostadetalhes", "estacao-1", 1234, "Consulta");

            // Journal("ACESSO") keeps the audit call apart from the default journal. The CARTAO
            // argument is added by the Bo and is not passed by the caller. The trailing field
            // after the description is left unchecked.
            string linha = Assert.Single(dados.Journal("ACESSO"));
            Assert.StartsWith("ACESSO_SP_AUDITLOG_INCLUIR|CARTAO|operador|WebAppCartao|/pages/esteiraprocessos/icpropostadetalhes|estacao-1|1234|Consulta|", linha);
            Assert.Empty(dados.Journal());
        }

        [Fact]
        public void Descricao_do_AuditLog_ignora_caixa_e_barra_final_e_e_vazia_para_caminho_desconhecido()
        {
            // The path match ignores letter case and any run of trailing slashes, and the proposal
            // number is appended after the colon.
            Assert.Equal("Consulta de detalhes da Proposta: 1234", BoAuditLogCartao.ObterDescricaoAuditLog("/Pages/EsteiraProcessos/ICPropostaDetalhes//", "1234"));
            // A null proposal leaves the text ending in ": ", with nothing appended.
            Assert.Equal("Consulta de detalhes do Cliente, na Proposta: ", BoAuditLogCartao.ObterDescricaoAuditLog("/pages/esteiraprocessos/icclientedetalhes", null));
            Assert.Equal(string.Empty, BoAuditLogCartao.ObterDescricaoAuditLog("/pages/esteiraprocessos/outra", "1"));
            // A bare slash and a blank string both reduce to no known page, so each gives an empty
            // description like the unknown path above.
            Assert.Equal(string.Empty, BoAuditLogCartao.ObterDescricaoAuditLog("/", "1"));
            Assert.Equal(string.Empty, BoAuditLogCartao.ObterDescricaoAuditLog("  ", "1"));
        }

        [Fact]
        public void CNAB_Santander_devolve_as_propostas_da_remessa()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_CNABSTD_PROPOSTAS_CONSULTAR", DadosTeste.Tabela(new[] { "NRPROP", "VLRPARC" }, new object[] { 1234, 150.5 }, new object[] { 1235, 99.9 }));

            var ds = new BoCNABSantander().ConsultarPropostasRemessaCNAB();

            // The DataSet comes back with the registered rows in their original order, so Rows[1]
            // is proposal 1235.
            Assert.Equal(2, ds.Tables[0].Rows.Count);
            Assert.Equal(1235, ds.Tables[0].Rows[1]["NRPROP"]);
        }

        [Fact]
        public void Cessao_Lecca_inclui_a_parcela_da_operacao()
        {
            using var dados = new DadosTeste();

            new BoCessaoLecca().IncluirOperacaoCessaoLecca("REG1", "CLI1", 1234, "CT1", "CS1", "12345678901", 2, Dia, 150.5, 301);

            string linha = Assert.Single(dados.Journal());
            Assert.StartsWith("IXTEREN_SP_CESSAO_LECCA_INCLUIR_V1|", linha);
            // The Dia argument is written as 2026-03-10T00:00:00. The one leading field before
            // REG1 is not checked.
            Assert.EndsWith("|REG1|CLI1|1234|CT1|CS1|12345678901|2|2026-03-10T00:00:00|150.5|301", linha);
        }

        [Fact]
        public void Conta_Aarin_grava_e_le_ids_e_biometria()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_CONTAARIN_IDS_SEL_PERSONID_V1", DadosTeste.Tabela(new[] { "AINRPROP", "AIPERSONID", "AIDATABASE" }, new object[] { 1234, "pessoa", Dia }));
            dados.Procedure("IXTEREN_SP_CONTAAARIN_BIOMETRIA_SEL_IDPESSOA_V1", DadosTeste.Tabela(new[] { "ABPERSONID", "ABNRSEQ", "ABCONFIRMED", "ABCREATEDAT", "ABUPDATEDAT" }, new object[] { "pessoa", 2, "S", Dia, null }));
            var bo = new BoContaAarin();

            bo.IncluirIdsAarin(1234, "conta", "pessoa", "processo", Dia);
            bo.AtualizarIdsPorPersonId("pessoa", "tarefa", null);
            bo.IncluirBiometria("conta", "pessoa", "tarefa", Dia);
            bo.AtualizarBioMetria("pessoa", "tarefa", "https://bio", true, Dia.AddDays(1));
            AarinIDs ids = bo.ConsultarAarinIDsPorPersonId("pessoa");
            AarinBiometria biometria = bo.ConsultarBiometriaPorIdPessoa("pessoa");

            // The third argument of the IDs update is null and is written as NULL. A new biometria
            // starts with an empty URL, N and NULL. Passing true to the update writes S.
            Assert.Equal(new[]
            {
                "IXTEREN_SP_CONTAARIN_IDS_INC_V1|1234|conta|pessoa|processo||||2026-03-10T00:00:00",
                "IXTEREN_SP_CONTAARIN_IDS_UPD_PERSONID_V1|pessoa|tarefa|NULL",
                "IXTEREN_SP_CONTAAARIN_BIOMETRIA_INC_V1|conta|pessoa|tarefa|2026-03-10T00:00:00||N|NULL",
                "IXTEREN_SP_CONTAAARIN_BIOMETRIA_UPD_V1|pessoa|tarefa|https://bio|S|2026-03-11T00:00:00"
            }, dados.Journal());
            Assert.Equal(1234, ids.NumeroProposta);
            // The IDs table has no account column, so AccountId reads back as an empty string, not
            // null.
            Assert.Equal(string.Empty, ids.AccountId);
            Assert.Equal(Dia, ids.CreatedAt);
            // ABCONFIRMED "S" maps to true, and the DBNull in ABUPDATEDAT maps to a null
            // UpdatedAt.
            Assert.True(biometria.Confirmed);
            Assert.Equal(2, biometria.NumeroSequencial);
            Assert.Null(biometria.UpdatedAt);
        }

        [Fact]
        public void Desembolso_lista_substitui_o_dia_e_lista_vazia_nao_grava()
        {
            using var dados = new DadosTeste();
            var bo = new BoDesembolso();

            bo.IncluirDesembolso(new List<Desembolso>());
            bo.IncluirDesembolso(new List<Desembolso>
            {
                new Desembolso { NumeroProposta = 1234, DataBase = Dia, DataLiberacao = Dia, ValorLiberado = 900 },
                new Desembolso { NumeroProposta = 1234, DataBase = Dia, DataLiberacao = Dia.AddDays(1), ValorLiberado = 100 }
            });
            bo.ExcluiDesembolso(1234, Dia, Dia.AddDays(1));

            string[] journal = dados.Journal();
            // The empty list produces no lines. The two-item list produces one delete by proposal
            // and base date with a NULL release date, then one include per item. ExcluiDesembolso
            // adds a fourth line carrying its release date.
            Assert.Equal(4, journal.Length);
            Assert.Equal("IXTEREN_SP_Desembolso_Excluir_V1|1234|2026-03-10T00:00:00|NULL", journal[0]);
            // The three zeros and the fields after the value come from Desembolso defaults, and
            // only the prefix is asserted.
            Assert.StartsWith("IXTEREN_SP_Desembolso_Incluir_V1|1234|2026-03-10T00:00:00|2026-03-10T00:00:00|0|0|0|900|", journal[1]);
            Assert.StartsWith("IXTEREN_SP_Desembolso_Incluir_V1|1234|2026-03-10T00:00:00|2026-03-11T00:00:00|0|0|0|100|", journal[2]);
            Assert.Equal("IXTEREN_SP_Desembolso_Excluir_V1|1234|2026-03-10T00:00:00|2026-03-11T00:00:00", journal[3]);
        }

        [Fact]
        public void Desembolso_consultado_por_proposta_e_filtrado_por_datas()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_Desembolso_Consultar_V2", DadosTeste.Tabela(new[] { "DDNRPROP", "DDDTBASE", "DDDTLIB", "DDVLRLIB", "DDKEY" },
                new object[] { 1234, Dia, Dia.AddDays(1), 900.0, "K1" },
                new object[] { 1234, Dia.AddHours(9), Dia.AddDays(2), 100.0, "K2" },
                new object[] { 1234, Dia.AddDays(-1), Dia, 50.0, "K3" }));
            var bo = new BoDesembolso();

            Assert.Equal(3, bo.ConsultarDesembolso(1234).Count);
            // With one date, rows are kept by base date on that day, ignoring the time. K1 and K2
            // (base at 09:00) stay, and K3 (base the day before) is dropped, leaving 900 then 100.
            Assert.Equal(new[] { 900.0, 100.0 }, bo.ConsultarDesembolso(1234, Dia).Select(d => d.ValorLiberado));
            // With two dates, the second filters the release date by day as well. K2 is released
            // on 2026-03-12 at midnight and still matches the 08:00 argument, while K1's release
            // on the 11th does not.
            Desembolso liberado = Assert.Single(bo.ConsultarDesembolso(1234, Dia, Dia.AddDays(2).AddHours(8)));
            Assert.Equal(100.0, liberado.ValorLiberado);
            Assert.Equal("K2", liberado.KeyDesembolso);
        }

        [Fact]
        public void Dominio_de_email_incluido_excluido_e_consultado()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_EMAILDOMINIOS_CONSULTA", DadosTeste.Tabela(new[] { "EDID", "EDDOMINIO" }, new object[] { 1, "empresa.com.br" }, new object[] { 2, "empresa.com" }));
            var bo = new BoEmailDominios();

            bo.IncluirDominio("empresa.com.br");
            bo.ExcluirDominio("antiga.com.br");
            // The registered rows come back as given, in order, regardless of the "empresa" filter
            // argument. The include and delete each journal just the domain.
            EmailDominios dominios = bo.ConsultarDominios("empresa");

            Assert.Equal(new[] { "IXTEREN_SP_EMAILDOMINIOS_INCLUIR|empresa.com.br", "IXTEREN_SP_EMAILDOMINIOS_EXCLUIR|antiga.com.br" }, dados.Journal());
            Assert.Equal(new[] { "empresa.com.br", "empresa.com" }, dominios.Select(d => d.Dominio));
            Assert.Equal(2, dominios[1].ID);
        }
    }
}
