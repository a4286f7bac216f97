/*
 * Exercises BoDocumentosObrigatorios over the test data folder. Queries read the XML result sets
 * written beforehand. Writes are checked through the journal, whose lines hold each procedure name
 * and its parameters separated by '|', in call order. The checklist test rewrites procedure files
 * between calls, which works because each call reads the file again, so the same proposal passes
 * or fails.
 */
using IXTEREN.Cartao.BLL;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Tipos;
using static IXTEREN.Cartao.Tests.PropostaDados;

namespace IXTEREN.Cartao.Tests
{
    public class DocumentosObrigatoriosTests
    {
        [Fact]
        public void Consulta_lista_inclui_altera_e_regrava_detalhes_com_historico()
        {
            using var dados = new DadosTeste();
            // The row string goes to Tabela from PropostaDados. The list reuses it with DOID
            // changed to 4, so two rows with IDs 3 and 4 come back.
            string documento = "DOID=3 DONOME=Cartao DODTCAD=2026-01-05 DOUSUCAD=1";
            dados.Procedure("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_CONSULTAR", Tabela(documento));
            dados.Procedure("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_LISTA", Tabela(documento, documento.Replace("DOID=3", "DOID=4")));
            dados.Procedure("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_INCLUIR", DadosTeste.Tabela(new[] { "DOID" }, new object[] { 5 }));
            dados.Procedure("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_HIST_INCLUIR", DadosTeste.Tabela(new[] { "NRSEQ" }, new object[] { 2 }));
            dados.Procedure("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR", Tabela("CDID=3 CDTIPODOC=2 CDOBRIGATORIO=S CDSITUESTEIRA=AND"));
            var bo = new BoDocumentosObrigatorios();

            Assert.Equal("Cartao", bo.ConsultarDocumentoObrigatorio(3).Nome);
            Assert.Equal(new[] { 3, 4 }, bo.ConsultarListaDocumentosObrigatorios("Car").Select(d => d.ID));
            Assert.Equal(5, bo.IncluirDocumentosObrigatorios("Novo", 1));
            // Alterar returns 2, the NRSEQ of the history procedure. The journal shows that
            // history row for ID 3 written before the ALTERAR command.
            Assert.Equal(2, bo.AlterarDocumentosObrigatorios(3, "Cartão", 1));
            // The expected journal holds one DETALHES_HIST_INCLUIR carrying the last argument 2,
            // then one DETALHES_EXCLUIR for ID 3, then one DETALHES_INCLUIR per detail. In those
            // lines RG is written as 2 and ClienteCpf as 1, with Obrigatorio as S or N.
            bo.AtualizarDocumentosObrigatoriosDetalhes(new DocumentoDetalhes
            {
                new DocumentoDetalhe { ID = 3, TipoDocumento = TipoDocumento.RG, Obrigatorio = true, SituacaoEsteira = "AND" },
                new DocumentoDetalhe { ID = 3, TipoDocumento = TipoDocumento.ClienteCpf, Obrigatorio = false, SituacaoEsteira = "" }
            }, 2);
            // With no detail nothing is written.
            Assert.StartsWith("Erro na atualização de Documentos Obrigatórios Detalhes: ",
                Assert.Throws<Exception>(() => bo.AtualizarDocumentosObrigatoriosDetalhes(new DocumentoDetalhes(), 2)).Message);

            // journal[0] and journal[1] are only prefix-checked, because their trailing parameters
            // are not pinned here. The rest of the journal must match exactly, which also proves
            // the failed empty update added no line.
            string[] journal = dados.Journal();
            Assert.StartsWith("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_INCLUIR|Novo|", journal[0]);
            Assert.StartsWith("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_HIST_INCLUIR|3|", journal[1]);
            Assert.Equal(new[] { "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_ALTERAR|3|Cartão", "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_HIST_INCLUIR|3|2",
                "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_EXCLUIR|3", "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR|3|2|S|AND",
                "IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_INCLUIR|3|1|N|" }, journal.Skip(2));
            // This read comes from the DETALHES_CONSULTAR file staged at the start, not from what
            // was just written. CDTIPODOC 2 maps to RG and CDOBRIGATORIO S to true.
            DocumentoDetalhe detalhe = bo.ConsultarDocumentoDetalhes(3)[0];
            Assert.Equal((TipoDocumento.RG, true, "AND"), (detalhe.TipoDocumento, detalhe.Obrigatorio, detalhe.SituacaoEsteira));
        }

        [Fact]
        public void ValidarCheckListDocumentosObrigatorios_exige_os_anexos_da_situacao_atual()
        {
            using var dados = new DadosTeste();
            // PRIDDOCOBRIG=3 links the product to checklist 3, whose detail rows are staged two
            // lines below.
            dados.Procedure("IXTEREN_SP_PRODUTOS_CONSULTAR_PROPOSTA_V14", Tabela(LinhaProduto + " PRIDDOCOBRIG=3"));
            // PESITPROP=AND is the situation the checklist is matched against.
            dados.Procedure("IXTEREN_SP_PROPOSTA_ESTEIRA_CONSULTAR_V6", Tabela("PENRPROP=7 PENRSEQ=1 PESITPROP=AND PEDTSIT=2026-01-05 PEUSUCAD=1 USLOGIN=ana " +
                "PECODMOTI=0 MRDESCRICAO= PENRATIV=2 PEFASE=1 PEACAO=APR ETDESCRICAO=Analise ETRETFLUXO=False ETTPACAO=A ETTPACAOPEN=P ETTPACAOREP=R"));
            // Types 2 and 1 carry situation AND. Type 13 carries APR, so it is not demanded while
            // the proposal is in AND.
            dados.Procedure("IXTEREN_SP_DOCUMENTOS_OBRIGATORIOS_DETALHES_CONSULTAR", Tabela("CDID=3 CDTIPODOC=2 CDOBRIGATORIO=S CDSITUESTEIRA=AND",
                "CDID=3 CDTIPODOC=1 CDOBRIGATORIO=S CDSITUESTEIRA=AND", "CDID=3 CDTIPODOC=13 CDOBRIGATORIO=S CDSITUESTEIRA=APR"));
            string anexo = "PDIDARQ=40 PDNRPROP=7 PDNOMEARQ=a.pdf PDEXTENSAO=PDF PDTAMANHO=10 PDTIPODOC=2 PDUSUCAD=ana PDDTCAD=2026-01-05 PDUSUALT=ana PDDTALT=2026-01-05";
            var bo = new BoDocumentosObrigatorios();

            // The RG and the CPF are required in the current situation; the term only on approval.
            dados.Procedure("IXTEREN_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_V3", Tabela(anexo, anexo.Replace("PDTIPODOC=2", "PDTIPODOC=1")));
            // Attachments of type 2 and type 1 both exist, covering every AND requirement.
            Assert.True(bo.ValidarCheckListDocumentosObrigatorios(7));
            // Overwriting the file with only the type 2 attachment leaves type 1 missing, so the
            // check fails.
            dados.Procedure("IXTEREN_SP_PROPOSTA_DOCUMENTOS_CONSULTAR_V3", Tabela(anexo));
            Assert.False(bo.ValidarCheckListDocumentosObrigatorios(7));
            // A product with no checklist requires nothing.
            dados.Procedure("IXTEREN_SP_PRODUTOS_CONSULTAR_PROPOSTA_V14", Tabela(LinhaProduto));
            Assert.True(bo.ValidarCheckListDocumentosObrigatorios(7));
        }
    }
}
