/*
 * Benefit reservation: one request can reserve a saque part and a compras part, each with its own
 * proId. The reply returns one contract id per part, with transaction time and idOperacao.
 */
using System;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigReservaContratoBeneficioRequest
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		[DataMember]
		public string matricula { get; set; }

		[DataMember]
		public long cpf { get; set; }

		/// <summary>
		/// saque and compras are separate objects, and a null one is written as null rather than
		/// left out.
		/// </summary>
		[DataMember]
		public NeoConsigReservaSaque saque { get; set; }

		[DataMember]
		public NeoConsigReservaCompras compras { get; set; }

		[DataMember]
		public string token { get; set; }

		[DataMember]
		public string senha { get; set; }
	}

	[DataContract]
	public class NeoConsigReservaSaque
	{
		[DataMember]
		public decimal valorLiberado { get; set; }

		[DataMember]
		public decimal valorParcela { get; set; }

		[DataMember]
		public int qtdParcelas { get; set; }

		[DataMember]
		public decimal valorContrato { get; set; }

		[DataMember]
		public int carencia { get; set; }

		[DataMember]
		public int proId { get; set; }
	}

	[DataContract]
	public class NeoConsigReservaCompras
	{
		[DataMember]
		public int proId { get; set; }

		[DataMember]
		public decimal valorCartaoCompras { get; set; }
	}

	[DataContract]
	public class NeoConsigReservaContratoBeneficioResponse
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public string matricula { get; set; }

		/// <summary>
		/// One id per part, matching the saque and compras parts of the request.
		/// </summary>
		[DataMember]
		public string idContratoSaque { get; set; }

		[DataMember]
		public string idContratoCompras { get; set; }

		[DataMember]
		public DateTime dtHrTransacao { get; set; }

		[DataMember]
		public int idOperacao { get; set; }

		/// <summary>
		/// Without [DataMember], sucesso is skipped by data-contract serializers, as in the other
		/// reservation reply.
		/// </summary>
		public Sucesso sucesso { get; set; }
	}
}
