/*
 * Contract-effectivation request, naming a contract under codBanco and codConvenio; its reply
 * reuses the reservation reply's shape.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigEfetivacaoContrato
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		[DataMember]
		public int idContrato { get; set; }

		[DataMember]
		public string numeroContrato { get; set; }
	}

	/// <summary>
	/// Adds no members, so it serializes exactly as NeoConsigReservaContratoResponse.
	/// </summary>
	public class NeoConsigEfetivacaoContratoResponse : NeoConsigReservaContratoResponse
	{
	}
}
