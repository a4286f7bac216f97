using System;
using System.Collections.Generic;
using System.Linq;
using IXTEREN.Cartao.DML;
using IXTEREN.Padrao.Exceptions;
using IXTEREN.Padrao.Modelos.Esteira;

namespace IXTEREN.Cartao.BLL
{
    /// <summary>
    /// Ponte entre o registro de esteira do cartão e o modelo estruturado de arquivo.
    ///
    /// Tudo aqui é puro: sem acesso a banco, arquivo ou contexto HTTP.
    /// </summary>
    public static class EsteiraArquivoConversor
    {
        /// <summary>Tamanho máximo da descrição da atividade.</summary>
        public const int TAMANHO_DESCRICAO = 30;

        /// <summary>Tamanho máximo da situação (SituacaoAPR/PEN/REP).</summary>
        public const int TAMANHO_SITUACAO = 3;

        /// <summary>Tamanho máximo da hora máxima de aprovação (HH:mm).</summary>
        public const int TAMANHO_HORA_MAXIMA = 5;

        /// <summary>Tamanho máximo do script de aprovação.</summary>
        public const int TAMANHO_SCRIPT = 500;

        /// <summary>Tamanho da coluna de destino de transição, que aceita múltiplos destinos separados por ponto e vírgula.</summary>
        public const int TAMANHO_DESTINO = 10;

        /// <summary>Fase mínima aceita.</summary>
        public const int FASE_MINIMA = 1;

        /// <summary>Fase máxima aceita.</summary>
        public const int FASE_MAXIMA = 9;

        /// <summary>
        /// Hora máxima padrão de aprovação (fim do dia), usada quando a hora vem vazia ou em branco.
        /// </summary>
        public const string HORA_MAXIMA_PADRAO = "23:59";

        /// <summary>
        /// Monta o arquivo a partir da esteira e suas atividades já carregadas do banco,
        /// com as atividades ordenadas pelo número.
        /// </summary>
        public static EsteiraModeloArquivo MontarArquivo(Esteira pEsteira, AtividadesEsteira pAtividades, DateTime pGeradoEmUtc, string pProduto, string pAmbienteOrigem)
        {
            // The workflow is required. A null activity collection, by contrast, yields an empty
            // activity list.
            if (pEsteira == null)
            {
                throw new ArgumentNullException(nameof(pEsteira));
            }

            var modelo = new EsteiraModelo
            {
                CodigoOrigem = pEsteira.CodigoEsteira,
                Nome = pEsteira.NomeEsteira,
                Atividades = new List<EsteiraAtividadeArquivo>()
            };

            if (pAtividades != null)
            {
                // Activities are sorted by number so the exported file has a stable order,
                // whatever order the database returned.
                foreach (var atividade in pAtividades.OrderBy(a => a.NumeroAtividade))
                {
                    modelo.Atividades.Add(MontarAtividade(atividade));
                }
            }

            return new EsteiraModeloArquivo
            {
                Produto = pProduto,
                GeradoEm = pGeradoEmUtc,
                AmbienteOrigem = pAmbienteOrigem,
                Modelo = modelo
            };
        }

        /// <summary>
        /// Converte uma atividade do cartão para o formato de arquivo. Os valores de processo
        /// e ação são traduzidos para os códigos do arquivo, os destinos de transição são
        /// normalizados e a hora máxima em branco recebe o padrão.
        /// </summary>
        public static EsteiraAtividadeArquivo MontarAtividade(AtividadeEsteira pAtividade)
        {
            // Export copies texts without truncating them. Truncation to column sizes happens only
            // on import, in MontarAtividades.
            if (pAtividade == null)
            {
                throw new ArgumentNullException(nameof(pAtividade));
            }

            // Transition targets are normalized so an empty target always appears as "0".
            // AtividadeAprf keeps only its first target.
            return new EsteiraAtividadeArquivo
            {
                NumeroAtividade = pAtividade.NumeroAtividade,
                Descricao = pAtividade.DescricaoAtividade,
                DescricaoExterna = pAtividade.DescricaoVisualizacaoExterna,
                OcultaUsuarioExterno = pAtividade.OcultaUsuarioExterno,
                Fase = pAtividade.NumeroFase,
                Processo = TiposCartao.ConverterProcessoEsteira(pAtividade.ProcessoEsteira),
                Acao = TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividade.AcaoProcessoEsteira),

                // Transição de aprovação
                SituacaoApr = pAtividade.SituacaoAPR,
                AtividadeApr = NormalizarDestino(pAtividade.AtividadeAPR, pAceitaMultiplos: true),
                AtividadeAprf = NormalizarDestino(pAtividade.AtividadeAPRF, pAceitaMultiplos: false),

                // Transição de pendência
                SituacaoPen = pAtividade.SituacaoPEN,
                AtividadePen = NormalizarDestino(pAtividade.AtividadePEN, pAceitaMultiplos: true),
                AcaoPen = TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividade.AcaoPenProcessoEsteira),

