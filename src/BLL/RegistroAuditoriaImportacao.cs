using System.Collections.Generic;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Servicos.Esteira;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Registro estruturado de uma importação de esteira, com resultado OK/AVISO/ERRO,
    /// montado como uma linha-resumo de chave=valor que nunca passa de 300 caracteres.
    /// </summary>
    public class RegistroAuditoriaImportacao
    {
        /// <summary>
        /// Upper bound for the line returned by Montar.
        /// </summary>
        public const int TAMANHO_MAXIMO = 300;

        public const string ACAO = "ImportacaoEsteira";

        public const string RESULTADO_OK = "OK";
        public const string RESULTADO_AVISO = "AVISO";
        public const string RESULTADO_ERRO = "ERRO";

        public const string MODO_NOVO = "NOVO";
        public const string MODO_SOBRESCRITA = "SOBRESCRITA";

        public string Produto { get; set; } = "CARTAO";

        /// <summary>
        /// Defaults to ERRO. Only Preencher with a non-null result changes it to OK or AVISO.
        /// </summary>
        public string Resultado { get; set; } = RESULTADO_ERRO;

        public string NomeArquivo { get; set; }

        public long TamanhoArquivo { get; set; }

        public int? Versao { get; set; }

        /// <summary>
        /// Esteira de origem do arquivo.
        /// </summary>
        public int? CodigoOrigem { get; set; }

        /// <summary>
        /// Esteira de cartão afetada pela importação: a criada ou a sobrescrita.
        /// </summary>
        public int CodigoDestino { get; set; }

        /// <summary>
        /// "NOVO" ou "SOBRESCRITA".
        /// </summary>
        public string Modo { get; set; }

        /// <summary>
        /// Nome da esteira afetada.
        /// </summary>
        public string Nome { get; set; }

        public int? QuantidadeAtividades { get; set; }

        /// <summary>
        /// Quantidade de processos omitidos por inexistência no destino.
        /// </summary>
        public int? ProcessosOmitidos { get; set; }

        /// <summary>
        /// Descrição do erro que barrou a importação. Fica null em importação bem-sucedida.
        /// </summary>
        public string Erro { get; set; }

        /// <summary>
        /// Monta a linha-resumo plana, com pares chave=valor separados por ponto e vírgula.
        /// Tamanho do arquivo, origem e omitidos são prescindíveis e saem quando a linha passa de
        /// 300 caracteres; se ainda assim passar, fecha truncada.
        /// </summary>
        public string Montar()
        {
            // The first attempt includes the optional fields. They are dropped only when the line
            // exceeds 300 characters.
            var completa = MontarCompleta(true);

            if (completa.Length <= TAMANHO_MAXIMO)
            {
                return completa;
            }

            // Without size, origin and omitted count, the line can still exceed 300 (for example a
            // long Erro or Nome), so it is then truncated.
            return EsteiraImportExportService.Truncar(MontarCompleta(false), TAMANHO_MAXIMO);
        }

        /// <summary>
        /// Preenche o que o registro precisa após a aplicação: esteira criada ou sobrescrita,
        /// modo, quantidade de atividades e processos omitidos; o resultado passa a AVISO quando
        /// houve omissão. Devolve a própria referência.
        /// </summary>
        public RegistroAuditoriaImportacao Preencher(
            string pNomeArquivo,
            long pTamanhoArquivo,
            int? pCodigoOrigem,
            ResultadoImportacaoEsteira pResultado)
        {
            // A null result leaves every field as it was, including the ERRO outcome.
            if (pResultado == null)
            {
                return this;
            }

            NomeArquivo = pNomeArquivo;
            TamanhoArquivo = pTamanhoArquivo;
            CodigoOrigem = pCodigoOrigem;
            CodigoDestino = pResultado.CodigoEsteira;
            Modo = ModoDe(pResultado.Modo);
            Nome = pResultado.Nome;

            QuantidadeAtividades = pResultado.QuantidadeAtividades;
            // A null omitted list is recorded as 0, not as missing, so "omitidos=0" still appears
            // in the line.
            ProcessosOmitidos = pResultado.ProcessosOmitidos?.Count ?? 0;

            // Any omitted process turns the outcome into AVISO. Example: 2 omitted -> AVISO, 0 ->
            // OK.
            Resultado = ProcessosOmitidos.GetValueOrDefault() > 0 ? RESULTADO_AVISO : RESULTADO_OK;

            return this;
        }

        /// <summary>
        /// Texto curto do modo de gravação auditado: "SOBRESCRITA" para sobrescrita,
        /// "NOVO" para qualquer outro modo.
        /// </summary>
        public static string ModoDe(ModoImportacaoEsteira pModo)
        {
            // Every mode other than Sobrescrever, including values added later, maps to NOVO.
            switch (pModo)
            {
                case ModoImportacaoEsteira.Sobrescrever:
                    return MODO_SOBRESCRITA;
            }

            return MODO_NOVO;
        }

        /// <summary>
        /// Example output: "acao=ImportacaoEsteira; resultado=OK; arquivo=a.json; tamanho=512;
        /// destino=7; modo=NOVO; atividades=4; omitidos=0".
        /// </summary>
        private string MontarCompleta(bool incluirDescartaveis)
        {
            var partes = new List<string>
            {
                "acao=" + ACAO,
                "resultado=" + Resultado,
                "arquivo=" + NomeArquivo
            };

            // A size of 0 or less is left out even when optional fields are included.
            if (incluirDescartaveis && TamanhoArquivo > 0)
            {
                partes.Add(string.Format("tamanho={0}", TamanhoArquivo));
            }

            if (Versao.HasValue)
            {
                partes.Add(string.Format("versao={0}", Versao.Value));
            }

            if (incluirDescartaveis && CodigoOrigem.HasValue)
            {
                partes.Add(string.Format("origem={0}", CodigoOrigem.Value));
            }

            // Always written, even when it is 0 because Preencher was not applied.
            partes.Add(string.Format("destino={0}", CodigoDestino));

            if (!string.IsNullOrWhiteSpace(Modo))
            {
                partes.Add("modo=" + Modo);
            }

            if (!string.IsNullOrWhiteSpace(Nome))
            {
                // Values are written as they are. A name or error that contains "; " or "=" is not
                // escaped.
                partes.Add("nome=" + Nome);
            }

            if (QuantidadeAtividades.HasValue)
            {
                partes.Add(string.Format("atividades={0}", QuantidadeAtividades.Value));
            }

            if (incluirDescartaveis && ProcessosOmitidos.HasValue)
            {
                partes.Add(string.Format("omitidos={0}", ProcessosOmitidos.Value));
            }

            if (!string.IsNullOrWhiteSpace(Erro))
            {
                partes.Add("erro=" + Erro);
            }

            return string.Join("; ", partes);
        }
    }
}
