using System;
using System.Collections.Generic;
using IXTEREN.Back.DML;
using static IXTEREN.Padrao.DML.Tipos;
using IXTEREN.Cartao.Interfaces.Models;
using IXTEREN.Padrao.Interfaces;

namespace IXTEREN.Cartao.DML
{
    /// <summary>
    /// Card proposal with values, rates, hierarchy, issuer data and linked records. Serializable,
    /// so every member type must stay serializable; Seguro, Beneficiario, DadosTransfer,
    /// DadosRefin, Parcelas and the other nested objects are never created here and start as null.
    /// </summary>
    [Serializable()]
    public class Proposta : IPropostaCartaoConsignado, IBaseProposta
    {
        /// <summary>
        /// Número da Proposta
        /// </summary>
        public int NumeroProposta { get; set; }

        /// <summary>
        /// Código do Cliente
        /// </summary>
        public int CodigoCliente { get; set; }

        /// <summary>
        /// Código do Cliente Que faz Proponente
        /// </summary>
        public int CodigoProponente { get; set; }

        /// <summary>
        /// Tipo da Pessoa
        /// </summary>
        public TipoPessoa TipoPessoa { get; set; }

        /// <summary>
        /// CPF do cliente
        /// </summary>
        public string CPFCliente { get; set; }

        /// <summary>
        /// Nome do cliente
        /// </summary>
        public string NomeCliente { get; set; }

        /// <summary>
        /// Matrícula do Cliente
        /// </summary>
        public string Matricula { get; set; }

        /// <summary>
        /// Data de Nascimento do Cliente
        /// </summary>
        public DateTime DataNascimento { get; set; }

        /// <summary>
        /// Valor Bruto da Proposta de saque ou saque complementar
        /// </summary>
        public double ValorSolicitado { get; set; }

        /// <summary>
        /// Valor Financiado da Proposta
        /// </summary>
        public double ValorFinanciado { get; set; }

        /// <summary>
        /// Valor do IOF da Proposta
        /// </summary>
        public double ValorIOF { get; set; }

        /// <summary>
        /// Valor de Compra da Proposta
        /// </summary>
        public double ValorCompra { get; set; }

        /// <summary>
        /// Valor do Refin da Proposta
        /// </summary>
        public double ValorRefin { get; set; }

        /// <summary>
        /// Valor das Despesas Incluídas no Financiamento
        /// </summary>
        public double ValorDespesas { get; set; }

        /// <summary>
        /// Valor da Comissão calculada do produto
        /// </summary>
        public double ValorComissao { get; set; }

        /// <summary>
        /// Valor da Anuidade
        /// </summary>
        public double ValorAnuidade { get; set; }

        /// <summary>
        /// Coeficiente do Financiamento
        /// </summary>
        public double Coeficiente { get; set; }

        /// <summary>
        /// Quantidade de Parcelas do Financiamento
        /// </summary>
        public int Prazo { get; set; }

        /// <summary>
        /// Valor da Parcela
        /// </summary>
        public double ValorParcela { get; set; }

        /// <summary>
        /// Valor Bruto financiado na Proposta de Compra
        /// </summary>
        public double ValorBruto { get; set; }

        /// <summary>
        /// Valor Liquido pago ao cliente - Cálculo padrão do sistema.
        /// </summary>
        public double ValorLiquidoCliente { get; set; }

        /// <summary>
        /// Valor do Saque Complementar
        /// </summary>
        public double ValorSaqueComplementar { get; set; }

        /// <summary>
        /// Valor da Tarifa Cartão
        /// </summary>
        public double ValorTarifaCartao { get; set; }

        /// <summary>
        /// Valor Limite para saque complementar do contrato
        /// </summary>
        public double ValorLimiteSaqueComplementar { get; set; }

        /// <summary>
        /// Valor Limtie para compra do contrato
        /// </summary>
        public double ValorLimiteCompra { get; set; }

        /// <summary>
        /// Taxa do custo efetivo total mensal
        /// </summary>
        public double TaxaCLMes { get; set; }

        /// <summary>
        /// Taxa de custo efetivo total anual
        /// </summary>
        public double TaxaCLAno { get; set; }

        /// <summary>
        /// Taxa do Custo do AP Mensal
        /// </summary>
        public double TaxaAPMes { get; set; }

        /// <summary>
        /// Taxa do Custo do AP Anual
        /// </summary>
        public double TaxaAPAno { get; set; }

        /// <summary>
        /// Taxa Nominal Mensal
        /// </summary>
        public double TaxaNominalMes { get; set; }

        /// <summary>
        /// Taxa Nominal Anual
        /// </summary>
        public double TaxaNominalAno { get; set; }

        /// <summary>
        /// Taxa do CET Mensal sem Seguro
        /// </summary>
        public double TaxaCETMes { get; set; }

