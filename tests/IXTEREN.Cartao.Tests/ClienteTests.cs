/*
 * Checks the client, profession and proponent business objects against a DadosTeste that answers
 * each stored-procedure name with a table registered beforehand. Each fact registers the tables
 * first, calls BoCliente, BoProfissao or BoProponente, then asserts on the objects read back and
 * on the journal: the procedure calls in the order made, each written as the name and its
 * arguments joined by '|'. The Linha helpers build one-row tables whose column names carry the
 * prefix the reading code expects, such as CL for the client and CH for its history. Journal
 * indexes in the assertions depend on that order of calls.
 */
using System.Data;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Exceptions;
using static IXTEREN.Cartao.DML.TiposCartao;
using static IXTEREN.Padrao.DML.Tipos;
using TipoDocumento = IXTEREN.Padrao.Tipos.TipoDocumento;

namespace IXTEREN.Cartao.Tests
{
    /// <summary>
    /// Each fact makes its own DadosTeste, so one fact's registered tables and journal never reach
    /// another.
    /// </summary>
    public class ClienteTests
    {
        /// <summary>
        /// The client columns without prefix, split on single spaces by LinhaCliente; their order
        /// here becomes the column order of the table built.
        /// </summary>
        private const string CAMPOS = "CODCLI IDEXT CHAVEEXT NOMECLI NOMECARTAO TPFJ CPF DTNASC RG DTEMISS RGLOCEMI RGUFEMI NATUCID NATUUF SEXO NOMEMAE ESTCIV TPRESID TEMPRESID NOMEPAI CNH NATOCUP APOSENTADO EMPRESA DTADMIS CODPROF CARGO CNPJEMP RENDA RENDAOUT NRBENEF IDENTMARG MESANOCC MATRINST REF1 DDDREF1 FONEREF1 REF2 DDDREF2 FONEREF2 TPCONTA BCONR AGNR CONTA CONTADV CONJNOME CONJCPF CONJRG CONJDTNASC CONJRENDA EMAIL RAMOATIV TIPOINST DTCAD USUCAD DTALT USUALT CPFREPR NOMEREPR";

        /// <summary>
        /// A client row under the column prefix (CL, or CH for history): the values given, "0" for numbers
        /// and a date for dates.
        /// </summary>
        private static DataTable LinhaCliente(string pPrefixo, params (string Campo, string Valor)[] pValores)
        {
            // Each column's value is chosen in three steps. A pair given for it wins;
            // FirstOrDefault gives the default tuple, with a null Valor, when no pair matches.
            // Otherwise columns starting with "DT", and CONJDTNASC, get a fixed ISO date text.
            // Columns found in the numeric list get "0", and the rest get empty text. The list
            // test is a substring check on one string, so CONTA, which sits inside TPCONTA, also
            // gets "0". For example, ("ESTCIV", "2") keeps "2", NOMEPAI becomes "" and DTNASC gets
            // the date text.
            string[] campos = CAMPOS.Split(' ');
            object[] valores = campos.Select(c => pValores.FirstOrDefault(v => v.Campo == c).Valor
                ?? (c.StartsWith("DT") || c == "CONJDTNASC" ? "2000-01-01" : "CODCLI ESTCIV TPRESID NATOCUP CODPROF RENDA RENDAOUT TPCONTA CONJRENDA TIPOINST".Contains(c) ? "0" : "")).ToArray<object>();
            // The prefix goes before every column name, e.g. "CL" + "CODCLI" gives "CLCODCLI", and
            // the values stay in the same order.
            return DadosTeste.Tabela(campos.Select(c => pPrefixo + c).ToArray(), valores);
        }

        /// <summary>
        /// TPEND 2 reads back as TipoEndereco.Comercial, and LATITUDE stays the text "-23.5", as
        /// the first fact asserts.
        /// </summary>
        private static DataTable LinhaEndereco(string pPrefixo) => DadosTeste.Tabela(
            new[] { "TPEND", "CEP", "END", "NREND", "CMPLTO", "BAIRRO", "CIDADE", "UF", "LATITUDE", "LONGITUDE" }.Select(c => pPrefixo + c).ToArray(),
            new object[] { 2, "01310100", "AV PAULISTA", "1000", "", "BELA VISTA", "SAO PAULO", "SP", "-23.5", "-46.6" });

