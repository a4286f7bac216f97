/*
 * Defines the JSON-style data contracts for a CCB request and its response. ApiRamamDadosCCB nests
 * an operation, a client with an address, an employer and a list of files. APIRamamResponseCCB
 * carries a result string, a success flag and an optional error object. Because no DataMember sets
 * a Name, serialized member names equal the lowercase property names, so renaming a property
 * changes the wire format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IXTEREN.Cartao.DML.APIRamam
{
    /// <summary>
    /// A response reports success through the success flag. The error object holds a code, message
    /// and details when one is returned.
    /// </summary>
    [DataContract]
    public class APIRamamResponseCCB
    {
        [DataMember]
        public string result { get; set; }

        [DataMember]
        public bool success { get; set; }

        [DataMember]
        public APIRamamResponseError error { get; set; }
    }

    [DataContract]
    public class APIRamamResponseError
    {
        [DataMember]
        public int code { get; set; }

        [DataMember]
        public string message { get; set; }

        [DataMember]
        public string details { get; set; }
    }

    /// <summary>
    /// Root payload: operacao, cliente and empregador are single nested objects, and arquivos is a
    /// list of Arquivo entries.
    /// </summary>
    [DataContract]
    public class ApiRamamDadosCCB
    {
        [DataMember]
        public Operacao operacao { get; set; }

        [DataMember]
        public Cliente cliente { get; set; }

        [DataMember]
        public Empregador empregador { get; set; }

        [DataMember]
        public List<Arquivo> arquivos { get; set; }
    }

    /// <summary>
    /// Both fields are plain strings, so file content travels inside data as text and the kind of
    /// file goes in tipo.
    /// </summary>
    [DataContract]
    public class Arquivo
    {
        [DataMember]
        public string tipo { get; set; }

        [DataMember]
        public string data { get; set; }
    }

    [DataContract]
    public class Cliente
    {
        [DataMember]
        public string id { get; set; }

        [DataMember]
        public string cpf { get; set; }

        [DataMember]
        public string nome { get; set; }

        /// <summary>
        /// DateTime members are not nullable, so a missing value deserializes to default(DateTime),
        /// not null.
        /// </summary>
        [DataMember]
        public DateTime data_nascimento { get; set; }

        [DataMember]
        public string rg { get; set; }

        [DataMember]
        public DateTime data_emissao_rg { get; set; }

        [DataMember]
        public string orgao_expeditor { get; set; }

        [DataMember]
        public string cargo { get; set; }

        /// <summary>
        /// Amounts are double here and in Operacao, so callers should expect binary floating-point
        /// values rather than decimal.
        /// </summary>
        [DataMember]
        public double remuneracao_mes { get; set; }

        [DataMember]
        public Endereco endereco { get; set; }
    }

    [DataContract]
    public class Endereco
    {
        [DataMember]
        public string logradouro { get; set; }

        [DataMember]
        public string numero { get; set; }

        [DataMember]
        public string complemento { get; set; }

        [DataMember]
        public string bairro { get; set; }

        [DataMember]
        public string cidade { get; set; }

        [DataMember]
        public string uf { get; set; }

        [DataMember]
        public string cep { get; set; }
    }

    [DataContract]
    public class Empregador
    {
        [DataMember]
        public string cnpj { get; set; }

        [DataMember]
        public string nome { get; set; }
    }

    [DataContract]
    public class Operacao
    {
        [DataMember]
        public string numero_operacao { get; set; }

        [DataMember]
        public string id { get; set; }

        [DataMember]
        public DateTime data_operacao { get; set; }

        [DataMember]
        public double valor_financiado { get; set; }

        [DataMember]
        public double valor_liquido_cliente { get; set; }

        /// <summary>
        /// The installment count is typed as double like the amounts, although it holds a count.
        /// </summary>
        [DataMember]
        public double quantidade_parcelas { get; set; }

        [DataMember]
        public double valor_parcela { get; set; }

        [DataMember]
        public DateTime data_primeiro_vencimento { get; set; }

        [DataMember]
        public DateTime data_ultimo_vencimento { get; set; }
    }
}