        /// <summary>
        /// Taxa do CET Anual sem Seguro
        /// </summary>
        public double TaxaCETAno { get; set; }

        /// <summary>
        /// Código do Banco Emprestador
        /// </summary>
        public int CodigoBanco { get; set; }

        /// <summary>
        /// Nome do Banco Emprestador
        /// </summary>
        public string NomeBanco { get; set; }

        /// <summary>
        /// Código da matriz
        /// </summary>
        public int CodigoMatriz { get; set; }

        /// <summary>
        /// Nome da matriz
        /// </summary>
        public string NomeMatriz { get; set; }

        /// <summary>
        /// Código do Gerente que Enviou a Proposta
        /// </summary>
        public int CodigoGerente { get; set; }

        /// <summary>
        /// Nome do Gerente que Enviou a Proposta
        /// </summary>
        public string NomeGerente { get; set; }

        /// <summary>
        /// Código da Promotora
        /// </summary>
        public int CodigoPromotora { get; set; }

        /// <summary>
        /// Nome da Promotora
        /// </summary>
        public string NomePromotora { get; set; }

        /// <summary>
        /// Código do Operador que Enviou a Proposta
        /// </summary>
        public int CodigoOperador { get; set; }

        /// <summary>
        /// Nome do Operador que Enviou a Proposta
        /// </summary>
        public string NomeOperador { get; set; }

        /// <summary>
        /// Código da Loja
        /// </summary>
        public int CodigoLoja { get; set; }

        /// <summary>
        /// Nome da Loja
        /// </summary>
        public string NomeLoja { get; set; }

        /// <summary>
        /// Código do Empregador (Empresa que faz o desconto)
        /// </summary>
        public int CodigoEmpregador { get; set; }

        /// <summary>
        /// Nome do Empregador
        /// </summary>
        public string NomeEmpregador { get; set; }

        /// <summary>
        /// Código do Orgão Consignante (Orgão Responsável igual o empregador para iniciativa pública)
        /// </summary>
        public int CodigoOrgao { get; set; }

        /// <summary>
        /// Nome do Orgão Consignetne
        /// </summary>
        public string NomeOrgao { get; set; }

        /// <summary>
        /// Código do Sindicato
        /// </summary>
        public int CodigoSindicato { get; set; }

        /// <summary>
        /// Nome do Sindicalto
        /// </summary>
        public string NomeSindicato { get; set; }

        /// <summary>
        /// Valor tarifa cadastro
        /// </summary>
        public double ValorTC { get; set; }

        /// <summary>
        /// Chave Primária da tabela do Financiamento
        /// </summary>
        public int IDTabelaFinanciamento { get; set; }

        /// <summary>
        /// Número da Tabela do Financiamento
        /// </summary>
        public string NumeroTabela { get; set; }

        /// <summary>
        /// Nome da Tabela
        /// </summary>
        public string NomeTabela { get; set; }

        /// <summary>
        /// Data do Primeiro Vencimento
        /// </summary>
        public DateTime DataPrimeiroVencimento { get; set; }

        /// <summary>
        /// Data do Último Vencimento
        /// </summary>
        public DateTime DataUltimoVencimento { get; set; }

        /// <summary>
        /// Número do Contrato de Crédito (Caso não for informado. o sistema irá gerar)
        /// </summary>
        public string NumeroContrato { get; set; }

        /// <summary>
        /// Número do Contrato Externo ao sistema (Número do Contrato do BORDERO enviado pela Inforbanco, etc...)
        /// </summary>
        public string NumeroContratoExterno { get; set; }

        /// <summary>
        /// Número do Cartão (caso de Cartão Consignado sem CD)
        /// </summary>
        public string NumeroCartao { get; set; }

        /// <summary>
        /// Número da Operação Consignada caso existir
        /// </summary>
        public string NumeroOperacaoConsignada { get; set; }

        /// <summary>
        /// Id Externo da Proposta (Identificador de afiliadas para integração informada na chamada do serviço)
        /// </summary>
        public string IDExterno { get; set; }

        /// <summary>
        /// Proposta Cadastrada no Banco
        /// </summary>
        public bool PropostaCadastradaNoBanco { get; set; }

        /// <summary>
        /// Código do Produto Utilizado na Proposta
        /// </summary>
        public int CodigoProduto { get; set; }

        /// <summary>
        /// Tipo do produto selecionado PréConcedido, Saque, Saque Complementar
        /// </summary>
        public TiposCartao.TipoProduto TipoProduto { get; set; }

        /// <summary>
        /// Descrição do tipo do produto para consultas e exportadores
        /// </summary>
        public string TipoProdutoDescricao { get { return TiposCartao.ConverterDescricaoTipoProduto(this.TipoProduto); } }

