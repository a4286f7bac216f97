/*
 * Declares the response objects for proposal operations: a simulation result with its limits,
 * values, dates, rates and the Liberacoes, PropostaSeguro and PropostaParcelas members from
 * IXTEREN.Cartao.DML; the number of an included proposal; a status-only response; and the data of
 * a consulted proposal. In all of them only StatusProcessamento has an explicit SoapElement name,
 * and the other properties use their own names.
 */
using System;
using System.Xml.Serialization;
using IXTEREN.Cartao.DML;

namespace WebAppCartao.Ws
{
    [Serializable()]
    public class ResponseSimulacao
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }
        /// <summary>
        /// IDTabela is an int and CodigoTabela a string, kept as two separate properties.
        /// </summary>
        public int IDTabela { get; set; }
        public string CodigoTabela { get; set; }
        public int CodigoProduto { get; set; }
        public int CodigoMatriz { get; set; }
        public int CodigoPromotora { get; set; }
        public int CodigoGerente { get; set; }
        public int CodigoOperador { get; set; }
        public int CodigoLoja { get; set; }
        public int CodigoEmpregador { get; set; }
        public int CodigoOrgao { get; set; }
        public double LimiteCartao { get; set; }
        public double LimiteCompras { get; set; }
        public double LimiteSaqueComplementar { get; set; }
        public double ValorSolicitado { get; set; }
        public double ValorIOC { get; set; }
        public double ValorTC { get; set; }
        public double ValorFinanciado { get; set; }
        public int Prazo { get; set; }
        public double ValorParcela { get; set; }
        public double ValorBruto { get; set; }
        /// <summary>
        /// DateTime properties that are never assigned keep DateTime.MinValue, since DateTime is a
        /// value type.
        /// </summary>
        public DateTime DataBase { get; set; }
        public DateTime DataPrimeiroVencimento { get; set; }
        public DateTime DataUltimoVencimento { get; set; }
        public double ValorLiquidoCliente { get; set; }
        public double TaxaAP_AM { get; set; }
        public double TaxaAP_AA { get; set; }
        public double TaxaNominal_AM { get; set; }
        public double TaxaNominal_AA { get; set; }
        public double TaxaCliente_AM { get; set; }
        public double TaxaCliente_AA { get; set; }
        public double TaxaCET_AM { get; set; }
        public double TaxaCET_AA { get; set; }
        public double TaxaCessao { get; set; }
        public int CodigoUsuario { get; set; }
        public string LoginUsuario { get; set; }

        public Liberacoes Liberacoes { get; set; }
        public PropostaSeguro Seguro { get; set; }
        public PropostaParcelas Parcelas { get; set; }

        public ResponseSimulacao()
        {

        }
    }


    [Serializable()]
    public class ResponseIncluirProposta
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }
        /// <summary>
        /// Stays 0 unless the inclusion assigns the new proposal's number.
        /// </summary>
        public int NumeroProposta { get; set; }

        public ResponseIncluirProposta()
        {

        }
    }

    /// <summary>
    /// Carries only the processing status, with no data of its own.
    /// </summary>
    [Serializable]
    public class ResponseADEProposta
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        public ResponseADEProposta()
        {

        }
    }

    [Serializable()]
    public class ResponseConsultarProposta
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }
        public int NumeroProposta { get; set; }
        public string NumeroContrato { get; set; }
        /// <summary>
        /// TipoProposta is the same type used by ResponseConsultarTabelasFinanciamento.
        /// </summary>
        public IXTEREN.Cartao.DML.TiposCartao.TipoProposta TipoProposta { get; set; }
        public string CPF { get; set; }
        public string NomeCliente { get; set; }
        public double ValorSolicitado { get; set; }
        public double TaxaAP { get; set; }
        public DateTime DataPrimeiroVencimento { get; set; }
        public DateTime DataUltimoVencimento { get; set; }
        public double ValorParcela { get; set; }
        public int QuantidadeParcelas { get; set; }
        /// <summary>
        /// Situacao, MotivoRecusa and Atividade are plain strings rather than typed values.
        /// </summary>
        public string Situacao { get; set; }
        public string MotivoRecusa { get; set; }
        public string Atividade { get; set; }
        public DateTime DataSituacao { get; set; }
        /// <summary>
        /// Observacoes holds the proposal's notes as a PropostasObservacao object from
        /// IXTEREN.Cartao.DML.
        /// </summary>
        public PropostasObservacao Observacoes { get; set; }

        public ResponseConsultarProposta()
        {

        }
    }
}
