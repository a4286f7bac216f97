/*
 * Checks the TiposCartao converters and enum extensions. Each converter turns a stored code into
 * an enum member and back, and gives its own fallback for unknown or null codes. The extensions
 * read flags on the members, such as whether a proposal is paid in installments or which margin
 * processor a layout uses.
 */
using IXTEREN.Cartao.DML;
using static IXTEREN.Cartao.DML.TiposCartao;

namespace IXTEREN.Cartao.Tests
{
    /// <summary>
    /// Each kind of converter of TiposCartao: a stored code gives its member and back, and an
    /// unknown or null code gives that converter's fallback.
    /// </summary>
    public class TiposCartaoTests
    {
        [Fact]
        public void Conversor_por_valor_default_tem_fallback_proprio()
        {
            Assert.Equal(TipoSituacaoProposta.Pendente, ConverterTipoSituacaoProposta("PEN"));
            Assert.Equal("PEN", ConverterTipoSituacaoProposta(TipoSituacaoProposta.Pendente));
            // An unknown code falls back to Cadastro, not to a NaoDefinido member.
            Assert.Equal(TipoSituacaoProposta.Cadastro, ConverterTipoSituacaoProposta("???"));
            // For TipoSituacao, a null code gives Ativo.
            Assert.Equal(TipoSituacao.Ativo, ConverterTipoSituacao(null));
        }

        [Fact]
        public void Conversor_por_EnumUtil_da_NaoDefinido_para_codigo_desconhecido()
        {
            Assert.Equal(ProcessoEsteira.LanlaLorPropostaReprovada, ConverterProcessoEsteira("PROPREP"));
            Assert.Equal("PROPREP", ConverterProcessoEsteira(ProcessoEsteira.LanlaLorPropostaReprovada));
            Assert.Equal(ProcessoEsteira.NaoDefinido, ConverterProcessoEsteira("NAOEXISTE"));
            Assert.Equal(ProcessoEsteira.NaoDefinido, ConverterProcessoEsteira(null));
            // Converting a code to a member and back returns the same code.
            Assert.Equal("RBMREFINANCIAROPERACAO", ConverterProcessoEsteira(ConverterProcessoEsteira("RBMREFINANCIAROPERACAO")));
        }

        [Fact]
        public void Conversor_de_layout_so_cai_no_padrao_quando_codigo_nao_existe()
        {
            Assert.Equal(LayoutConsignacao.Governo_Bahia_SAEB, ConverterLayoutConsignacao("GOVBASAEB"));
            Assert.Equal("GOVBASAEB", ConverterLayoutConsignacao(LayoutConsignacao.Governo_Bahia_SAEB));
            // An unknown code gives Padrao, while a known one maps both ways.
            Assert.Equal(LayoutConsignacao.Padrao, ConverterLayoutConsignacao("XXXX"));
        }

        [Fact]
        public void Conversor_de_comando_procura_letras_na_ordem_A_M_N()
        {
            // "AM" gives Arquivo because A is tested before M; "XM" has no A and gives Manual.
            Assert.Equal(TiposComando.Arquivo, ConverterTipoComando("AM"));
            Assert.Equal(TiposComando.Manual, ConverterTipoComando("XM"));
            Assert.Equal(TiposComando.NaoDefinido, ConverterTipoComando(null));
        }

        [Fact]
        public void Extensoes_leem_os_atributos_dos_membros()
        {
            Assert.True(TipoProposta.CartaoSaquePontual.IsPropostaParcelado());
            Assert.False(TipoProposta.CartaoCompraDeDivida.IsPropostaParcelado());
            Assert.True(TipoProposta.CartaoCompraDeDivida.PossuiSaqueVinculado());
            Assert.False(TipoProposta.CartaoCompraDeDivida.PossuiSaqueVinculadoExcetoCompraDivida());
            Assert.True(TipoProposta.CartaoDeCredito.PropostaSemIntegracao());
            Assert.False(TipoProposta.CartaoSaqueRefin.PropostaSemIntegracao());
            // The layout is found through the helper, so this holds for whichever layout comes
            // first with NeoConsig.
            Assert.Equal(ProcessadoraMargem.NeoConsig, ObterLayoutComProcessadora(ProcessadoraMargem.NeoConsig).ObterProcessadoraMargem());
            Assert.Equal(ProcessadoraMargem.NaoDefinido, LayoutConsignacao.Padrao.ObterProcessadoraMargem());
            Assert.True(ProcessoEsteira.UY3_IncluirProposta.IsIntegracaoAPI(IXTEREN.Clientes.IntegracaoAPI.UY3));
            Assert.False(ProcessoEsteira.UY3_IncluirProposta.IsIntegracaoAPI(IXTEREN.Clientes.IntegracaoAPI.Aarin));
            Assert.True(ProcessoEsteira.RbmRefinanciarOperacao.IsIntegracaoAPI(IXTEREN.Clientes.IntegracaoAPI.RBM));
        }

        private static LayoutConsignacao ObterLayoutComProcessadora(ProcessadoraMargem pProcessadora)
        {
            // Returns the first layout in declaration order whose processor matches; First throws
            // InvalidOperationException if none does.
            return Enum.GetValues<LayoutConsignacao>().First(l => l.ObterProcessadoraMargem() == pProcessadora);
        }
    }
}
