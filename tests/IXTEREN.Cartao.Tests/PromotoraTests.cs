/*
 * Exercises BoPromotora against result sets registered per procedure name in DadosTeste. Tests
 * read promoters back from rows and check the journal of procedure calls that each write leaves,
 * split on '|' into its parameters. Promotoras gives full rows that differ only in PRCODPROM,
 * NovaPromotora gives a minimal promoter with chosen e-mails, and Codigo gives the one-column
 * result an insert answers with. IncluirPromotoraComEstrutura chains promoter, manager, operator,
 * shop and user inserts, each taking the code the previous one returned, across this database and
 * the ACESSO one. The failure test shows nothing stays written when the first or the last step
 * gets no code.
 */
using System.Data;
using IXTEREN.Acesso.DML;
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Util.DML;

namespace IXTEREN.Cartao.Tests
{
    public class PromotoraTests
    {
        private static DataTable Promotoras(params object[] pCodigos)
        {
            // The 34 columns of a promoter row; the values in each row below line up with them by
            // position.
            string[] colunas = { "PRCODMAT", "PRCODPROM", "PRNOMEPROM", "PRCNPJ", "PRNMFANT", "PRCEPCOM", "PRENDCOM", "PRNRENDCOM", "PRCMPLTOCOM",
                "PRBAICOM", "PRCIDCOM", "PRUFCOM", "PRDDDCOM", "PRFONECOM", "PRDDDCEL", "PRFONECEL", "PREMAIL", "PRATIVO", "PRACECNS", "PRCNSINAD",
                "PRCODPLANO", "PRCTRLPARC", "PRCTRLDUT", "PRDIASDUT", "PRVLRMETA", "PRCODEXT", "PRGERENTERESP", "PRDTCAD", "PRUSUCAD", "PRDTALT",
                "PRUSUALT", "PRTPCONTA", "PRBANCOCC", "PRVISDOCINT" };
            // Flags use S and N, and PRTPCONTA 1 with PRBANCOCC 341 fill the bank account. The
            // e-mail column ends with a separator, so it splits into three entries, the last one
            // empty.
            return DadosTeste.Tabela(colunas, pCodigos.Select(c => new object[] { 1, c, "ALFA PROMOTORA", "11222333000181", "ALFA", "01001000", "RUA A",
                "10", "", "CENTRO", "SAO PAULO", "SP", "11", "33334444", "11", "999998888", "a@alfa.com;b@alfa.com;", "S", "N", "S", 3, "N", "S", 5,
                1000.5, "EXT-9", "JOAO", new DateTime(2025, 1, 2), "cad", new DateTime(2025, 3, 4), "alt", 1, "341", "S" }).ToArray());
        }

        private static Promotora NovaPromotora(params string[] pEmails)
        {
            // Only the fields the structure inserts carry forward are set: name, CNPJ, external
            // code (CodigoBanco), matrix, city and registering user.
            Promotora promotora = new Promotora { NomePromotora = "ALFA PROMOTORA", CNPJ = "11222333000181", CodigoBanco = "EXT-9", Email = pEmails.ToList() };
            promotora.MatrizPromotora.Codigo = "000001";
            promotora.EnderecoComercial.Cidade = "SAO PAULO";
            promotora.DadosCadastro.UsuarioInclusao = "cad";
            return promotora;
        }

        private static DataTable Codigo(int pCodigo)
        {
            // One row in a CODIGO column, the shape every insert procedure here answers with; it
            // is read as the new record's code.
            return DadosTeste.Tabela(new[] { "CODIGO" }, new object[] { pCodigo });
        }

