/*
 * Reply shapes from MonBank calls. Operation replies carry ids, a code and a message, plus a
 * nested customer whose person lists accounts. The other classes hold generated contract
 * documents, a status id to send, and a generic code, message and details reply.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
	[DataContract]
	public class MonBankOperacaoResponse
	{
		[ DataMember]
		public string id { get; set; }

		[ DataMember]
		public string operationCode { get; set; }

		[ DataMember]
		public string customerID { get; set; }

		[ DataMember]
		public string code { get; set; }

		[ DataMember]
		public string message { get; set; }

		/// <summary>
		/// Accounts are reached through customer.person.accounts, and any level is null when the
		/// reply omits it.
		/// </summary>
		[ DataMember]
		public MonBankOperacaoResponseCustomer customer { get; set; }
	}

	[DataContract]
	public class MonBankOperacaoResponseCustomer
	{
		[ DataMember]
		public MonBankOperacaoResponseCustomerPerson person { get; set; }
	}

	[DataContract]
	public class MonBankOperacaoResponseCustomerPerson
	{
		[ DataMember]
		public List<MonBankAccount> accounts { get; set; }
	}

	[DataContract]
	public class MonBankResponseGenerateContracts
	{
		[ DataMember]
		public List<MonBankResponseDocuments> documents { get; set; }
	}

	/// <summary>
	/// Holds only operationStatusID, an int, so that field is written even when unset, as 0.
	/// </summary>
	[DataContract]
	public class MonBankAtualizarStatus
	{
		[DataMember]
		public int operationStatusID { get; set; }
	}

	[DataContract]
	public class MonBankResponse
	{
		[DataMember]
		public string code { get; set; }

		[DataMember]
		public string message { get; set; }

		[DataMember]
		public string details { get; set; }
	}

	/// <summary>
	/// An account of the customer; the reply's fields are not read.
	/// </summary>
	[DataContract]
	public class MonBankAccount
	{
	}

	/// <summary>
	/// A document of the generated contracts; the reply's fields are not read.
	/// </summary>
	[DataContract]
	public class MonBankResponseDocuments
	{
	}
}
