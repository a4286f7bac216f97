/*
 * Liquidation contracts: the request extends the effectivation request with cpf, matricula and
 * codMotivo, and the reply echoes these with transaction time and idOperacao.
 */
using System;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	/// <summary>
	/// Inherits codBanco, codConvenio, idContrato and numeroContrato; both classes carry
	/// [DataContract], so the base members are serialized too.
	/// </summary>
	[DataContract]
	public class NeoConsigLiquidacaoContrato : NeoConsigEfetivacaoContrato
	{
		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public string matricula { get; set; }

		[DataMember]
		public int codMotivo { get; set; }
	}

	[DataContract]
	public class NeoConsigLiquidacaoContratoResponse
	{
		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public string matricula { get; set; }

		[DataMember]
		public int codMotivo { get; set; }

		[DataMember]
		public DateTime dtHrTransacao { get; set; }

		[DataMember]
		public int idOperacao { get; set; }

		public Sucesso sucesso { get; set; }
	}
}
