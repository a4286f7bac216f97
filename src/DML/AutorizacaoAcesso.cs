/*
 * Request and reply contracts for access authorization: the request sends codBanco, codConvenio,
 * cpf, matricula and senha, and the reply returns convenio data with nome, categoria,
 * dtHrTransacao and idOperacao.
 */
using System;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigAutorizacaoAcessoRequest
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		/// <summary>
		/// cpf is a long, so a CPF with leading zeros is sent as a shorter number.
		/// </summary>
		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public string matricula { get; set; }

		[DataMember]
		public string senha { get; set; }
	}

	[DataContract]
	public class NeoConsigAutoriazacaoAcessoResponse
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public string convenio { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		[DataMember]
		public string nome { get; set; }

		[DataMember]
		public string categoria { get; set; }

		[DataMember]
		public DateTime dtHrTransacao { get; set; }

		[DataMember]
		public int idOperacao { get; set; }

		/// <summary>
		/// Without [DataMember], sucesso is skipped by serializers that honor the data contract.
		/// </summary>
		public Sucesso sucesso { get; set; }
	}
}