        [Fact]
        public void Consultas_leem_a_promotora_por_codigo_codigo_externo_cnpj_usuario_loja_pagina_e_total()
        {
            using var dados = new DadosTeste();
            foreach (string procedure in new[] { "IXTEREN_SP_PROMOTORACONSULTA_CODIGO_V9", "IXTEREN_SP_PROMOTORACONSULTA_CODEXT_V5", "IXTEREN_SP_PROMOTORACONSULTA_LOJA_V6" })
                dados.Procedure(procedure, Promotoras(57));
            foreach (string procedure in new[] { "IXTEREN_SP_PROMOTORACONSULTA_CNPJ_V6", "IXTEREN_SP_PROMOTORACONSULTA_USUARIO_V5" })
                dados.Procedure(procedure, Promotoras(57, 58));
            // One procedure answers the page with its rows and the total in its output parameter.
            dados.Procedure("IXTEREN_SP_PROMOTORACONSULTA_PAG_USUARIO_V8", Promotoras(57, 58), DadosTeste.Saida(42));
            var bo = new BoPromotora();

            // Integer codes come back padded to six digits: PRCODPROM 57 reads as 000057 and
            // PRCODMAT 1 as 000001.
            Promotora promotora = bo.ConsultarPromotora_Codigo(57);

            Assert.Equal("000057", promotora.Codigo);
            Assert.Equal("000001", promotora.MatrizPromotora.Codigo);
            Assert.Equal("ALFA PROMOTORA", promotora.NomePromotora);
            Assert.Equal("SAO PAULO", promotora.EnderecoComercial.Cidade);
            Assert.Equal(new[] { "a@alfa.com", "b@alfa.com", "" }, promotora.Email);
            Assert.True(promotora.Ativo && promotora.PossuiConsultaInadimplencia && promotora.ControlaDUT && promotora.PermiteVisualizarDocumentosInternos);
            Assert.False(promotora.AcessoSomenteConsultas || promotora.ControlaB1B2B3);
            Assert.Equal("EXT-9", promotora.CodigoBanco);
            Assert.Equal(TipoContaBancaria.ContaCorrente, promotora.Conta.TipoConta);
            Assert.Equal("341", promotora.Conta.Banco);
            // The row has no agency column, so Agencia stays null.
            Assert.Null(promotora.Conta.Agencia);
            Assert.Equal("alt", promotora.DadosCadastro.UsuarioAlteracao);
            Assert.Equal("000057", bo.ConsultarPromotora_CodExt("EXT-9").Codigo);
            Assert.Equal("000057", bo.ConsultarPromotora_Loja(40).Codigo);
            // The CNPJ and user procedures get two rows, and each returns one promoter per row in
            // row order.
            Assert.Equal(new[] { "000057", "000058" }, bo.ConsultarPromotora_CNPJ("11222333000181").Select(p => p.Codigo));
            Assert.Equal(2, bo.ConsultarPromotora_Usuario(1, "joao", TiposCartao.TipoSituacao.Ativo).Count);
            Assert.Equal(2, bo.ConsultarPromotora_ListaPaginada("joao", 0, "", "", "", "", "", "S", 1, 10).Count);
            // The list gives the 2 page rows, while the count gives 42 from the output parameter
            // of the same procedure.
            Assert.Equal(42, bo.ConsultarPromotora_QtdListaPaginada("joao", 0, "", "", "", "", "", "S"));
        }

        [Fact]
        public void Descricao_lista_cmss_e_csv_leem_a_base()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROMOTORACONSULTA_DESCRICAO", DadosTeste.Tabela(new[] { "DESCRICAO" }, new object[] { "ALFA PROMOTORA" }));
            dados.Procedure("IXTEREN_SP_PROMOTORACONSULTA_LISTA_V6", DadosTeste.Tabela(new[] { "PRCODPROM", "PRNOMEPROM", "PRCNPJ" },
                new object[] { 57, "ALFA PROMOTORA", "11222333000181" }, new object[] { 58, "BETA PROMOTORA", "44555666000172" }));
            dados.Procedure("IXTEREN_SP_PROMOTORA_DATASET_CSV_V3", DadosTeste.Tabela(new[] { "CODIGO", "NOME" }, new object[] { 57, "ALFA PROMOTORA" }));
            var bo = new BoPromotora();

