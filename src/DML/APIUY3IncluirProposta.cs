/*
 * Data contracts for creating and looking up proposals against the remote API.
 * APIUY3IncluirProposta is the create payload and nests one APIUY3IncluirPropostaProduct. It also
 * reuses APIUY3SimulacaoAmortization from the simulation contracts, so amortization terms built
 * for a simulation fit a proposal unchanged. APIUY3ConsultaProposta and APIUY3PropostaUploads both
 * carry lists of APIUY3ConsultaPropostaUploads, so upload entries have one shape whether read with
 * the proposal or alone. No class has logic, and each key is the property name as written.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
    [DataContract()]
    public class APIUY3IncluirProposta
    {
        [DataMember]
        public string observations { get; set; }
        [DataMember]
        public string liquidationType { get; set; }
        [DataMember]
        public string bankAccountId { get; set; }
        /// <summary>
        /// personId and bankAccountId are plain strings with no check here; a null or empty value
        /// is sent as it is.
        /// </summary>
        [DataMember]
        public string personId { get; set; }
        /// <summary>
        /// These bools default to false when not set and are still serialized, so an unset flag
        /// cannot be told apart from an explicit false.
        /// </summary>
        [DataMember]
        public bool bulkAssignment { get; set; }
        [DataMember]
        public bool isRegistered { get; set; }
        [DataMember]
        public APIUY3SimulacaoAmortization amortization { get; set; }
        [DataMember]
        public string productId { get; set; }
        /// <summary>
        /// A string, unlike the DateTime startDate inside amortization, so its format is whatever
        /// the caller puts in.
        /// </summary>
        [DataMember]
        public string acceptanceDate { get; set; }
        [DataMember]
        public bool sameBeneficiary { get; set; }
        [DataMember]
        public string beneficiaryId { get; set; }
        [DataMember]
        public string beneficiaryDiscriminator { get; set; }
        [DataMember]
        public string beneficiaryDisplay { get; set; }
        [DataMember]
        public string productIdDisplay { get; set; }
        [DataMember]
        public APIUY3IncluirPropostaProduct product { get; set; }
        [DataMember]
        public string personDisplay { get; set; }
        [DataMember]
        public string personDiscriminator { get; set; }
        [DataMember]
        public bool bankAccountListLoading { get; set; }
    }


    [DataContract()]
    public class APIUY3IncluirPropostaProduct
    {
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string value { get; set; }
        [DataMember]
        public string amortizationType { get; set; }
        /// <summary>
        /// The serialized key is the property name itself, aximumInterestRate, and only a key with
        /// that exact text fills it. Neither rate is checked against the other.
        /// </summary>
        [DataMember]
        public double aximumInterestRate { get; set; }
        [DataMember]
        public double minimumInterestRate { get; set; }
    }

    [DataContract()]
    public class APIUY3ConsultaProposta
    {
        [DataMember]
        public string creditNoteNo { get; set; }
        [DataMember]
        public string productId { get; set; }
        [DataMember]
        public string productIdDisplay { get; set; }
        [DataMember]
        public string fundId { get; set; }
        [DataMember]
        public string fundIdDisplay { get; set; }
        [DataMember]
        public string personRegistrationNumber { get; set; }
        [DataMember]
        public string personDisplay { get; set; }
        [DataMember]
        public string bankAccountId { get; set; }
        /// <summary>
        /// Stays null unless set; nothing here creates an empty list.
        /// </summary>
        [DataMember]
        public List<APIUY3ConsultaPropostaUploads> uploads { get; set; }
    }

    [DataContract()]
    public class APIUY3PropostaUploads
    {
        [DataMember]
        public List<APIUY3ConsultaPropostaUploads> uploads { get; set; }
    }
    [DataContract()]
    public class APIUY3ConsultaPropostaUploads
    {
        [DataMember]
        public string fileName { get; set; }
        [DataMember]
        public string fileType { get; set; }
        [DataMember]
        public string displayName { get; set; }
        /// <summary>
        /// tempUrl, tempGetUrl and tempPutUrl are separate strings; nothing here relates them or
        /// checks their form.
        /// </summary>
        [DataMember]
        public string tempUrl { get; set; }
        [DataMember]
        public string tempGetUrl { get; set; }
        [DataMember]
        public string tempPutUrl { get; set; }
        [DataMember]
        public string id { get; set; }
    }
}
