namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Conversores código x enumerador na forma de extensão, sobre os conversores de TiposCartao.
    /// </summary>
    public static class TiposCartaoConversaoExtensions
    {
        /// <summary>
        /// O código gravado do status de processamento.
        /// </summary>
        public static string ConverterStatusProcessamento(this TiposCartao.StatusProcessamento pValor)
        {
            return TiposCartao.ConverterStatusProcessamento(pValor);
        }

        /// <summary>
        /// O tipo de cálculo do convênio pelo código gravado; um código desconhecido dá Padrao.
        /// </summary>
        public static TiposCartao.TipoCalculoConvenio ConverterTipoCalculoConvenio(this string pValor)
        {
            return TiposCartao.ConverterTipoCalculoConvenio(pValor);
        }
    }
}
