/*
 * Data contracts for loan simulation. APIUY3Simulacao is the request and carries the amortization
 * terms. APIUY3ResponseSimulacao is the result, with totals, rates, costs and a list of
 * APIUY3PaymentItems schedule entries. APIUY3SimulacaoAmortization is also used by the proposal
 * request, so a change to it reshapes both payloads. Errors come in two shapes: lists of objects
 * with a message, as in APIUY3ResponseErros, and lists of plain strings, as in
 * APIUY3ResponseErrors.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML
{
    [DataContract()]
    public class APIUY3Simulacao
    {
        [DataMember]
        public APIUY3SimulacaoAmortization amortization { get; set; }
        [DataMember]
        public bool legalPerson { get; set; }
        [DataMember]
        public string productId { get; set; }
    }

    [DataContract()]
    public class APIUY3SimulacaoAmortization
    {   
        [DataMember]
        public APIUY3SimulacaoAgentComission agentCommission { get; set; }
        /// <summary>
        /// The day, month, term and grace counts are all doubles, so fractional values are accepted
        /// and sent; nothing here limits them to whole numbers or to a range.
        /// </summary>
        [DataMember]
        public double paymentDay { get; set; }
        [DataMember]
        public double apr { get; set; }
        [DataMember]
        public double absInterestInMonths { get; set; }
        [DataMember]
        public double absAmortizationInMonths { get; set; }
        [DataMember]
        public double requestedAmount { get; set; }
        [DataMember]
        public double daysInYear { get; set; }
        /// <summary>
        /// periodicity, calculateByValueType and amortizationType are free strings; no enum
        /// restricts which values go out.
        /// </summary>
        [DataMember]
        public string periodicity { get; set; }
        [DataMember]
        public double termInMonths { get; set; }
        /// <summary>
        /// The only DateTime in the request; if it is never set it holds DateTime.MinValue and is
        /// serialized as that value rather than left out.
        /// </summary>
        [DataMember]
        public DateTime startDate { get; set; }
        [DataMember]
        public string calculateByValueType { get; set; }
        [DataMember]
        public string amortizationType { get; set; }
        [DataMember]
        public double ammGraceperiod { get; set; }
        [DataMember]
        public double interestGracePeriod { get; set; }
    }

    [DataContract()]
    public class APIUY3SimulacaoAgentComission
    {
        /// <summary>
        /// amount is a double with no range check, and type and baseValue are free strings; nothing
        /// here checks them against each other.
        /// </summary>
        [DataMember]
        public double amount { get; set; }
        [DataMember]
        public string type { get; set; }
        [DataMember]
        public string baseValue { get; set; }
    }

    [DataContract()]
    public class APIUY3ResponseSimulacao
    {
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string calculateByValueType { get; set; }
        [DataMember]
        public double requestedAmount { get; set; }
        [DataMember]
        public double initialValue { get; set; }
        [DataMember]
        public double liquidValue { get; set; }
        [DataMember]
        public double monthlyInterest { get; set; }
        [DataMember]
        public double yearlyInterest { get; set; }
        [DataMember]
        public DateTime startDate { get; set; }
        [DataMember]
        public DateTime dueDate { get; set; }
        [DataMember]
        public double comm { get; set; }
        [DataMember]
        public double finTax { get; set; }
        [DataMember]
        public double effectiveMonthlyCost { get; set; }
        [DataMember]
        public double effectiveYearlyCost { get; set; }
        /// <summary>
        /// A response type can carry both a schedule and errors. Each list is null when its key is
        /// absent, so both need a null check before use.
        /// </summary>
        [DataMember]
        public List<APIUY3PaymentItems> paymentScheduleItems { get; set; }
        [DataMember]
        public List<APIUY3ResponseErros> errors { get; set; }
    }

    [DataContract()]
    public class APIUY3PaymentItems
    {
        [DataMember]
        public DateTime dueDate { get; set; }
        /// <summary>
        /// A double like the other amounts in this entry; no scaling between cents and whole units
        /// is done here.
        /// </summary>
        [DataMember]
        public double principalAmountInCents { get; set; }
        [DataMember]
        public double amortization { get; set; }
        [DataMember]
        public double interest { get; set; }
        [DataMember]
        public double financeTax { get; set; }
        [DataMember]
        public double payment { get; set; }
    }

    [DataContract()]
    public class APIUY3ResponseErros
    {
        [DataMember]
        public string message { get; set; }
    }

    /// <summary>
    /// Matches an errors array of objects, each with a message key.
    /// </summary>
    [DataContract()]
    public class APIUY3ResponseErrorsLista
    {
        [DataMember]
        public List<APIUY3ResponseErros> errors { get; set; }
    }

    /// <summary>
    /// Matches an errors array of plain strings. A body whose entries are objects fits
    /// APIUY3ResponseErrorsLista instead, so the class must match what the service returned.
    /// </summary>
    [DataContract()]
    public class APIUY3ResponseErrors
    {
        [DataMember]
        public List<string> errors { get; set; }
    }
}