        /// <summary>
        /// TPTEL 3 and OPERADORA 4 match the codes that the inclusion writes for a mobile phone, so
        /// a row that is read back and one that is written can be compared.
        /// </summary>
        private static DataTable LinhaTelefone(string pPrefixo) => DadosTeste.Tabela(
            new[] { "TPTEL", "DDD", "FONE", "OPERADORA" }.Select(c => pPrefixo + c).ToArray(), new object[] { 3, "11", "999998888", 4 });

        /// <summary>
        /// Profession code 3 with external id EXT3 and class 1. This serves the client query, which
        /// holds CODPROF 3, and the BoProfissao look-ups.
        /// </summary>
        private static DataTable LinhaProfissao() => DadosTeste.Tabela(
            new[] { "PFCODPROF", "PFCODCLASSE", "PFCODIGO", "PFDESCRICAO", "PFIDEXT" }, new object[] { 3, 1, "P03", "ANALISTA", "EXT3" });

        /// <summary>
        /// Sends one fixed client in raw form (lower case, accents, an apostrophe, punctuation in
        /// the CEP, phone, agency and account) so that the journal shows how IncluirCliente cleans
        /// it. Only the history flag, the person type and the profession vary. The result is the
        /// code that the inclusion procedure returns.
        /// </summary>
        private static int Incluir(bool pHistorico, TipoPessoa pTipoPessoa, int pCodigoProfissao, string pDescricaoProfissao)
        {
            // The spaces and hyphen in this CEP are stripped, and Residencial goes as 1 in the
            // journal.
            var enderecos = new Enderecos { new Endereco { TipoEndereco = TipoEndereco.Residencial, CEP = " 01310-100 ", Logradouro = "AV PAULISTA", Numero = "1000" } };
            // The hyphen in the number is dropped: the journal expects "999998888".
            var telefones = new Telefones { new Telefone { TipoTelefone = TipoTelefone.Celular, DDD = "11", NumeroTelefone = "99999-8888", Operadora = TipoOperadora.Vivo } };
            return new BoCliente().IncluirCliente(pHistorico, "joão d'ávila", "joão d'ávila", pTipoPessoa, "12345678909", new DateTime(1980, 5, 1), "123", new DateTime(2000, 1, 1), "SSP", "SP", "são paulo", "SP",
                Sexo.Masculino, EstadoCivil.Solteiro, TipoResidencia.Propria, "5", true, "josé", "ana",
                NaturezaOcupacao.Assalariado, "acme ltda.", new DateTime(2010, 1, 1), pCodigoProfissao, pDescricaoProfissao, "analista", "11222333000181", 3000, 0, "NB-123º", "M1", "012026",
                "ref um", "11", "12345678", "ref dois", "11", "87654321", TipoConta.ContaCorrente, "341", "0001-9", "12.345-6", "7",
                "", "", "", new DateTime(1980, 1, 1), 0, "a@b.com", "servicos", TipoInstalacao.Urbana,
                enderecos, telefones, "operador", null, null);
        }

