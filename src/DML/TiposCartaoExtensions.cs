using IXTEREN.Cartao.DML;
using IXTEREN.Clientes;
using IXTEREN.Clientes.Atributos;
using IXTEREN.Padrao.Tipos;
using IXTEREN.Util.Tipos;
using System;
using System.Linq;
using System.Reflection;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Métodos de extensão para enumeradores
    /// </summary>
    public static class TiposCartaoExtensions
    {
        /// <summary>
        /// Looks up the enum member by its name so its attributes can be read. A value with no
        /// named member, such as a cast integer, yields null.
        /// </summary>
        private static FieldInfo GetFieldInfo(this TiposCartao.LayoutConsignacao layoutConsignacao)
        {
            return layoutConsignacao.GetType().GetField(layoutConsignacao.ToString());
        }

        /// <summary>
        /// Método de extenção para retornar a descrição do enum.
        /// </summary>
        public static string ToDescricao(this TiposCartao.ProcessoEsteira pProcesso)
        {
            // The description text is used as a format string, so a "{0}" in it is replaced by the
            // system name. Any other brace in the text would make string.Format throw.
            return string.Format(pProcesso.ToDescription(), Sigla.NomeSistema);
        }

        /// <summary>
        /// Método de extenção para indicar se a informação processo tem integração com api.
        /// </summary>
        public static bool IsIntegracaoAPI(this TiposCartao.ProcessoEsteira pProcesso, IntegracaoAPI integracaoAPI)
        {
            // A value that is not a declared member gives a null field, and the method then
            // returns false.
            FieldInfo field = pProcesso.GetType().GetField(pProcesso.ToString());
            IntegracaoAPIVinculadoAttribute integracaoAPIVinculado = field?.GetCustomAttributes(typeof(IntegracaoAPIVinculadoAttribute), false).FirstOrDefault() as IntegracaoAPIVinculadoAttribute;

            // False when the member has no IntegracaoAPIVinculadoAttribute; true only when the
            // given integration is listed in that attribute.
            return integracaoAPIVinculado?.Integracoes.Contains(integracaoAPI) ?? false;
        }

        /// <summary>
        /// Método de estenção para verificar se o tipo de proposta "Deriva" de uma proposta antiga, ou é oriunda diretamente da existente.
        /// Ex.: Se o tipo for -> CartaoSaqueCompraPorDivida, quer dizer que a proposta é oriunda da antiga CartaoCompraDeDivida.
        /// </summary>
        public static bool IsPropostaParcelado(this TiposCartao.TipoProposta pTipoProposta)
        {
            // Every type listed here must also appear in PossuiSaqueVinculado, which is a superset
            // of this list. Keep the two lists in step when adding a type.
            switch (pTipoProposta)
            {
                case TiposCartao.TipoProposta.CartaoSaqueCompraPorDivida:
                case TiposCartao.TipoProposta.CartaoSaqueRefin:
                case TiposCartao.TipoProposta.CartaoSaqueRefinExterno:
                case TiposCartao.TipoProposta.CartaoSaque:
                case TiposCartao.TipoProposta.CartaoSaquePontual:
                case TiposCartao.TipoProposta.CartaoSaquePontualExterno:
                case TiposCartao.TipoProposta.CartaoSaqueParceladoExterno:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifica se a proposta possui saque vinculado.
        /// </summary>
        public static bool PossuiSaqueVinculado(this TiposCartao.TipoProposta pTipoProposta)
        {
            // This is the IsPropostaParcelado list plus CartaoCompraDeDivida, CartaoLimiteCredito,
            // CartaoBeneficioSaqueComplementar and CartaoBeneficioCQ.
            switch (pTipoProposta)
            {
                case TiposCartao.TipoProposta.CartaoSaqueCompraPorDivida:
                case TiposCartao.TipoProposta.CartaoSaqueRefin:
                case TiposCartao.TipoProposta.CartaoSaqueRefinExterno:
                case TiposCartao.TipoProposta.CartaoSaque:
                case TiposCartao.TipoProposta.CartaoSaquePontual:
                case TiposCartao.TipoProposta.CartaoSaquePontualExterno:
                case TiposCartao.TipoProposta.CartaoSaqueParceladoExterno:
                case TiposCartao.TipoProposta.CartaoCompraDeDivida:
                case TiposCartao.TipoProposta.CartaoLimiteCredito:
                case TiposCartao.TipoProposta.CartaoBeneficioSaqueComplementar:
                case TiposCartao.TipoProposta.CartaoBeneficioCQ:
                    return true;
                default:
                    return false;
            }
        }


        /// <summary>
        /// Verifica se a proposta possui saque vinculado.
        /// </summary>
        public static bool PossuiSaqueVinculadoExcetoCompraDivida(this TiposCartao.TipoProposta pTipoProposta)
        {
            // Same as PossuiSaqueVinculado but without CartaoCompraDeDivida. A type added there
            // should also be added here unless it must be excluded.
            switch (pTipoProposta)
            {
                case TiposCartao.TipoProposta.CartaoSaqueCompraPorDivida:
                case TiposCartao.TipoProposta.CartaoSaqueRefin:
                case TiposCartao.TipoProposta.CartaoSaqueRefinExterno:
                case TiposCartao.TipoProposta.CartaoSaque:
                case TiposCartao.TipoProposta.CartaoSaquePontual:
                case TiposCartao.TipoProposta.CartaoSaquePontualExterno:
                case TiposCartao.TipoProposta.CartaoSaqueParceladoExterno:
                case TiposCartao.TipoProposta.CartaoLimiteCredito:
                case TiposCartao.TipoProposta.CartaoBeneficioSaqueComplementar:
                case TiposCartao.TipoProposta.CartaoBeneficioCQ:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifica se o parcelado tipo CartaoCompraDeDivida
        /// </summary>
        public static bool IsTransfer(this TiposCartao.TipoProposta pTipoProposta)
        {
            switch (pTipoProposta)
            {
                case TiposCartao.TipoProposta.CartaoCompraDeDivida:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Verifica se o parcelado é do tipo saque refin
        /// </summary>
        public static bool IsSaqueRefin(this TiposCartao.TipoProposta pTipoProposta, bool isPropostaParcVencidas = false)
        {
            // The overdue-instalment flag makes the result true for any proposal type, so the
            // switch below is not reached.
            if (isPropostaParcVencidas) 
                return true;

            switch (pTipoProposta)
            {
                case TiposCartao.TipoProposta.CartaoSaqueRefin:
                case TiposCartao.TipoProposta.CartaoSaqueRefinExterno:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Método que registra um enumerable para um tipo de consignacao.
        /// </summary>
        /// <param name="pLayout">Layout de consignação.</param>
        /// <example>
        /// Com este método de extensão, quando for instanciado um enumerable do tip TipoConsignacao.Consignet, o SISTEMATICO saberá que o processadora a ser vinculada é <see cref="TiposCartao.ProcessadoraMargem.Consignet"/>. 
        /// Como o enumerable tem o atributo <see cref="ProcessadoraMargemVinculada"/>, ele detectará facilmente qual processadora está sendo vinculada ao enumerable.
        /// OBS.: Se houver alguma necessidade de adicionar outra processadora, basta o programador ir até esse método e deferi-lo. 
        /// Será necessário apenas conhecer a contrução deste método de extensão, uma vez que se torna <b>escalável apenas em pontos necessários</b>.
        /// </example>
        public static TiposCartao.ProcessadoraMargem ObterProcessadoraMargem(this TiposCartao.LayoutConsignacao pLayout)
        {
            FieldInfo info = pLayout.GetFieldInfo();

            // NaoDefinido is returned both for a value with no named member and for a member
            // without ProcessadoraMargemVinculada.
            if (info == null)
                return TiposCartao.ProcessadoraMargem.NaoDefinido;

            var attrs = info.GetCustomAttributes(typeof(ProcessadoraMargemVinculada), false);

            if (attrs == null || attrs.Length == 0)
                return TiposCartao.ProcessadoraMargem.NaoDefinido;

            // The attribute lookup excludes inherited attributes. If the attribute were applied
            // more than once, only the first one counts.
            var attr = (ProcessadoraMargemVinculada)attrs.First();

            return attr.processadoraMargem;
        }

        /// <summary>
        /// Verdade, caso o atributo "PropostaSemIntegracao" esteja habilitado na consignacao.
        /// </summary>
        public static bool PropostaSemIntegracao(this TiposCartao.TipoProposta pTipoProposta)
        {
            // Only the presence of the PropostaSemIntegracao attribute matters; its contents are
            // not read.
            FieldInfo info = pTipoProposta.GetType().GetField(pTipoProposta.ToString());
            if (info == null)
            {
                return false;
            }
            else
            {
                return info.IsDefined(typeof(PropostaSemIntegracao), false);
            }
        }
    }
}
