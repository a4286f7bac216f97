using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// One file queued for signing, with its proposal, its name in the temporary folder, its
    /// document type and its place in the order.
    /// </summary>
    public class PropostaAssinaturaUnico
    {
        /// <summary>
        /// Numero da Proposta
        /// </summary>
        public int NumeroProposta { get; set; }

        /// <summary>
        /// Nome do Arquivo no Diretório Temp
        /// </summary>
        public string NomeArquivo { get; set; }

        /// <summary>
        /// Tipo do Documento
        /// </summary>
        public TipoDocumento TipoDocumento { get; set; }

        /// <summary>
        /// Ordem Início em 0 e aumenta em +1
        /// </summary>
        public int Ordem { get; set; }
    }
}