                // Transição de reprova
                SituacaoRep = pAtividade.SituacaoREP,
                AtividadeRep = NormalizarDestino(pAtividade.AtividadeREP, pAceitaMultiplos: true),
                AcaoRep = TiposCartao.ConverterTipoAcaoProcessoEsteira(pAtividade.AcaoRepProcessoEsteira),

                // Validações e parâmetros
                ValidaFase = pAtividade.ValidaFase,
                ValidaAlcada = pAtividade.ValidaAlcada,
                PermiteAprovacaoConsecutiva = pAtividade.PermiteAprovacaoConsecutiva,
                PermiteRetornoFluxo = pAtividade.PermiteRetornoFluxo,
                PermiteProcessamentoEmLote = pAtividade.PermiteProcessamentoEmLote,
                HoraMaximaAprovacao = string.IsNullOrWhiteSpace(pAtividade.HoraMaximaAprovacao)
                    ? HORA_MAXIMA_PADRAO
                    : pAtividade.HoraMaximaAprovacao,
                ScriptAprovacao = pAtividade.ScriptAprovacao
            };
        }

        /// <summary>
        /// Sanea os códigos de processo de um arquivo estruturado importado: mantém quando o código
        /// existe no catálogo destino, omite (null) e registra na lista retornada quando ele não
        /// existe. A comparação é ordinal sem distinção de caixa e os códigos omitidos saem
        /// distintos, sem duplicar.
        /// <para>
        /// Códigos nulos, vazios e de espaço em branco são tratados como ausência deliberada:
        /// são normalizados para null e nunca entram na lista de omitidos.
        /// </para>
        /// </summary>
        /// <param name="pModelo">Modelo materializado do arquivo antes da persistência.</param>
        /// <param name="pProcessosDisponiveis">Lista de códigos disponíveis no destino.</param>
        /// <returns>Códigos distintos de processo omitidos por inexistência, na ordem da primeira ocorrência. Vazia quando nada foi omitido.</returns>
        public static IList<string> SanearProcessos(EsteiraModelo pModelo, ICollection<string> pProcessosDisponiveis)
        {
            // Changes pModelo in place. Every code that is missing from the catalog is set to
            // null, and the returned list only reports which codes were dropped.
            var omitidos = new List<string>();

            if (pModelo?.Atividades == null)
            {
                return omitidos;
            }

            // A null catalog counts as empty, so every non-blank code is omitted. Example: catalog
            // {"ABC"}, activities "abc", "X", " ", "X" -> codes "abc", null, null, null; returns
            // ["X"].
            var disponiveis = new HashSet<string>(pProcessosDisponiveis ?? new List<string>(), StringComparer.OrdinalIgnoreCase);

            foreach (var atividade in pModelo.Atividades)
            {
                // The trimmed value is what gets compared and reported, so " X " is reported as
                // "X".
                var processo = Normalizar(atividade.Processo);

                // Vazio ou em branco = ausência deliberada: limpa, mas NÃO registra como omitido.
                if (processo.Length == 0)
                {
                    atividade.Processo = null;
                    continue;
                }

                if (disponiveis.Contains(processo))
                {
                    continue;
                }

                atividade.Processo = null;

                if (!omitidos.Contains(processo, StringComparer.OrdinalIgnoreCase))
                {
                    omitidos.Add(processo);
                }
            }

            return omitidos;
        }

        /// <summary>
        /// Monta as atividades da esteira a partir das atividades do arquivo, traduzindo
        /// Processo/Ação e normalizando os destinos de transição: sem destino vira "0" e
        /// AtividadeAPRF só admite um destino. Lança MsgErroException em fase inválida ou
        /// múltiplos destinos em APRF.
        /// </summary>
        public static AtividadesEsteira MontarAtividades(IEnumerable<EsteiraAtividadeArquivo> pAtividades)
        {
            // A null input gives an empty collection. Any invalid activity throws before the
            // collection is returned, so nothing partial comes back.
            var atividades = new AtividadesEsteira();

            if (pAtividades == null)
            {
                return atividades;
            }

            foreach (var novaAtividade in pAtividades)
            {
                // The phase must be within 1..9 inclusive. 0 and 10 are rejected with the activity
                // number in the message.
                if (novaAtividade.Fase < FASE_MINIMA || novaAtividade.Fase > FASE_MAXIMA)
                {
                    throw new MsgErroException(string.Format("A atividade {0} está com a fase '{1}' inválida. Informe uma fase entre {2} e {3}.", novaAtividade.NumeroAtividade, novaAtividade.Fase, FASE_MINIMA, FASE_MAXIMA));
                }

                // This check must run before NormalizarDestino. That method silently keeps only
                // the first APRF target, which would hide a second one.
                if (ContarDestinos(novaAtividade.AtividadeAprf) > 1)
                {
                    throw new MsgErroException(string.Format("A atividade {0} possui mais de um destino na transição de 'Aprovação não finalizada' (atividadeAprf = '{1}'), o que não é suportado nesta base. Ajuste o arquivo para um único destino.", novaAtividade.NumeroAtividade, novaAtividade.AtividadeAprf));
                }

                var aprf = NormalizarDestino(novaAtividade.AtividadeAprf, pAceitaMultiplos: false);

                atividades.Add(new AtividadeEsteira
                {
                    NumeroAtividade = novaAtividade.NumeroAtividade,

                    // Truncados no tamanho das colunas do banco.
                    DescricaoAtividade = Truncar(novaAtividade.Descricao, TAMANHO_DESCRICAO),
                    DescricaoVisualizacaoExterna = Truncar(novaAtividade.DescricaoExterna, TAMANHO_DESCRICAO),
                    OcultaUsuarioExterno = novaAtividade.OcultaUsuarioExterno,
                    NumeroFase = novaAtividade.Fase,
                    ProcessoEsteira = TiposCartao.ConverterProcessoEsteira(novaAtividade.Processo),
                    AcaoProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(novaAtividade.Acao),

                    // Transição de aprovação
                    SituacaoAPR = Truncar(novaAtividade.SituacaoApr, TAMANHO_SITUACAO),
                    AtividadeAPR = NormalizarDestino(novaAtividade.AtividadeApr, pAceitaMultiplos: true),
                    AtividadeAPRF = aprf,

                    // Transição de pendência
                    SituacaoPEN = Truncar(novaAtividade.SituacaoPen, TAMANHO_SITUACAO),
                    AtividadePEN = NormalizarDestino(novaAtividade.AtividadePen, pAceitaMultiplos: true),
                    AcaoPenProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(novaAtividade.AcaoPen),

                    // Transição de reprova
                    SituacaoREP = Truncar(novaAtividade.SituacaoRep, TAMANHO_SITUACAO),
                    AtividadeREP = NormalizarDestino(novaAtividade.AtividadeRep, pAceitaMultiplos: true),
                    AcaoRepProcessoEsteira = TiposCartao.ConverterTipoAcaoProcessoEsteira(novaAtividade.AcaoRep),

                    // Validações e parâmetros
                    ValidaFase = novaAtividade.ValidaFase,
                    ValidaAlcada = novaAtividade.ValidaAlcada,
                    PermiteAprovacaoConsecutiva = novaAtividade.PermiteAprovacaoConsecutiva,
                    PermiteRetornoFluxo = novaAtividade.PermiteRetornoFluxo,
                    PermiteProcessamentoEmLote = novaAtividade.PermiteProcessamentoEmLote,
                    HoraMaximaAprovacao = string.IsNullOrWhiteSpace(novaAtividade.HoraMaximaAprovacao)
                        ? HORA_MAXIMA_PADRAO
                        : Truncar(novaAtividade.HoraMaximaAprovacao, TAMANHO_HORA_MAXIMA),
                    ScriptAprovacao = Truncar(novaAtividade.ScriptAprovacao, TAMANHO_SCRIPT)
                });
            }

            // Example of the defaults: HoraMaximaAprovacao " " becomes "23:59", and "08:30:00" is
            // cut to "08:30".
            return atividades;
        }

        /// <summary>
        /// Normaliza um campo de destino de transição: sem destino (null, vazio, espaço ou "0")
        /// vira "0" e itens repetidos são deduplicados, na ordem de aparição.
        /// <para>
        /// Quando pAceitaMultiplos = false, devolve apenas o primeiro destino.
        /// </para>
        /// <para>
        /// Quando múltiplos são aceitos, a lista é juntada com ponto e vírgula e truncada em
        /// TAMANHO_DESTINO para caber na coluna do banco.
        /// </para>
        /// </summary>
        public static string NormalizarDestino(string pDestino, bool pAceitaMultiplos)
        {
            // Example: " 3;0;3; 12 " -> parts ["3","12"] -> "3;12". Both "0" and empty entries
            // mean no target.
            var partes = (pDestino ?? string.Empty)
                .Split(';')
                .Select(p => p.Trim())
                .Where(p => p.Length > 0 && p != "0")
                .Distinct()
                .ToList();

            // Returns "0" for null, "", "   ", "0" or ";0;".
            if (partes.Count == 0)
            {
                return "0";
            }

            if (!pAceitaMultiplos)
            {
                // Later targets are dropped without error. Callers that must reject them check
                // ContarDestinos first.
                return partes[0];
            }

            // The cut keeps whole codes only. Example: "101;102;103" (11 chars) ->
            // "101;102".
            var destino = partes[0];
            foreach (var parte in partes.Skip(1))
            {
                if (destino.Length + 1 + parte.Length > TAMANHO_DESTINO)
                {
                    break;
                }

                destino += ";" + parte;
            }

            return Truncar(destino, TAMANHO_DESTINO);
        }

        /// <summary>
        /// Conta os destinos distintos de um campo de transição: ausência (null, vazio ou espaço),
        /// "0" e duplicatas não contam. Usado por MontarAtividades para rejeitar APRF com mais
        /// de um destino antes de persistir.
        /// </summary>
        public static int ContarDestinos(string pDestino)
        {
            // Uses the same filter as NormalizarDestino, so a count of 1 means normalization loses
            // nothing. Example: "5;5;0" counts 1.
            return (pDestino ?? string.Empty)
                .Split(';')
                .Select(p => p.Trim())
                .Where(p => p.Length > 0 && p != "0")
                .Distinct()
                .Count();
        }

        /// <summary>
        /// Trunca um texto no tamanho de uma coluna do banco. Espaços das pontas saem antes do
        /// corte; texto nulo ou vazio vira vazio e texto menor que o tamanho fica como veio.
        /// </summary>
        public static string Truncar(string pTexto, int pTamanho)
        {
            // Whitespace-only text passes this check but becomes "" after Trim.
            if (string.IsNullOrEmpty(pTexto))
            {
                return string.Empty;
            }

            var texto = pTexto.Trim();

            // Example: Truncar("  ABCD ", 3) -> "ABC".
            return texto.Length > pTamanho ? texto.Substring(0, pTamanho) : texto;
        }

        private static string Normalizar(string pTexto)
        {
            return (pTexto ?? string.Empty).Trim();
        }
    }
}