        [Fact]
        public void Consultas_leem_o_cliente_com_enderecos_telefones_e_profissao()
        {
            using var dados = new DadosTeste();
            // Only these columns are set; the rest take LinhaCliente's defaults. TPFJ "F" reads as
            // tpFisica, ESTCIV "2" as Casado, and TEMPRESID "5" comes back as "05".
            var cliente = new[] { ("CODCLI", "7"), ("NOMECLI", "MARIA"), ("TPFJ", "F"), ("SEXO", "F"), ("ESTCIV", "2"), ("TEMPRESID", "5"), ("CODPROF", "3"), ("NRBENEF", "998877"), ("TPCONTA", "1") };
            // The same canned row answers both the by-code and the by-benefit query.
            foreach (string proc in new[] { "CODIGO_V5", "BENEFICIO_V6" })
                dados.Procedure("IXTEREN_SP_CLIENTECONSULTA_" + proc, LinhaCliente("CL", cliente));
            dados.Procedure("IXTEREN_SP_CLIENTE_ENDERECOCONSULTA_CODIGO", LinhaEndereco("CE"));
            dados.Procedure("IXTEREN_SP_CLIENTE_TELEFONECONSULTA_CODIGO", LinhaTelefone("CT"));
            dados.Procedure("IXTEREN_SP_PROFISSAO_CONSULTAR_V2", LinhaProfissao());
            // The history row has a different name and sex, so the assertions can tell a history
            // read from a current one.
            dados.Procedure("IXTEREN_SP_CLIENTE_HISTORICO_CONSULTA_V4", LinhaCliente("CH", ("CODCLI", "7"), ("NOMECLI", "MARIA ANTIGA"), ("SEXO", "M")));
            dados.Procedure("IXTEREN_SP_CLIENTE_HISTORICO_ENDERECOCONSULTA", LinhaEndereco("CEH"));
            dados.Procedure("IXTEREN_SP_CLIENTE_HISTORICO_TELEFONECONSULTA", LinhaTelefone("CTH"));
            var bo = new BoCliente();

            Cliente porCodigo = bo.ConsultarCliente_Codigo(7);
            Assert.Equal("MARIA", porCodigo.DadosCliente.NomeCliente);
            Assert.Equal(TipoPessoa.tpFisica, porCodigo.DadosCliente.TipoPessoa);
            Assert.Equal(Sexo.Feminino, porCodigo.DadosCliente.Sexo);
            Assert.Equal(EstadoCivil.Casado, porCodigo.DadosCliente.EstadoCivil);
            // The time at residence is read back as two digits, zero-padded on the left.
            Assert.Equal("05", porCodigo.DadosCliente.TempoResidencia);
            Assert.Equal(TipoConta.ContaCorrente, porCodigo.ReferenciaBancaria.TipoConta);
            Assert.Equal("ANALISTA", porCodigo.DadosCliente.DadosEmpresa.DescricaoProfissao);
            Assert.Equal(TipoEndereco.Comercial, porCodigo.DadosCliente.Enderecos.Single().TipoEndereco);
            Assert.Equal(TipoOperadora.Vivo, porCodigo.DadosCliente.Telefones.Single().Operadora);
            // By benefit the client comes without addresses or phones.
            Assert.Empty(bo.ConsultarCliente_Beneficio("998877").DadosCliente.Enderecos);
            // The canned history row holds CODCLI 7 and still answers code 70, so this argument is
            // not what is under test.
            Cliente historico = bo.ConsultarClienteHistorico_Codigo(70);
            Assert.Equal("MARIA ANTIGA", historico.DadosCliente.NomeCliente);
            Assert.Equal(Sexo.Masculino, historico.DadosCliente.Sexo);
            Assert.Equal("-23.5", historico.DadosCliente.Enderecos.Single().Latitude);
            Assert.Equal("999998888", historico.DadosCliente.Telefones.Single().NumeroTelefone);
        }

        [Fact]
        public void Consultas_sem_registro_e_profissao_que_falta()
        {
            using var dados = new DadosTeste();
            var bo = new BoCliente();

            // With nothing registered, each query reports absence in its own way: a null list, an
            // empty collection, a client with code 0, or null. A caller must check each one
            // accordingly.
            Assert.Null(bo.ObterListaClientes_Login("operador"));
            Assert.Empty(bo.ConsultarCliente_CPF("12345678909"));
            Assert.Equal(0, ((Cliente)bo.ConsultarDadosBase_CPF("12345678909")).CodigoCliente);
            Assert.Null(bo.ConsultarCliente_Codigo(7));
            Assert.Null(bo.ConsultarProfissao(3));
            // A profession code that the lookup does not find leaves an empty description.
            dados.Procedure("IXTEREN_SP_CLIENTECONSULTA_BENEFICIO_V6", LinhaCliente("CL", ("CODPROF", "3")));
            Assert.Equal("", bo.ConsultarCliente_Beneficio("998877").DadosCliente.DadosEmpresa.DescricaoProfissao);
        }

