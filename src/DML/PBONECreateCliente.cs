/*
 * Client-creation payload for PBONE. PBONERequestCreateCliente wraps one PBONECreateCliente under
 * cliente. That class holds identity, address and contact strings and numeric codes, plus
 * bank-account and personal-reference lists and personal and professional data blocks. Wire names
 * equal the property names, since no DataMember sets a Name.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class PBONERequestCreateCliente
	{
		/// <summary>
		/// Each request carries a single client, sent under the key cliente.
		/// </summary>
		[DataMember]
		public PBONECreateCliente cliente { get; set; }
	}

	[DataContract]
	public class PBONECreateCliente
	{
		[DataMember]
		public string dsNome { get; set; }

		[DataMember]
		public string sgEstado { get; set; }

		/// <summary>
		/// A string, so the leading zeros of a CPF or CNPJ are kept, unlike the long cpf fields of
		/// the NeoConsig contracts.
		/// </summary>
		[DataMember]
		public string nrCpfCnpj { get; set; }

		/// <summary>
		/// Dates in this payload are plain strings and go out in whatever format the caller writes.
		/// </summary>
		[DataMember]
		public string dtAbert { get; set; }

		[DataMember]
		public string dtValcad { get; set; }

		/// <summary>
		/// The numeric codes are ints, so an unset one is sent as 0 rather than omitted.
		/// </summary>
		[DataMember]
		public int cdSituac { get; set; }
		 
		[DataMember]
		public string dsSituac { get; set; }

		[DataMember]
		public string nrCep { get; set; }
		 
		[DataMember]
		public string dsEnd { get; set; }

		[DataMember]
		public string nrEnd { get; set; }

		[DataMember]
		public string dsCompl { get; set; }

		[DataMember]
		public string dsBairro { get; set; }

		[DataMember]
		public string dsCidade { get; set; }

		[DataMember]
		public string nrDDD { get; set; }

		[DataMember]
		public string nrTel { get; set; }

		[DataMember]
		public string nrDDDCel { get; set; }

		[DataMember]
		public string nrCel { get; set; }

		[DataMember]
		public string dsEmail { get; set; }

		[DataMember]
		public int cdPess { get; set; }

		[DataMember]
		public int cdAtvCl { get; set; }

		[DataMember]
		public string cdAutscr { get; set; } 

		[DataMember]
		public int cdGrupo { get; set; }

		[DataMember]
		public int cdPais { get; set; }

		/// <summary>
		/// One entry per bank account. A null list is sent as null, not as an empty list.
		/// </summary>
		[DataMember]
		public List<PBONEDadosBancarios> dadosBancarios { get; set; }

		[DataMember]
		public PBONEDadosPF dadosPf { get; set; }

		/// <summary>
		/// The property name dadosProssionais is also the wire key.
		/// </summary>
		[DataMember]
		public PBONEDadosProfissionais dadosProssionais { get; set; }

		[DataMember]
		public List<PBONERefPessoais> refPessoais { get; set; }
	}

	[DataContract]
	public class PBONEDadosBancarios
	{
		[DataMember]
		public string dtAbert { get; set; }

		[DataMember]
		public string dvConta { get; set; }
		[DataMember]
		public string idAcao { get; set; }
		[DataMember]
		public string idPrincipal { get; set; }
		[DataMember]
		public string nrAgencia { get; set; }
		[DataMember]
		public string nrBanco { get; set; }
		[DataMember]
		public string nrConta { get; set; }
	}

	/// <summary>
	/// Personal data block: document, parentage and birthplace are strings, and the codes are ints.
	/// </summary>
	[DataContract]
	public class PBONEDadosPF
	{
		[DataMember]
		public string tpEman { get; set; }
		[DataMember]
		public string dtNasc { get; set; }
		[DataMember]
		public string tpSexo { get; set; }
		[DataMember]
		public int cdProf { get; set; }
		[DataMember]
		public int tpDoc { get; set; }
		[DataMember]
		public string nrDoc { get; set; }
		[DataMember]
		public string sgEmissor { get; set; }
		[DataMember]
		public string dtEmissao { get; set; }
		[DataMember]
		public string sgEstadoNat { get; set; }
		[DataMember]
		public int cdEstCivil { get; set; }
		[DataMember]
		public string idUniao { get; set; }
		[DataMember]
		public string nomeMae { get; set; }
		[DataMember]
		public string nomePai { get; set; }
		[DataMember]
		public int naturalidade { get; set; }
		[DataMember]
		public string nomeCidadeNaturalidade { get; set; }
		[DataMember]
		public int nacionalidade { get; set; }
		[DataMember]
		public int idGrinst { get; set; }
		[DataMember]
		public int nrDepend { get; set; }
		[DataMember]
		public string idLe6515 { get; set; }
		[DataMember]
		public int cdPais { get; set; }
	}


	/// <summary>
	/// Has no members, so dadosProssionais and each refPessoais entry serialize as empty objects.
	/// </summary>
	[DataContract]
	public class PBONEDadosProfissionais
	{
	}

	[DataContract]
	public class PBONERefPessoais
	{
	}
}
