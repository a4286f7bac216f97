/*
 * Margin lookup contracts. The request names a person by codBanco, codConvenio, cpf and matricula.
 * The reply nests dadosConsulta, which holds personal data, a list of margins per product,
 * functional data and the operation result.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class NeoConsigConsultaMargemRequest
	{
		/// <summary>
		/// codBanco is a string here, while most other NeoConsig contracts use an int.
		/// </summary>
		[DataMember]
		public string codBanco { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		[DataMember]
		public long cpf { get; set; }

		[DataMember]
		public string matricula { get; set; }
	}

	[DataContract]
	public class NeoConsigConsultaMargemResponse
	{
		[DataMember]
		public string codBanco { get; set; }

		[DataMember]
		public string codConvenio { get; set; }

		[DataMember]
		public NeoConsigConsultaMargemDadosConsulta dadosConsulta { get; set; }
	}

	[DataContract]
	public class NeoConsigConsultaMargemDadosConsulta
	{
		[DataMember]
		public string nome { get; set; }

		[DataMember]
		public string email { get; set; }

		[DataMember]
		public List<NeoConsigConsultaMargemDadosMargens> margens { get; set; }

		[DataMember]
		public NeoConsigConsultaMargemDadosFuncionais dadosFuncionais { get; set; }

		[DataMember]
		public string numeroContrato { get; set; }

		[DataMember]
		public string convenio { get; set; }

		/// <summary>
		/// idOperacao is a string here, while other NeoConsig replies hold it as an int.
		/// </summary>
		[DataMember]
		public string idOperacao { get; set; }

		/// <summary>
		/// Typed NeoConsigMensagemResponse rather than Sucesso; both carry codigo and mensagem.
		/// </summary>
		[DataMember]
		public NeoConsigMensagemResponse sucesso { get; set; }
	}

	[DataContract]
	public class NeoConsigConsultaMargemDadosMargens
	{
		[DataMember]
		public int pro_id { get; set; }

		[DataMember]
		public string pro_nome { get; set; }

		[DataMember]
		public double margem { get; set; }

		[DataMember]
		public double margem_consignavel { get; set; }
	}

	[DataContract]
	public class NeoConsigConsultaMargemDadosFuncionais
	{
		[DataMember]
		public string secretaria { get; set; }

		[DataMember]
		public string categoria { get; set; }

		[DataMember]
		public string situacao { get; set; }

		[DataMember]
		public string cargo { get; set; }

		/// <summary>
		/// Non-nullable, so when the reply omits the date it keeps the default DateTime.MinValue.
		/// </summary>
		[DataMember]
		public DateTime data_admissao { get; set; }
	}
}