        [Fact]
        public void IncluirCliente_grava_cliente_ou_historico_com_enderecos_e_telefones()
        {
            using var dados = new DadosTeste();
            // The inclusion codes come back in CODCLI and CODHCLI. Their values, 77 and 88, then
            // key the address and phone calls in the journal.
            dados.Procedure("IXTEREN_SP_CLIENTE_INCLUIR_V10", DadosTeste.Tabela(new[] { "CODCLI" }, new object[] { 77 }));
            dados.Procedure("IXTEREN_SP_CLIENTE_HISTORICO_INCLUIR_V7", DadosTeste.Tabela(new[] { "CODHCLI" }, new object[] { 88 }));

            Assert.Equal(77, Incluir(false, TipoPessoa.tpFisica, 3, null));
            Assert.Equal(88, Incluir(true, TipoPessoa.tpFisica, 3, null));

            // Each client or history insertion is followed by its address insertion and then its
            // phone insertion.
            string[] journal = dados.Journal();
            Assert.StartsWith("IXTEREN_SP_CLIENTE_INCLUIR_V10|", journal[0]);
            // The CEP goes as digits only and Residencial as 1, and the six optional address
            // fields left unset go as NULL.
            Assert.Equal("IXTEREN_SP_CLIENTE_ENDERECOINCLUIR_V2|77|1|01310100|AV PAULISTA|1000|NULL|NULL|NULL|NULL|NULL|NULL", journal[1]);
            Assert.Equal("IXTEREN_SP_CLIENTE_TELEFONEINCLUIR_V3|77|3|11|999998888|4", journal[2]);
            Assert.StartsWith("IXTEREN_SP_CLIENTE_HISTORICO_INCLUIR_V7|", journal[3]);
            Assert.StartsWith("IXTEREN_SP_CLIENTE_HISTORICO_ENDERECOINCLUIR_V2|88|1|01310100|", journal[4]);
            // The history phone procedure has no version suffix, unlike the client one.
            Assert.Equal("IXTEREN_SP_CLIENTE_HISTORICO_TELEFONEINCLUIR|88|3|11|999998888|4", journal[5]);
        }

        [Fact]
        public void IncluirCliente_limpa_nomes_e_numeros_e_inclui_a_profissao_que_falta()
        {
            using var dados = new DadosTeste();
            // Any profession insertion here returns code 41, which the client row then carries.
            dados.Procedure("IXTEREN_SP_PROFISSAO_INCLUIR_V2", DadosTeste.Tabela(new[] { "PFCODPROF" }, new object[] { 41 }));

            // With code 0 and a description, the profession is included first, before the client
            // insertion.
            Incluir(false, TipoPessoa.tpNone, 0, "Analista");
            Incluir(false, TipoPessoa.tpJuridica, 0, " ");

            string[] journal = dados.Journal();
            // The nature of occupation goes as 1 for the salaried member passed. The description
            // is kept as given, not upper-cased, followed by an empty external id and code.
            Assert.Equal("IXTEREN_SP_PROFISSAO_INCLUIR_V2|1|Analista|||0", journal[0]);
            string[] campos = journal[1].Split('|');
            // Names are upper-cased with accents and the apostrophe removed; tpNone goes as "F",
            // the same as a physical person.
            Assert.Equal(new[] { "JOAO DAVILA", "JOAO DAVILA", "F" }, campos[1..4]);
            // Text such as the natural city and the two names further on gets the same
            // upper-casing and accent removal, and the sex is stored as "M".
            Assert.Equal(new[] { "SAO PAULO", "M", "JOSE", "ANA" }, new[] { campos[10], campos[12], campos[16], campos[17] });
            // The company name loses its trailing period, code 41 from the profession insertion
            // replaces the 0 passed, and the job title is upper-cased.
            Assert.Equal(new[] { "ACME LTDA", "41", "ANALISTA" }, new[] { campos[20], campos[22], campos[23] });
            // The benefit number loses its "º" here, whereas AlterarCliente keeps it.
            Assert.Equal("NB-123", campos[27]);
            Assert.Equal(new[] { "REF UM", "REF DOIS" }, new[] { campos[28], campos[31] });
            // The bank code stays, and the agency and account keep only their digits: "0001-9"
            // becomes "00019" and "12.345-6" becomes "123456".
            Assert.Equal(new[] { "341", "00019", "123456", "7" }, campos[35..39]);
            // The missing legal representative goes as empty text, not as NULL.
            Assert.Equal(new[] { "", "" }, campos[51..53]);
            // Code zero with a blank description: no profession is included and the code stays 0.
            campos = journal.Last(l => l.StartsWith("IXTEREN_SP_CLIENTE_INCLUIR_V10|")).Split('|');
            // tpJuridica goes as "J".
            Assert.Equal(new[] { "J", "0" }, new[] { campos[3], campos[22] });
            // Only the first of the two inclusions produced a profession insertion.
            Assert.Single(journal, l => l.StartsWith("IXTEREN_SP_PROFISSAO_INCLUIR_V2|"));
        }

