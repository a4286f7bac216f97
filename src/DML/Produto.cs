using IXTEREN.Util;
using System;
using System.Collections.Generic;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Product setup: age and value limits, insurance, IOC and TC rules, ADE generation and
    /// document templates. Serializable, so every member type must stay serializable.
    /// </summary>
    [Serializable()]
    public class Produto
    {
        private int _codigoProduto;
        private string _nomeProduto;

        public Produto()
        {
            // The constructor creates the insurance object and the four lists so none of them
            // starts as null; CartaoConsignado is not created here and stays null until assigned.
            this.ProdutoSeguro = new ProdutoSeguro();
            this.HistoricosFinanceiros = new List<ProdutoHistoricoFinanceiro>();

            this.LimitesIdadeCartao = new List<ProdutoIdade>();
            this.LimitesIdadeSaque = new List<ProdutoIdade>();

            this.TemplatesDocumentos = new List<ProdutoTemplateDocumento>();
        }

        /// <summary>
        /// Display text "code - name", with the code passed through Caracter.StrZ at width 6 before
        /// the name is added; built on each read and not stored.
        /// </summary>
        public string CodigoEDescricao
        {
            get
            {
                // If NomeProduto is null, string.Format writes an empty string after the separator
                // rather than throwing.
                return string.Format("{0} - {1}", Caracter.StrZ(System.Convert.ToString(this.CodigoProduto), 6), this.NomeProduto);
            }
        }

        /// <summary>
        /// Código do Produto
        /// </summary>
        public int CodigoProduto
        {
            // Plain backing field with no validation; any int is accepted.
            get { return this._codigoProduto; }
            set { this._codigoProduto = value; }
        }

        /// <summary>
        /// Nome do Produto
        /// </summary>
        public string NomeProduto
        {
            get { return this._nomeProduto; }
            set { this._nomeProduto = value; }
        }

        /// <summary>
        /// Tipo do produto
        /// </summary>
        public TiposCartao.TipoProduto TipoProduto { get; set; }

        /// <summary>
        /// Idade mínima para empréstimo
        /// </summary>
        public int IdadeMinima { get; set; }

        /// <summary>
        /// Idade máxima para empréstimo
        /// </summary>
        public int IdadeMaxima { get; set; }

        /// <summary>
        /// Valor mínimo para contratação
        /// </summary>
        public double ValorMinimoOperacao { get; set; }

        /// <summary>
        /// Código da Esteira 
        /// </summary>
        public int CodigoEsteira { get; set; }

        /// <summary>
        /// Nome da Esteira
        /// </summary>
        public string NomeEsteira { get; set; }

        /// <summary>
        /// Cartão Consignado
        /// </summary>
        public ProdutoCartao CartaoConsignado { get; set; }

        /// <summary>
        /// Limites e Idades para o Cartão Consignado
        /// </summary>
        public List<ProdutoIdade> LimitesIdadeCartao { get; set; }

        /// <summary>
        /// Limites e Idades para Saque Consignado
        /// </summary>
        public List<ProdutoIdade> LimitesIdadeSaque { get; set; }

        /// <summary>
        /// Quantidade máxima de contratos
        /// </summary>
        public int QuantidadeDeContratos { get; set; }

        /// <summary>
        /// Regra de quantidade máxima de contratos
        /// </summary>
        public TiposCartao.TipoQuantidadeDeOperacoes TipoDeQuantidadeDeOperacoes { get; set; }

        /// <summary>
        /// Tipo de Cálculo Simulação
        /// </summary>
        public TiposCartao.TipoCalculoSimulacao TipoCalculoSimulacao { get; set; }

        /// <summary>
        /// Tipo IOC
        /// </summary>
        public TiposCartao.TipoIOC TipoIOC { get; set; }

        /// <summary>
        /// Indica se produto financia IOC
        /// </summary>
        public bool FinanciaIOC { get; set; }

        /// <summary>
        /// Prefixo da Operação - Utilizado para gerar o ADE
        /// </summary>
        public string PrefixoOperacao { get; set; }

        /// <summary>
        /// Máscara da operação utilizada para geração do ADE
        /// </summary>
        public string MascaraOperacao { get; set; }

        /// <summary>
        /// Indica se deve ser calculado dígito verificador
        /// </summary>
        public bool CalcularDVOperacao { get; set; }

        /// <summary>
        /// Modalidade utilizada para consulta da margem na consignação líquida
        /// </summary>
        public int CodigoModalidade { get; set; }

        /// <summary>
        /// Tipo do Cálculo do Saque
        /// </summary>
        public TiposCartao.TipoCalculoSaque TipoCalculoSaque { get; set; }

        /// <summary>
        /// Tipo Validação de Idade
        /// </summary>
        public TiposCartao.TipoValidacaoIdade TipoValidacaoIdade { get; set; }

        /// <summary>
        /// Horário de corte do produto
        /// </summary>
        public string HorarioCorte { get; set; }

        /// <summary>
        /// Realiza validação de banco digital ao inserir a proposta
        /// </summary>
        public bool ValidaBancoDigital { get; set; }

        /// <summary>
        /// Tipo de Cálcula da TC
        /// </summary>
        public TiposCartao.TipoValor TipoValorTC { get; set; }

        /// <summary>
        /// Valor da TC calculado com base no TipoValorTC (fixo, percentual)
        /// </summary>
        public double ValorTC { get; set; }

        /// <summary>
        /// ID dos campos obrigatórios
        /// </summary>
        public int IDCamposObrigatorios { get; set; }

        /// <summary>
        /// ID de controle dos documentos obrigatórios
        /// </summary>
        public int IDDocumentosObrigatorios { get; set; }

        /// <summary>
        /// Código de Formalização
        /// </summary>
        public int CodigoFormalizacao { get; set; }

        /// <summary>
        /// Tipo do Valor de Seguro
        /// </summary>
        public TiposCartao.TipoValor TipoValorSeguro { get; set; }

        /// <summary>
        /// Variável interna para cálculo de valor de seguro
        /// </summary>
        public double ValorRegraSeguro { get; set; }

        /// <summary>
        /// Valor Máximo Segurado
        /// </summary>
        public double ValorMaximoSegurado { get; set; }

        /// <summary>
        /// Permite isenção de seguro na inserção da prpoosta
        /// </summary>
        public bool PermiteIsentarSeguro { get; set; }

        /// <summary>
        /// Quantidade de Parcelas do Seguro
        /// </summary>
        public int QuantidadeParcelasSeguro { get; set; }

        /// <summary>
        /// ID Externo do Produto utilizado por clientes afiliadase para integração
        /// </summary>
        public string IDExterno { get; set; }

        /// <summary>
        /// Valor Prêmio do Produto
        /// </summary>
        public double ValorPremio { get; set; }

        /// <summary>
        /// Dados ProdutoSeguro
        /// </summary>
        public ProdutoSeguro ProdutoSeguro { get; set; }

        /// <summary>
        /// Tipo Cálculo do Convênio
        /// </summary>
        public TiposCartao.TipoCalculoConvenio TipoCalculoConvenio { get; set; }

        /// <summary>
        /// Código do convênio
        /// </summary>
        public string CodigoConvenio { get; set; }

        /// <summary>
        /// Quantidade de dias do pagamento em relação ao primeiro vencimento
        /// </summary>
        public int QtdeDiasPagto { get; set; }

        /// <summary>
        /// Modalidade de Seguro que o produto representa
        /// </summary>
        public int CodigoModalidadeSeguro { get; set; }

        /// <summary>
        /// Modalidade de Seguro Prestamista que o produto representa
        /// </summary>
        public int CodigoModalidadeSegPrestamista { get; set; }

        /// <summary>
        /// Lista de Históricos Configurados para o Produto
        /// </summary>
        public List<ProdutoHistoricoFinanceiro> HistoricosFinanceiros { get; set; }

        /// <summary>
        /// Nome do Template do Contrato
        /// </summary>
        public string TemplateCCB { get; set; }

        /// <summary>
        /// Lista de Histórico de Vínculo de Documentos por Template
        /// </summary>
        public List<ProdutoTemplateDocumento> TemplatesDocumentos { get; set; }
    }

    /// <summary>
    /// Serializable list of products; the list constructor copies the items.
    /// </summary>
    [Serializable()]
    public class Produtos : List<Produto>
    {
        public Produtos() { }
        public Produtos(List<Produto> pList) : base(pList) { }
    }
}