            Assert.Equal("ALFA PROMOTORA", bo.ConsultarDescricaoPromotora(57));
            // ConsultarListaPromotoras is reached through the IBoCmssPromotora interface and maps
            // code, name and CNPJ from each of the two rows.
            CmssPromotoras lista = ((IXTEREN.Util.BLL.IBoCmssPromotora)bo).ConsultarListaPromotoras();
            Assert.Equal(new[] { 57, 58 }, lista.Select(p => p.CodigoPromotora));
            Assert.Equal("44555666000172", lista[1].CNPJ);
            Assert.Equal("ALFA PROMOTORA", bo.GetDataSetToCSV("joao").Tables[0].Rows[0]["NOME"]);
        }

        [Fact]
        public void Incluir_alterar_status_e_observacoes_gravam_a_promotora()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROMOTORA_INCLUIR_V9", Codigo(57));
            dados.Procedure("IXTEREN_SP_PROMOTORA_OBSERVACAO_CONSULTAR", DadosTeste.Tabela(
                new[] { "OBCODPROM", "OBNRSEQ", "OBOBS", "OBDTCAD", "OBUSUCAD", "OBACAO", "USLOGIN" },
                new object[] { 57, 1, "bloqueada", new DateTime(2025, 5, 6), 7, "N", "maria" }));
            var bo = new BoPromotora();

            int codigo = bo.IncluirPromotora("000001", "Alfa", "11222333000181", "alfa", "01001000", "rua a", "10", "", "centro", "sao paulo", "SP",
                "11", "33334444", "11", "999998888", new List<string> { "a@alfa.com", " ", "b@alfa.com" }, true, false, false, true, 5, 1000.5, "EXT-9",
                "cad", "JOAO", 1, "341", "0001", "12345", "6", "ALFA", "11222333000181", "https://alfa", "k1", "", "", true);
            // Same fields as the insert, but with the promoter code 57 first, so every field sits
            // one place later in the journal: the street is at 7 here against 6 on insert.
            bo.AlterarPromotora("57", "000001", "Alfa", "11222333000181", "alfa", "01001000", "rua b", "10", "", "centro", "sao paulo", "SP",
                "11", "33334444", "11", "999998888", new List<string> { "a@alfa.com" }, false, false, false, false, 0, 0, "EXT-9",
                "alt", "JOAO", 1, "341", "0001", "12345", "6", "ALFA", "11222333000181", "", "", "", "", false);
            Promotora promotora = NovaPromotora("c@alfa.com");
            promotora.Codigo = "58";
            // The object overload writes the same procedure, taking the code 58 and the name from
            // the Promotora.
            bo.AlterarPromotora(promotora);
            // TiposCartao.TipoSituacao.Inativo is written as N.
            bo.AlterarStatus(57, TiposCartao.TipoSituacao.Inativo);
            // TiposAcesso.TipoSituacao.Inativo is written as I, unlike the N of the card-side
            // status just above.
            bo.IncluirObservacaoPromotora(57, "bloqueada", TiposAcesso.TipoSituacao.Inativo, 7);
            PromotoraObservacoes observacoes = bo.ConsultarObservacaoPromotora(57, 7);