        [Fact]
        public void AlterarCliente_regrava_cadastro_enderecos_e_telefones_e_inclui_a_profissao()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROFISSAO_INCLUIR_V2", DadosTeste.Tabela(new[] { "PFCODPROF" }, new object[] { 42 }));
            // A residential phone goes as type 1 with operator code 2, as the journal below
            // expects.
            var telefones = new Telefones { new Telefone { TipoTelefone = TipoTelefone.Residencial, DDD = "11", NumeroTelefone = "3333-4444", Operadora = TipoOperadora.Oi } };

            // Only the profession description varies. The address list is null, the phones are
            // replaced, and the last argument true is stored as "S".
            void Alterar(string pDescricaoProfissao) => new BoCliente().AlterarCliente(7, "maria é", "maria", new DateTime(1980, 5, 1), "123", new DateTime(2000, 1, 1), "SSP", "SP", "santos", "SP",
                Sexo.Feminino, EstadoCivil.Casado, TipoResidencia.Alugada, "3", false, "pai", "mãe",
                NaturezaOcupacao.Autonomo, "loja", new DateTime(2010, 1, 1), 0, pDescricaoProfissao, "dona", "", 2000, 0, "NB-9º",
                "M1", "012026", "", "", "", "", "", "", TipoConta.ContaPoupanca, "001", "12-3", "45.6", "0",
                "", "", "", new DateTime(1980, 1, 1), 0, "m@b.com", "", TipoInstalacao.Rural,
                null, telefones, "supervisor", null, null, null, true);

            Alterar("costureira");
            string[] journal = dados.Journal();
            // The nature of occupation for the self-employed member goes as 2, and the description
            // is kept as given.
            Assert.Equal("IXTEREN_SP_PROFISSAO_INCLUIR_V2|2|costureira|||0", journal[0]);
            string[] campos = journal[1].Split('|');
            // "maria é" becomes "MARIA E": the accent is removed and the text upper-cased.
            Assert.Equal(new[] { "IXTEREN_SP_CLIENTE_ALTERAR_V10", "7", "MARIA E" }, campos[0..3]);
            Assert.Equal(new[] { "42", "DONA" }, campos[21..23]);
            // The benefit number is stored as received here.
            Assert.Equal("NB-9º", campos[26]);
            Assert.Equal("S", campos.Last());
            // The alteration deletes the client's addresses and phones, passing 0 where the
            // single-address inclusion passes its type, and then inserts only the phones given. A
            // null address list inserts no address.
            Assert.Equal(new[] { "IXTEREN_SP_CLIENTE_ENDERECOEXCLUIR_V2|7|0", "IXTEREN_SP_CLIENTE_TELEFONEEXCLUIR_V2|7|0",
                "IXTEREN_SP_CLIENTE_TELEFONEINCLUIR_V3|7|1|11|33334444|2" }, journal[2..]);

            // Code zero with a blank description: no profession is included and the code stays 0.
            Alterar(" ");
            journal = dados.Journal();
            Assert.Single(journal, l => l.StartsWith("IXTEREN_SP_PROFISSAO_INCLUIR_V2|"));
            // The first call wrote five lines, indexes 0 to 4, and the second call wrote no
            // profession line, so its alteration line is index 5. Field 21 of that line is the
            // profession code, still 0.
            Assert.Equal("0", journal[5].Split('|')[21]);
        }

