/*
 * Data contracts for client records exchanged with the remote API. APIUY3CadastroCliente holds one
 * person and nests one address, a list of bank accounts and a list of uploaded files.
 * APIUY3ListaCliente wraps a page of those records with paging counters. Every class here has only
 * auto-properties marked for data-contract serialization and no logic. No attribute sets a Name,
 * so each key on the wire is the property name exactly as written.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
    [DataContract()]
    public class APIUY3CadastroCliente
    {
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string registrationNumber { get; set; }
        [DataMember]
        public string phone { get; set; }
        [DataMember]
        public string email { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string nationality { get; set; }
        [DataMember]
        public string occupation { get; set; }
        /// <summary>
        /// A plain bool, so a payload without this key deserializes as false, which cannot be told
        /// apart from an explicit false.
        /// </summary>
        [DataMember]
        public bool pep { get; set; }
        [DataMember]
        public APIUY3CadastroClienteAddress address { get; set; }
        /// <summary>
        /// Kept as a string, so the date text is passed through in whatever format the caller sets,
        /// with no parsing or checking here.
        /// </summary>
        [DataMember]
        public string birthDate { get; set; }
        [DataMember]
        public string civilStatus { get; set; }
        [DataMember]
        public string gender { get; set; }
        [DataMember]
        public string mothersName { get; set; }
        [DataMember]
        public string fathersName { get; set; }
        /// <summary>
        /// A double with no range check; an absent key leaves it at 0.
        /// </summary>
        [DataMember]
        public double netSalary { get; set; }
        /// <summary>
        /// Neither list is initialized here, so both stay null unless set, and code iterating them
        /// must check for null first.
        /// </summary>
        [DataMember]
        public List<APIUY3CadastroClienteBankAccount> bankAccounts { get; set; }
        [DataMember]
        public List<APIUY3CadastroClienteUploads> uploads { get; set; }
    }

    [DataContract()]
    public class APIUY3CadastroClienteAddress
    {
        [DataMember]
        public string addressName { get; set; }
        [DataMember]
        public string city { get; set; }
        [DataMember]
        public string complement { get; set; }
        [DataMember]
        public string district { get; set; }
        [DataMember]
        public string number { get; set; }
        [DataMember]
        public string state { get; set; }
        /// <summary>
        /// UF and state are separate keys, each sent as given; nothing here ties one to the other.
        /// </summary>
        [DataMember]
        public string UF { get; set; }
        [DataMember]
        public string zipCode { get; set; }
    }

    [DataContract()]
    public class APIUY3CadastroClienteBankAccount
    {
        [DataMember]
        public string bankCode { get; set; }
        [DataMember]
        public string account { get; set; }
        [DataMember]
        public string accountDigit { get; set; }
        [DataMember]
        public string agency { get; set; }
        [DataMember]
        public string operationTypeValue { get; set; }
        [DataMember]
        public string pixKeyTypeValue { get; set; }
        [DataMember]
        public string keyPix { get; set; }
        [DataMember]
        public string type { get; set; }
        /// <summary>
        /// The account identifier is a string, the same type the proposal request uses for
        /// bankAccountId.
        /// </summary>
        [DataMember]
        public string id { get; set; }
    }

    [DataContract()]
    public class APIUY3CadastroClienteUploads
    {
        [DataMember]
        public string fileName { get; set; }
        [DataMember]
        public string displayName { get; set; }
        [DataMember]
        public string fileType { get; set; }
    }

    [DataContract()]
    public class APIUY3ListaCliente
    {
        /// <summary>
        /// The paging counters are ints and default to 0 when absent, while data holds the full
        /// client shape for each item on the page.
        /// </summary>
        [DataMember]
        public int page { get; set; }
        [DataMember]
        public int totalPages { get; set; }
        [DataMember]
        public int totalItems { get; set; }
        [DataMember]
        public List<APIUY3CadastroCliente> data { get; set; }
    }

    /// <summary>
    /// Holds only registrationNumber and id, the same two string keys that APIUY3CadastroCliente
    /// also carries.
    /// </summary>
    [DataContract()]
    public class APIUY3ListaClienteData
    {
        [DataMember]
        public string registrationNumber { get; set; }
        [DataMember]
        public string id { get; set; }
    }
}
