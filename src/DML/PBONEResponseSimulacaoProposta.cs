/*
 * Simulation reply wrapper; the figures sit under calculo.
 */
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class PBONEResponseSimulacaoProposta
	{
		[DataMember]
		public PBONEResponseSimulacaoPropostaCalculo calculo { get; set; }

	}
}
