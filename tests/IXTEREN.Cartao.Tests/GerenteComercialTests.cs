/*
 * Tests DispatcherGerenteComercial against registered procedure results: including returns the
 * GCCODGER of the include procedure's table, and consulting and paging map the GCCODGER, GCCPF and
 * GCNOMEGER columns. The journal records the include and alter writes but not the queries.
 */
using IXTEREN.Cartao.DAL.Dispatchers.GerenteComercial;
using IXTEREN.Cartao.DML;

namespace IXTEREN.Cartao.Tests
{
    public class GerenteComercialTests
    {
        [Fact]
        public void Gerente_comercial_inclui_altera_consulta_e_pagina()
        {
            using var dados = new DadosTeste();
            dados.Procedure("IXTEREN_SP_GERENTE_COMERCIAL_INCLUIR_V1", DadosTeste.Tabela(new[] { "GCCODGER" }, new object[] { 12 }));
            dados.Procedure("IXTEREN_SP_GERENTE_COMERCIAL_CONSULTA_V1", DadosTeste.Tabela(new[] { "GCCODGER", "GCCPF", "GCNOMEGER" }, new object[] { 12, "12345678909", "ANA" }));
            dados.Procedure("IXTEREN_SP_GERENTE_COMERCIAL_LISTA_PAGINADA_V1", DadosTeste.Tabela(new[] { "GCCODGER", "GCCPF", "GCNOMEGER" },
                new object[] { 12, "12345678909", "ANA" }, new object[] { 13, "98765432100", "BRUNO" }));
            var dispatcher = new DispatcherGerenteComercial();

            int codigo = dispatcher.IncluirGerenteComercial(new GerenteComercial { NomeGerenteComercial = "ANA", CPFGerenteComercial = "12345678909" });
            dispatcher.AlterarGerenteComercial(new GerenteComercial { CodigoGerenteComercial = 12, NomeGerenteComercial = "ANA MARIA", CPFGerenteComercial = "12345678909" });
            // The consulted name is still "ANA", because it comes from the registered table and
            // not from the earlier alteration.
            GerenteComercial gerente = dispatcher.ConsultarGerenteComercial(12);
            GerentesComerciais pagina = dispatcher.GerenteComercial_ListaPaginada("operador", 1, 10);

            Assert.Equal(12, codigo);
            // The include passes 0 after the name and CPF, and the alter passes the code first.
            Assert.Equal(new[] { "IXTEREN_SP_GERENTE_COMERCIAL_INCLUIR_V1|ANA|12345678909|0", "IXTEREN_SP_GERENTE_COMERCIAL_ALTERAR_V1|12|ANA MARIA|12345678909" }, dados.Journal());
            Assert.Equal("ANA", gerente.NomeGerenteComercial);
            Assert.Equal("12345678909", gerente.CPFGerenteComercial);
            Assert.Equal(new[] { 12, 13 }, pagina.Select(g => g.CodigoGerenteComercial));
            Assert.Equal("BRUNO", pagina[1].NomeGerenteComercial);
        }
    }
}