            Assert.Equal(57, codigo);
            string[][] journal = dados.Journal().Select(l => l.Split('|')).ToArray();
            // Five lines for the five write calls; the observation read adds no line.
            Assert.Equal(5, journal.Length);
            Assert.Equal(new[] { "IXTEREN_SP_PROMOTORA_INCLUIR_V9", "000001", "ALFA", "11222333000181", "ALFA" }, journal[0].Take(5));
            Assert.Equal(new[] { "RUA A", "SAO PAULO" }, new[] { journal[0][6], journal[0][10] });
            Assert.Equal(new[] { "a@alfa.com;b@alfa.com;", "S", "N" }, journal[0].Skip(16).Take(3));
            Assert.Equal(new[] { "1", "341", "0001", "12345", "6" }, journal[0].Skip(27).Take(5));
            // Fields 38 and 39 end the insert: the last argument, true, written as S, followed by
            // 0.
            Assert.Equal(new[] { "S", "0" }, journal[0].Skip(38));
            Assert.Equal(new[] { "IXTEREN_SP_PROMOTORA_ALTERAR_V9", "57", "000001", "ALFA" }, journal[1].Take(4));
            Assert.Equal(new[] { "RUA B", "a@alfa.com;", "alt" }, new[] { journal[1][7], journal[1][17], journal[1][25] });
            Assert.Equal(new[] { "IXTEREN_SP_PROMOTORA_ALTERAR_V9", "58", "000001", "ALFA PROMOTORA" }, journal[2].Take(4));
            Assert.Equal(new[] { "IXTEREN_SP_PROMOTORA_ALTERARSTATUS", "57", "N" }, journal[3]);
            Assert.Equal(new[] { "IXTEREN_SP_PROMOTORA_OBSERVACAO_INCLUIR", "57", "bloqueada", "7", "I" }, journal[4].Take(5));
            Assert.Equal("maria", observacoes.Single().LoginUsuario);
            Assert.Equal("N", observacoes[0].Acao);
        }

        [Fact]
        public void IncluirPromotoraComEstrutura_cria_promotora_gerente_operador_loja_e_usuario_numa_transacao()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_PROMOTORA_INCLUIR_V9", Codigo(57));
            dados.Procedure("IXTEREN_SP_GERENTE_INCLUIR", Codigo(12));
            dados.Procedure("IXTEREN_SP_OPERADOR_INCLUIR", Codigo(13));
            dados.Procedure("IXTEREN_SP_LOJA_INCLUIR", Codigo(14));
            dados.Procedure("ACESSO", "ACESSO_SP_USUARIO_INCLUIR", Codigo(99));
            var bo = new BoPromotora();

            ResultadoCadastroPromotora resultado = bo.IncluirPromotoraComEstrutura(NovaPromotora(" ", "a@alfa.com", "b@alfa.com"));
            // Passing false stops after the promoter insert: the code is 57 again and the manager
            // code is 0.
            ResultadoCadastroPromotora somentePromotora = bo.IncluirPromotoraComEstrutura(NovaPromotora(), false);

            Assert.Equal(new[] { 57, 12, 13, 14, 99 }, new[] { resultado.CodigoPromotora, resultado.CodigoGerente, resultado.CodigoOperador, resultado.CodigoPontoVenda, resultado.CodigoUsuario });
            // The login is API_ plus the promoter code, so 57 gives API_57; the external code is
            // the promoter's CodigoBanco.
            Assert.Equal("API_57", resultado.LoginUsuario);
            Assert.Equal("EXT-9", resultado.CodigoExternoUsuario);
            string[][] journal = dados.Journal().Select(l => l.Split('|')).ToArray();
            // Manager, operator and shop follow the promoter in that order, and the second call
            // adds only a promoter insert.
            Assert.Equal(new[] { "IXTEREN_SP_PROMOTORA_INCLUIR_V9", "IXTEREN_SP_GERENTE_INCLUIR", "IXTEREN_SP_OPERADOR_INCLUIR", "IXTEREN_SP_LOJA_INCLUIR", "IXTEREN_SP_PROMOTORA_INCLUIR_V9" },
                journal.Select(l => l[0]));
            // Each record carries the code of the one before it and the first non-blank e-mail.
            Assert.Equal(new[] { "57", "ALFA PROMOTORA" }, journal[1].Skip(1).Take(2));
            Assert.Equal("a@alfa.com", journal[1][16]);
            Assert.Equal(new[] { "12", "ALFA PROMOTORA" }, journal[2].Skip(1).Take(2));
            // The operator gets the whole list joined with ';' with the blank dropped, while the
            // manager and shop get only the first non-blank e-mail.
            Assert.Equal("a@alfa.com;b@alfa.com;", journal[2][17]);
            // The shop record carries J and the promoter's CNPJ after the operator code 13 and the
            // name.
            Assert.Equal(new[] { "13", "ALFA PROMOTORA", "J", "11222333000181" }, journal[3].Skip(1).Take(4));
            Assert.Equal(new[] { "a@alfa.com", "S", "N", "cad" }, new[] { journal[3][19], journal[3][27], journal[3][28], journal[3][29] });
            string[][] acesso = dados.Journal("ACESSO").Select(l => l.Split('|')).ToArray();
            // Two ACESSO writes, the user and its origin, both from the first call; the call with
            // false writes none there.
            Assert.Equal(2, acesso.Length);
            Assert.Equal(new[] { "ACESSO_SP_USUARIO_INCLUIR", "UTIL", "API_57" }, acesso[0].Take(3));
            // This field holds a generated 12-character value, and only its length is checked.
            Assert.Equal(12, acesso[0][3].Length);
            Assert.Equal(new[] { "ALFA PROMOTORA", "", "1900-01-01T00:00:00", "P", "P", "M", "a@alfa.com" }, acesso[0].Skip(4).Take(7));
            // The origin ties user API_57 to origin type 2, with the promoter's code and name.
            Assert.Equal(new[] { "ACESSO_SP_ORIGEM_USUARIO_INCLUIR", "API_57", "2", "57", "ALFA PROMOTORA" }, acesso[1]);
            Assert.Equal(57, somentePromotora.CodigoPromotora);
            Assert.Equal(0, somentePromotora.CodigoGerente);
        }

        [Fact]
        public void IncluirPromotoraComEstrutura_nao_grava_nada_quando_falha()
        {
            using var dados = new DadosTeste();
            // The long e-mail below is 92 letters plus @alfa.com, 101 characters, one over the 100
            // limit.
            var bo = new BoPromotora();

            // A first e-mail over 100 characters is refused before anything is written.
            Assert.Throws<MsgErroException>(() => bo.IncluirPromotoraComEstrutura(NovaPromotora("", new string('a', 92) + "@alfa.com")));
            // No code back for the promoter: its own connection transaction is rolled back.
            Assert.Throws<InvalidOperationException>(() => bo.IncluirPromotoraComEstrutura(NovaPromotora(), false));
            // Neither the refused e-mail nor the promoter insert without a code leaves any line in
            // the journal.
            Assert.Empty(dados.Journal());
            // No code back for the user: the whole structure is rolled back, on both databases.
            dados.Procedure("IXTEREN_SP_PROMOTORA_INCLUIR_V9", Codigo(57));
            dados.Procedure("IXTEREN_SP_GERENTE_INCLUIR", Codigo(12));
            dados.Procedure("IXTEREN_SP_OPERADOR_INCLUIR", Codigo(13));
            dados.Procedure("IXTEREN_SP_LOJA_INCLUIR", Codigo(14));
            // Every step except the ACESSO user insert is registered, so the user insert is the
            // one that yields no code.
            Assert.Throws<InvalidOperationException>(() => bo.IncluirPromotoraComEstrutura(NovaPromotora("a@alfa.com")));
            Assert.Empty(dados.Journal());
            Assert.Empty(dados.Journal("ACESSO"));
        }

        [Fact]
        public void AtualizarListaFinanciamentos_troca_as_tabelas_com_registro_da_rotina()
        {
            using var dados = new DadosTeste();
            // The ACESSO log entry answers 321, and that code goes into the delete of the
            // promoter's tables, so it is obtained before the delete.
            dados.Procedure("ACESSO", "ACESSO_SP_EXTRATO_TRANSACAO_INCLUIR", Codigo(321));

            new BoPromotora().AtualizarListaFinanciamentos(57, new List<TabFinPromotoras> { new TabFinPromotoras { IDTabela = 5 }, new TabFinPromotoras { IDTabela = 6 } }, "10.0.0.1", 7);

            string[] journal = dados.Journal();
            // The old links of promoter 57 are deleted as a whole, then each table in the list is
            // inserted, 5 then 6.
            Assert.Equal("IXTEREN_SP_TABFIN_PROMOTORAS_EXCLUIR_PROMOTORAS_V2|0|57|321", journal[0]);
            Assert.StartsWith("IXTEREN_SP_TABFIN_PROMOTORAS_INCLUIR|5|57|", journal[1]);
            Assert.StartsWith("IXTEREN_SP_TABFIN_PROMOTORAS_INCLUIR|6|57|", journal[2]);
            Assert.StartsWith("ACESSO_SP_EXTRATO_TRANSACAO_INCLUIR|UTIL|10.0.0.1|7|1|", dados.Journal("ACESSO").Single());
        }
    }
}