        [Fact]
        public void Atualizacoes_do_cliente_gravam_cada_dado()
        {
            using var dados = new DadosTeste();
            // The copy returns the new client's code in CODCLI, here 99.
            dados.Procedure("IXTEREN_SP_CLIENTE_COPIAR_V5", DadosTeste.Tabela(new[] { "CODCLI" }, new object[] { 99 }));
            var bo = new BoCliente();

            bo.AtualizarClienteDadosBasicos(7, "MARIA", new DateTime(1980, 5, 1), Sexo.Feminino, "PAI", "MAE", "operador");
            // ContaSalario goes as 3.
            bo.AtualizarDadosBancarios(7, TipoConta.ContaSalario, "341", "1", "2", "3", "operador");
            // Correspondencia goes as 3. This call deletes only the client's address of that type
            // before inserting.
            bo.IncluirEnderecoCliente(7, TipoEndereco.Correspondencia, "01310-100", "RUA A", "10", "", "CENTRO", "SANTOS", "SP", "", "");
            bo.AtualizarClienteIDExterno(7, "ID-1");
            bo.AtualizarClienteChaveExterna(7, "CH-1");
            bo.AlterarEnderecoLatLgn(7, "01310100", "10", "-23.9", "-46.3");
            bo.GravarIdEnderecoBMP(7, "BMP-5");
            bo.ValidarCadastroCliente(7, 55, 3);
            Assert.Equal(99, bo.CopiarCadastroCliente(7, "MARIA", "998877", "", new DateTime(1980, 5, 1), "012026", "M1", "operador"));

            string[] journal = dados.Journal();
            // The date goes as round-trip ISO text with the time, and the sex as "F".
            Assert.StartsWith("IXTEREN_SP_CLIENTE_ATUALIZAR_DADOSBASICOS_V2|7|MARIA|1980-05-01T00:00:00|F|PAI|MAE|operador|", journal[0]);
            Assert.StartsWith("IXTEREN_SP_CLIENTE_ATUALIZAR_DADOSBANCARIOS|7|3|341|1|2|3|operador|", journal[1]);
            Assert.Equal("IXTEREN_SP_CLIENTE_ENDERECOEXCLUIR_V2|7|3", journal[2]);
            // Unlike the full inclusion, this call keeps the CEP with its hyphen and sends unset
            // fields as empty text rather than NULL.
            Assert.Equal("IXTEREN_SP_CLIENTE_ENDERECOINCLUIR_V2|7|3|01310-100|RUA A|10||CENTRO|SANTOS|SP||", journal[3]);
            Assert.Equal(new[] { "IXTEREN_SP_CLIENTE_ATUALIZAR_IDEXT|7|ID-1", "IXTEREN_SP_CLIENTE_ATUALIZAR_CHAVEEXT|7|CH-1",
                "IXTEREN_SP_CLIENTE_ENDERECO_ALTERAR_LATLGN|7|01310100|10|-23.9|-46.3", "IXTEREN_SP_CLIENTE_ENDERECO_ATUALIZAR_ID_BMP_V1|7|BMP-5" }, journal[4..8]);
            Assert.StartsWith("IXTEREN_SP_CLIENTE_VALIDAR_CADASTRO_V3|7|55|3|", journal[8]);
            Assert.StartsWith("IXTEREN_SP_CLIENTE_COPIAR_V5|7|MARIA|998877||1980-05-01T00:00:00|012026|M1|operador|", journal[9]);
        }

        [Fact]
        public void Atualizacao_cadastral_inclui_consulta_muda_status_e_aprova()
        {
            using var dados = new DadosTeste();
            // The inclusion returns the id of the update request in CAID.
            dados.Procedure("IXTEREN_SP_CLIENTE_ATUALIZACAO_INCLUIR", DadosTeste.Tabela(new[] { "CAID" }, new object[] { 12 }));
            // CASITCAD "APR" reads back as TipoSituacaoProposta.Aprovado, with the raw code kept
            // in StatusCadastroString.
            dados.Procedure("IXTEREN_SP_CLIENTE_ATUALIZACAO_CONSULTAR", DadosTeste.Tabela(
                new[] { "CAID", "CACODCLI", "CACODHCLI", "CANOMECLI", "CACPF", "CADTCAD", "CAUSUCAD", "CADTALT", "CAUSUALT", "CASITCAD", "CACODCLINOVO" },
                new object[] { 12, 7, 70, "MARIA", "12345678909", new DateTime(2026, 1, 2), "operador", new DateTime(2026, 1, 3), "supervisor", "APR", 0 }));
            var bo = new BoCliente();

            // The name is upper-cased, and Cadastro goes as "CAD".
            Assert.Equal(12, bo.IncluirAtualizacaoCliente(7, 70, "maria", "12345678909", TipoSituacaoProposta.Cadastro, "operador"));
            ClienteAtualizacao atualizacao = bo.ConsultarAtualizacoesCliente("12345678909", TipoSituacaoProposta.Aprovado).Single();
            bo.AlterarStatusAtualizacaoCadastral(12, TipoSituacaoProposta.Andamento, "supervisor");
            bo.AprovarAtualizacaoCadastral(12, "supervisor");

            Assert.Equal(TipoSituacaoProposta.Aprovado, atualizacao.StatusCadastro);
            Assert.Equal(new object[] { 70, "MARIA", "APR" }, new object[] { atualizacao.CodigoHistoricoCliente, atualizacao.NomeCliente, atualizacao.StatusCadastroString });
            string[] journal = dados.Journal();
            Assert.StartsWith("IXTEREN_SP_CLIENTE_ATUALIZACAO_INCLUIR|7|70|MARIA|12345678909|CAD|operador|", journal[0]);
            // Andamento goes as "AND".
            Assert.StartsWith("IXTEREN_SP_CLIENTE_ATUALIZACAO_STATUS|12|AND|supervisor|", journal[1]);
            Assert.StartsWith("IXTEREN_SP_CLIENTE_ATUALIZACAO_APROVAR_V3|12|supervisor|", journal[2]);
        }

