/*
 * Declares the document item carried by proposal-document responses, and the response that lists
 * those items alongside a processing status.
 */
using IXTEREN.Padrao.Tipos;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace WebAppCartao.Ws
{
    [Serializable()]
    public class WsPropostaDocumentos
    {
        /// <summary>
        /// These properties have no SoapElement attribute, so they keep their property names as
        /// element names.
        /// </summary>
        public int NumeroProposta { get; set; }
        public string NomeArquivo { get; set; }
        public TipoDocumento TipoDocumento { get; set; }
        public TipoExtensaoArquivo ExtensaoArquivo { get; set; }
        public int Tamanho { get; set; }
        /// <summary>
        /// The content can travel both as raw bytes and as a Base64 string, and the two are
        /// separate properties.
        /// </summary>
        public byte[] Arquivo { get; set; }
        public string ArquivoBase64 { get; set; }

        public WsPropostaDocumentos()
        {

        }
    }


    [Serializable]
    public class RetornoPropostaDocumentos
    {
        [SoapElement(ElementName = "StatusProcessamento")]
        public StatusProcessamento StatusProcessamento { get; set; }

        [SoapElement(ElementName = "Arquivos")]
        public List<WsPropostaDocumentos> Arquivos { get; set; }

        public RetornoPropostaDocumentos()
        {

        }
    }
}
