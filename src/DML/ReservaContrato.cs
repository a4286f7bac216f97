/*
 * Contract-reservation contracts. The request sends the person, amounts, instalment terms, proId,
 * token and senha. The reply returns idContrato, transaction time and idOperacao, and the
 * effectivation reply reuses its shape.
 */
using System;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigReservaContratoRequest
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		[DataMember]
		public string matricula { get; set; }

		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public decimal valorLiberado { get; set; }

		[DataMember]
		public decimal valorParcela { get; set; }

		/// <summary>
		/// qtdParcelas is a decimal here, whereas the benefit reservation uses an int.
		/// </summary>
		[DataMember]
		public decimal qtdParcelas { get; set; }

		[DataMember]
		public int carencia { get; set; }

		[DataMember]
		public int proId { get; set; }

		[DataMember]
		public string token { get; set; }

		[DataMember]
		public string senha { get; set; }
	}

	[DataContract]
	public class NeoConsigReservaContratoResponse
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public string matricula { get; set; }

		/// <summary>
		/// idContrato is a string here, while the contract lookup holds it as an int.
		/// </summary>
		[DataMember]
		public string idContrato { get; set; }

		[DataMember]
		public DateTime dtHrTransacao { get; set; }

		[DataMember]
		public int idOperacao { get; set; }

		public Sucesso sucesso { get; set; }
	}
}