        [Fact]
        public void Documentos_do_cliente_consulta_inclui_e_exclui()
        {
            using var dados = new DadosTeste();
            string[] colunas = { "CDIDARQ", "CDCPF", "CDNOMEARQ", "CDEXTENSAO", "CDTAMANHO", "CDTIPODOC", "CDUSUCAD", "CDDTCAD", "CDUSUALT", "CDDTALT" };
            // The lower-case "jpg" extension still reads as TipoExtensaoArquivo.JPG. CDTIPODOC 2
            // reads as RG and 1 as ClienteCpf.
            dados.Procedure("IXTEREN_SP_CLIENTE_DOCUMENTOS_CONSULTAR", DadosTeste.Tabela(colunas,
                new object[] { 9, "12345678909", "rg.jpg", "jpg", 100, 2, "operador", new DateTime(2026, 1, 2), "operador", new DateTime(2026, 1, 2) },
                new object[] { 10, "12345678909", "cpf.pdf", "PDF", 200, 1, "operador", new DateTime(2026, 1, 2), "operador", new DateTime(2026, 1, 2) }));
            dados.Procedure("IXTEREN_SP_CLIENTE_DOCUMENTOS_CONSULTAR_TIPO", DadosTeste.Tabela(colunas,
                new object[] { 10, "12345678909", "cpf.pdf", "PDF", 200, 1, "operador", new DateTime(2026, 1, 2), "operador", new DateTime(2026, 1, 2) }));
            var bo = new BoCliente();

            PropostaDocumentos documentos = bo.ConsultarDocumentosCliente("12345678909");
            var porTipo = (PropostaDocumento)bo.ConsultarDocumentosProposta("12345678909", TipoDocumento.ClienteCpf).Single();
            // RG goes as 2, and the extension is upper-cased to "PNG".
            bo.IncluirDocumento("12345678909", "rg.png", TipoDocumento.RG, "png", 300, 3);
            bo.ExcluirDocumento(9, 3);

            Assert.Equal(2, documentos.Count);
            Assert.Equal(IXTEREN.Padrao.Tipos.TipoExtensaoArquivo.JPG, ((PropostaDocumento)documentos[0]).ExtensaoArquivo);
            Assert.Equal(TipoDocumento.RG, documentos[0].TipoDocumento);
            Assert.Equal(new object[] { 10, TipoDocumento.ClienteCpf }, new object[] { porTipo.IDArquivo, porTipo.TipoDocumento });
            string[] journal = dados.Journal();
            Assert.StartsWith("IXTEREN_SP_CLIENTE_DOCUMENTOS_INCLUIR|12345678909|rg.png|2|PNG|300|3|", journal[0]);
            Assert.StartsWith("IXTEREN_SP_CLIENTE_DOCUMENTOS_EXCLUIR|9|3|", journal[1]);
        }

