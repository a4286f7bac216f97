using System;
using IXTEREN.Padrao.Tipos;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Connects a product and proposal type to a document template, the document type it is filed
    /// under and the name of the generated file.
    /// </summary>
    [Serializable()]
    public class ProdutoTemplateDocumento
    {
        /// <summary>
        /// Código do Produto
        /// </summary>
        public int CodProduto { get; set; }

        /// <summary>
        /// Descrição do Produto
        /// </summary>
        public string DescricaoProduto { get; set; }

        /// <summary>
        /// Tipo de Proposta
        /// </summary>
        public TiposCartao.TipoProposta TipoProposta { get; set; }

        /// <summary>
        /// Descrição do Tipo de Proposta
        /// </summary>
        public string DescricaoTipoProposta { get; set; }

        /// <summary>
        /// Código do Template
        /// </summary>
        public int CodTemplate { get; set; }

        /// <summary>
        /// Descrição do Template
        /// </summary>
        public string DescricaoTemplate { get; set; }

        /// <summary>
        /// Utilizado Assinatura Digital
        /// </summary>
        public bool AssinaturaDigital { get; set; }

        /// <summary>
        /// Descrição da Assinatura Digital
        /// </summary>
        public string DescricaoAssinaturaDigital { get; set; }

        /// <summary>
        /// Tipo de Documento para Bolsão
        /// </summary>
        public TipoDocumento TipoDocVinculado { get; set; }

        /// <summary>
        /// Descrição do Tipo de Documento para Bolsão
        /// </summary>
        public string DescricaoTipoDocVinculado { get; set; }

        /// <summary>
        /// Nome do Arquivo a ser Gerado pelo Template
        /// </summary>
        public string NomeDocGerado { get; set; }

        /// <summary>
        /// Copies all eleven properties one by one from another instance; a new property has to be
        /// added here too or copies will lose it. A null argument throws NullReferenceException on
        /// the first line.
        /// </summary>
        public void CopyFrom(ProdutoTemplateDocumento other)
        {
            this.CodProduto = other.CodProduto;
            this.DescricaoProduto = other.DescricaoProduto;
            this.TipoProposta = other.TipoProposta;
            this.DescricaoTipoProposta = other.DescricaoTipoProposta;
            this.CodTemplate = other.CodTemplate;
            this.DescricaoTemplate = other.DescricaoTemplate;
            this.AssinaturaDigital = other.AssinaturaDigital;
            this.DescricaoAssinaturaDigital = other.DescricaoAssinaturaDigital;
            this.TipoDocVinculado = other.TipoDocVinculado;
            this.DescricaoTipoDocVinculado = other.DescricaoTipoDocVinculado;
            this.NomeDocGerado = other.NomeDocGerado;
        }
    }
}
