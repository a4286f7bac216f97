/*
 * Password-validation request. Unlike other NeoConsig requests, matricula is an int here, so
 * leading zeros are not kept.
 */
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigValidarSenhaRequest
	{
		[DataMember]
		public int codBanco { get; set; }

		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public int matricula { get; set; }

		[DataMember]
		public string senha { get; set; }
	}
}