        [Fact]
        public void Profissoes_inclui_consulta_e_lista_e_recusa_natureza_nao_declarada()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROFISSAO_INCLUIR_V2", DadosTeste.Tabela(new[] { "PFCODPROF" }, new object[] { 41 }));
            dados.Procedure("IXTEREN_SP_PROFISSAO_CONSULTAR_V2", LinhaProfissao());
            dados.Procedure("IXTEREN_SP_PROFISSOES_LISTA_V2", DadosTeste.Tabela(new[] { "PFCODPROF", "PFCODCLASSE", "PFCODIGO", "PFDESCRICAO", "PFIDEXT" },
                new object[] { 3, 1, "P03", "ANALISTA", "EXT3" }, new object[] { 4, 1, "P04", "GERENTE", "EXT4" }));
            var bo = new BoProfissao();

            // Pensionista goes as 5, and the new code comes back in PFCODPROF.
            Assert.Equal(41, bo.IncluirProfissao(NaturezaOcupacao.Pensionista, "Pensionista", "P05", "EXT5"));
            // 99 is no declared nature of occupation, so a MsgWarningException is thrown before
            // any procedure call.
            Assert.Throws<MsgWarningException>(() => bo.IncluirProfissao(99, "Nada"));
            Assert.Equal("ANALISTA", bo.Consultar(3).Descricao);
            Assert.Equal(NaturezaOcupacao.Assalariado, bo.ConsultarPorIdExterno("EXT3").NaturezaOcupacao);
            Assert.Equal("EXT3", new BoCliente().ConsultarProfissao(3).IdExterno);
            // The list by nature keeps the order of the canned rows.
            Assert.Equal(new[] { "ANALISTA", "GERENTE" }, ((Profissoes)bo.ObterListaDeProfissao(NaturezaOcupacao.Assalariado)).Select(p => p.Descricao));
            // The external id goes before the code; the refused one reaches no procedure.
            Assert.Equal(new[] { "IXTEREN_SP_PROFISSAO_INCLUIR_V2|5|Pensionista|EXT5|P05|0" }, dados.Journal());
        }

        [Fact]
        public void Proponente_inclui_com_telefones_e_consulta_pelo_codigo()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROPONENTE_INCLUIR", DadosTeste.Tabela(new[] { "PCCODPROP" }, new object[] { 31 }));
            dados.Procedure("IXTEREN_SP_PROPONENTECONSULTA_CODIGO", DadosTeste.Tabela(
                new[] { "PCCODPROP", "PCCODCLI", "PCNOMECLI", "PCCPF", "PCDTNASC", "PCNRBENEF", "PCEMAIL", "PCDTCAD", "PCUSUCAD" },
                new object[] { 31, 7, "MARIA", "12345678909", new DateTime(1980, 5, 1), "998877", "m@b.com", new DateTime(2026, 1, 2), "operador" }));
            dados.Procedure("IXTEREN_SP_PROPONENTE_TELEFONECONSULTA_CODIGO", LinhaTelefone("PT"));
            var bo = new BoProponente();
            var telefones = new Telefones { new Telefone { TipoTelefone = TipoTelefone.Celular, DDD = "11", NumeroTelefone = "999998888", Operadora = TipoOperadora.Tim } };

            // The name is upper-cased and the "º" is dropped from the benefit number. The returned
            // code 31 keys the phone insertion.
            Assert.Equal(31, bo.IncluirProponente(7, "maria", "12345678909", new DateTime(1980, 5, 1), "NB-1º", "m@b.com", telefones, "operador"));
            Cliente proponente = bo.ConsultarProponente_Codigo(31);

            Assert.Equal(new[] { "IXTEREN_SP_PROPONENTE_INCLUIR|7|MARIA|12345678909|1980-05-01T00:00:00|NB-1|m@b.com|operador|0",
                "IXTEREN_SP_PROPONENTE_TELEFONEINCLUIR|31|3|11|999998888|3" }, dados.Journal());
            // The canned proponent row has no person-type column, yet the proponent reads as
            // tpFisica.
            Assert.Equal(new object[] { 31, 7, TipoPessoa.tpFisica }, new object[] { proponente.CodigoProponente, proponente.CodigoCliente, proponente.DadosCliente.TipoPessoa });
            // The operator comes from the canned PT row, code 4, not from the phone that was
            // included.
            Assert.Equal(TipoOperadora.Vivo, proponente.DadosCliente.Telefones.Single().Operadora);
        }
    }
}
