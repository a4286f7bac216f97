// Stand-in for the maker's base library IXTEREN.Padrao, which can't be had: writes a workflow
// model file as JSON and reads it back, refusing a text that is not a workflow model.
using System;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Padrao.Modelos.Esteira;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace IXTEREN.Padrao.Servicos.Esteira
{
    public static class EsteiraImportExportService
    {
        /// <summary>Versão do formato gravada nos arquivos sem versão.</summary>
        public const int VERSAO_ATUAL = 1;

        private static readonly JsonSerializerSettings Configuracao = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver(),
            Formatting = Formatting.Indented
        };

        public static string Serializar(EsteiraModeloArquivo pArquivo)
        {
            if (pArquivo == null)
            {
                throw new ArgumentNullException(nameof(pArquivo));
            }

            pArquivo.Versao = pArquivo.Versao ?? VERSAO_ATUAL;
            return JsonConvert.SerializeObject(pArquivo, Configuracao);
        }

        /// <summary>
        /// Lê o arquivo; lança MsgErroException quando o texto não é JSON ou não traz um modelo
        /// com atividades.
        /// </summary>
        public static EsteiraModeloArquivo DesserializarValidar(string pJson)
        {
            EsteiraModeloArquivo arquivo;
            try
            {
                arquivo = string.IsNullOrWhiteSpace(pJson) ? null : JsonConvert.DeserializeObject<EsteiraModeloArquivo>(pJson, Configuracao);
            }
            catch (JsonException)
            {
                arquivo = null;
            }

            if (arquivo?.Modelo?.Atividades == null)
            {
                throw new MsgErroException("O arquivo informado não é um modelo de esteira.");
            }

            return arquivo;
        }

        /// <summary>
        /// Corta o texto em pTamanho caracteres; nulo vira vazio.
        /// </summary>
        public static string Truncar(string pTexto, int pTamanho)
        {
            if (string.IsNullOrEmpty(pTexto))
            {
                return string.Empty;
            }

            return pTexto.Length > pTamanho ? pTexto.Substring(0, pTamanho) : pTexto;
        }
    }
}
