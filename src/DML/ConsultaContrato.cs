/*
 * Contract lookup: the request names a contract by numeroContrato and idContrato under codBanco
 * and codConvenio, and the reply returns its cpf, matricula, statusContrato and a Sucesso result.
 */
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigConsultaContratoRequest
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		[DataMember]
		public string numeroContrato { get; set; }

		/// <summary>
		/// idContrato is an int, so an unset one is sent as 0 rather than being left out.
		/// </summary>
		[DataMember]
		public int idContrato { get; set; }
	}

	[DataContract]
	public class NeoConsigConsultaContratoResponse
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public string matricula { get; set; }

		[DataMember]
		public int idContrato { get; set; }

		[DataMember]
		public string statusContrato { get; set; }

		[DataMember]
		public string numeroContrato { get; set; }

		[DataMember]
		public int idOperacao { get; set; }

		[DataMember]
		public Sucesso sucesso { get; set; }
	}

}