        /// <summary>
        /// Código da Esteira ao qual o produto pertence
        /// </summary>
        public int CodigoEsteira { get; set; }

        /// <summary>
        /// Data e hora do inclusão proposta, utilizado para envio de remessa da DUT
        /// </summary>
        public DateTime DataBase { get; set; }

        /// <summary>
        /// Número do Lote da Proposta (utilizado para montar a remessa a ser enviada para o Banco)
        /// </summary>
        public int NumeroLote { get; set; }

        /// <summary>
        /// Identificador interno da Formalização da Operação
        /// </summary>
        public string IDFormalizacao { get; set; }

        /// <summary>
        /// Tipo da Proposta 
        /// </summary>
        public TiposCartao.TipoProposta TipoProposta { get; set; }

        /// <summary>
        /// Tipo da Proposta 
        /// </summary>
        public TiposBack.TipoProposta TipoPropostaBack { get { return TiposBack.ConverterTipoProposta(TiposCartao.ConverterTipoProposta(this.TipoProposta) + 10); } }

        /// <summary>
        /// OrigemProposta
        /// </summary>
        public string OrigemProposta { get; set; }

        /// <summary>
        /// URL CCB Assinada
        /// </summary>
        public string UrlCCBAssinada { get; set; }

        /// <summary>
        /// URL CCB Não Assinada
        /// </summary>
        public string UrlCCBNaoAssinada { get; set; }

        /// <summary>
        /// Número da ADE utilzada em averbadoras como Geocred, Targetware, etc...
        /// </summary>
        public string ADE { get; set; }

        /// <summary>
        /// Data de cadastro da Proposta
        /// </summary>
        public DateTime DataCadastro { get; set; }

        /// <summary>
        /// Código do Usuário que cadastrou a proposta
        /// </summary>
        public string CodigoUsuario { get; set; }

        /// <summary>
        /// Login do Usuário que cadastrou a proposta
        /// </summary>
        public string LoginUsuario { get; set; }

        /// <summary>
        /// Seguro da Proposta
        /// </summary>
        public PropostaSeguro Seguro { get; set; }

        /// <summary>
        /// Beneficiário da Proposta
        /// </summary>
        public PropostaBeneficiario Beneficiario { get; set; }

        /// <summary>
        /// Dados Transfer
        /// </summary>
        public PropostasTransfer DadosTransfer { get; set; }

        /// <summary>
        /// Dados Refin
        /// </summary>
        public PropostasRefin DadosRefin { get; set; }

        /// <summary>
        /// Used together with DadosRefin; it has no default other than false.
        /// </summary>
        public bool IsRefinParcelasVencidas { get; set; }

        /// <summary>
        /// Dados do Acordo
        /// </summary>
        public IPropostaParcelado PropostaParcelado { get; set; }

        /// <summary>
        /// URL de formalização de Proposta para acesso do cliente via portal.
        /// </summary>
        public string URLFormalizacao { get; set; }

        /// <summary>
        /// Produto Seguro
        /// </summary>
        public ProdutoSeguro ProdutoSeguro { get; set; }

        /// <summary>
        /// True para informar Consulta Proposta Em Andamento para as operações que não permite informar o valor
        /// </summary>
        public bool ConsultaPropAndamento { get; set; }

        /// <summary>
        /// Valor da Margem Total da Consignação Líquida
        /// </summary>
        public double ValorMargemTotal { get; set; }

        /// <summary>
        /// Tipo de Cálculo Convênio
        /// </summary>
        public TiposCartao.TipoCalculoConvenio TipoCalculoConvenio { get; set; }

        /// <summary>
        /// ID da CCB salva no CCB4Net
        /// </summary>
        public string IDCCB { get; set; }

        /// <summary>
        /// Status atual da Proposta
        /// </summary>
        public TiposCartao.TipoSituacaoProposta StatusProposta { get; set; }

        /// <summary>
        /// ID do Originador
        /// </summary>
        public string IDOriginador { get; set; }

        /// <summary>
        /// Left at the enum's default value until it is set.
        /// </summary>
        public TiposCartao.TipoAutenticacaoFormalizacao TipoAutenticacaoFormalizacao { get; set; }

        /// <summary>
        /// Observações da Proposta
        /// </summary>
        public PropostasObservacao Observacoes { get; set; }

        /// <summary>
        /// Parcelas da Proposta
        /// </summary>
        public PropostaParcelas Parcelas { get; set; }

        /// <summary>
        /// Último Registro de Situação da Proposta
        /// </summary>
        public PropostasSituacao Situacao { get; set; }
    }

    /// <summary>
    /// Serializable list of proposals; the list constructor copies the items.
    /// </summary>
    [Serializable()]
    public class Propostas : List<Proposta>
    {
        public Propostas() { }
        public Propostas(List<Proposta> pList) : base(pList) { }
    }
}
