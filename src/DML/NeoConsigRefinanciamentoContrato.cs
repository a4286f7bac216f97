/*
 * Refinancing request and reply for NeoConsig, plus the shared Sucesso result. The first three
 * classes have no [DataContract], so Json.NET writes every public property. Properties with
 * [JsonProperty] use the given name, and the rest keep their C# names and casing, such as
 * Matricula and ValorParcela.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IXTEREN.Cartao.DML
{
	public class NeoConsigRefinanciamentoContrato
	{
		[JsonProperty(PropertyName = "codBanco")]
		public int CodigoBanco { get; set; }

		[JsonProperty(PropertyName = "codConvenio")]
		public string Convenio { get; set; }

		public long cpf { get; set; }

		public string Matricula { get; set; }

		/// <summary>
		/// Each entry carries only NumeroContrato, and the reply returns a list of the same type.
		/// </summary>
		public List<ContratoQuitado> ContratosQuitados { get; set; }

		public string NovoContrato { get; set; }

		[JsonProperty(PropertyName = "qtdParcelas")]
		public int QuantidadeParcelas { get; set; }

		public decimal ValorParcela { get; set; }

		public decimal ValorContrato { get; set; }

		public decimal ValorLiberado { get; set; }

		public int Carencia { get; set; }

		[JsonProperty(PropertyName = "ProId")]
		public int CodigoServico { get; set; }

		/// <summary>
		/// Senha is an int here, while other requests send senha as a string.
		/// </summary>
		public int Senha { get; set; }
	}

	public class ContratoQuitado
	{
		public string NumeroContrato { get; set; }
	}

	public class NeoConsigRefinanciamentoContratoResponse
	{
		public long cpf { get; set; }

		public string Matricula { get; set; }

		[JsonProperty(PropertyName = "descOrgao")]
		public string DescricaoOrgao { get; set; }

		public string NovoContrato { get; set; }

		public List<ContratoQuitado> ContratosQuitados { get; set; }

		public decimal ValorContrato { get; set; }

		[JsonProperty(PropertyName = "dtInicio")]
		public DateTime DataInicio { get; set; }

		[JsonProperty(PropertyName = "dtFim")]
		public DateTime DataFim { get; set; }

		[JsonProperty(PropertyName = "dtHrTransacao")]
		public DateTime DataTransacao { get; set; }

		public int IdOperacao { get; set; }

		[DataMember]
		public Sucesso sucesso { get; set; }
	}

	/// <summary>
	/// Shared result block, codigo and mensagem, used by several NeoConsig replies.
	/// </summary>
	[DataContract]
	public class Sucesso
	{
		[DataMember]
		public int codigo { get; set; }

		[DataMember]
		public string mensagem { get; set; }
	}
}
