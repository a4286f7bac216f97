/*
 * Figures returned by the PBONE simulation: amounts as doubles, two due dates as strings, monthly
 * and yearly rates and CET, the instalment count, and charges and total.
 */
using System.Runtime.Serialization;


namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class PBONEResponseSimulacaoPropostaCalculo
	{
		/// <summary>
		/// All amounts are double, so sums of them can carry binary rounding error; round them
		/// before comparing or displaying.
		/// </summary>
		[DataMember]
		public double vlLiquid { get; set; }

		[DataMember]
		public double vlPresta { get; set; }

		[DataMember]
		public double vlIof { get; set; }

		[DataMember]
		public double vlTac { get; set; }

		[DataMember]
		public double vlOutvlr { get; set; }

		[DataMember]
		public double vlContra { get; set; }

		[DataMember]
		public double vlSeguro { get; set; }

		[DataMember]
		public string dtVct1ap { get; set; }

		[DataMember]
		public string dtVctult { get; set; }

		[DataMember]
		public double txAm { get; set; }

		[DataMember]
		public double txAa { get; set; }

		[DataMember]
		public double txCetAm { get; set; }

		[DataMember]
		public double txCetAa { get; set; }

		[DataMember]
		public int qtPrest { get; set; }

		[DataMember]
		public double vlEncarg { get; set; }

		[DataMember]
		public double vlTotal { get; set; }
	}
}
