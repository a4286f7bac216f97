/*
 * Error reply from NeoConsig: an idOperacao string and a list of codigo and mensagem pairs. The
 * same pair type serves as sucesso in the margin reply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigResponseErro
	{
		[DataMember]
		public string idOperacao { get; set; }

		[DataMember]
		public List<NeoConsigMensagemResponse> erros { get; set; }
	}

	[DataContract]
	public class NeoConsigMensagemResponse
	{
		[DataMember]
		public int codigo { get; set; }

		[DataMember]
		public string mensagem { get; set; }
	}
}
