/*
 * Declares the shared StatusProcessamento pair of success flag and error message, and two response
 * types that carry nothing but that status.
 */
using System;
using System.Xml.Serialization;

namespace WebAppCartao.Ws
{
    [Serializable()]
    public class StatusProcessamento
    {
        public bool Status { get; set; }
        public string MensagemErro { get; set; }

        /// <summary>
        /// An explicit public parameterless constructor, as XML serialization needs to create
        /// instances.
        /// </summary>
        public StatusProcessamento()
        {

        }
    }

    [Serializable()]
    public class ResponseAnexarDocumentos
    {
        /// <summary>
        /// SoapElement fixes the element name used when the property is written in SOAP-encoded
        /// form.
        /// </summary>
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        public ResponseAnexarDocumentos()
        {

        }
    }

    [Serializable()]
    public class ResponseIniciarFormalizacaoDigital
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        public ResponseIniciarFormalizacaoDigital()
        {

        }


    }
}
